using System.ComponentModel;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// A numeric readout linked to a channel; each analog value received is shown in numericEdit1.
    /// </summary>
    [ToolboxItem(false)]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class valbezaValuefield : valbezaControlElement
    {
        protected NumericEdit numericEdit1;

        public valbezaValuefield()
        {
            numericEdit1 = new NumericEdit();
            numericEdit1.Dock = DockStyle.Fill;
            numericEdit1.Name = "numericEdit1";
            Controls.Add(numericEdit1);
            Size = new System.Drawing.Size(96, 20);
        }

        public override void updateField(DataType data)
        {
            numericEdit1.Value = (double)data.data;
        }
    }
}
