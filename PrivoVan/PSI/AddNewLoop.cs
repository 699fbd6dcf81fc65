using System;
using System.Drawing;
using System.Windows.Forms;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI
{
    /// <summary>
    /// Adds an 8-bit loop to the system over a serial port, with the boards that answer the loop's
    /// identify request, or the loop controllers that answer at an Ethernet address, with their loops
    /// and boards.
    /// </summary>
    public class AddNewLoop : Form
    {
        private VALBEZASystem system;
        private TextBox NameInput = new TextBox();
        private RadioButton SerialRadio = new RadioButton();
        private RadioButton EthernetRadio = new RadioButton();
        private ComboBox PortInput = new ComboBox();
        private ComboBox BaudInput = new ComboBox();
        private TextBox AddressInput = new TextBox();
        private Button OkButton = new Button();
        private Button CancelButton_ = new Button();

        public AddNewLoop(VALBEZASystem system)
        {
            this.system = system;
            Text = "Add Loop";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new Size(320, 190);

            NameInput.Text = "Loop";
            SerialRadio.Text = "Serial port";
            SerialRadio.Checked = true;
            PortInput.Items.AddRange(RS232SerialPort.GetAvailableComPorts());
            BaudInput.Items.AddRange(new object[] { "115200", "57600", "19200" });
            BaudInput.Text = "115200";
            EthernetRadio.Text = "Ethernet (host:port)";
            AddressInput.Text = "127.0.0.1:100";
            OkButton.Text = "OK";
            OkButton.Click += OkButton_Click;
            CancelButton_.Text = "Cancel";
            CancelButton_.Click += delegate { Close(); };

            Control[] row1 = { new Label { Text = "Name:", AutoSize = true }, NameInput };
            Control[] row2 = { SerialRadio, PortInput, BaudInput };
            Control[] row3 = { EthernetRadio, AddressInput };
            Control[] row4 = { OkButton, CancelButton_ };
            Control[][] rows = { row1, row2, row3, row4 };
            for (int r = 0; r < rows.Length; r++)
            {
                int x = 10;
                foreach (Control c in rows[r])
                {
                    c.Location = new Point(x, 10 + 45 * r);
                    if (!(c is Label))
                        c.Width = c is RadioButton ? 140 : c == AddressInput ? 130 : 75;
                    x += c.Width + 5;
                    Controls.Add(c);
                }
            }
            AcceptButton = OkButton;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            IOStream comms;
            if (SerialRadio.Checked)
            {
                RS232SerialPort com = new RS232SerialPort();
                try
                {
                    com.ComPort = PortInput.Text;
                    com.BaudRate = Convert.ToInt32(BaudInput.Text);
                }
                catch (Exception ex)
                {
                    // A port left empty, or a baud rate that is no number, is shown; the dialog stays open.
                    valbezaForm.displayException(new valbezaException("Please enter a valid port and baud rate", ex));
                    return;
                }
                comms = com;
            }
            else
            {
                Uri address;
                try
                {
                    address = new Uri("udp://" + AddressInput.Text);
                }
                catch (UriFormatException ex)
                {
                    // An address that is no host:port is shown as the port is; the dialog stays open.
                    valbezaForm.displayException(new valbezaException("Please enter a valid host and port", ex));
                    return;
                }
                if (address.Port < 0)
                {
                    valbezaForm.displayException(new valbezaException("Please enter a valid host and port"));
                    return;
                }
                // The Ethernet devices are loop controllers: they, their loops and boards are found as Discover's IP
                // entries find them; where none answers, that is shown and the dialog stays open.
                Discover ethernet = new Discover();
                ethernet.DeviceDetectError += delegate(string error) { valbezaForm.displayException(new valbezaException(error)); };
                VALBEZALoopController[] controllers = ethernet.CheckEthernet(new UriBuilder(address));
                if (controllers == null)
                    return;
                if (controllers.Length == 0)
                {
                    valbezaForm.displayException(new valbezaException("No loop controller answers at " + AddressInput.Text));
                    return;
                }
                foreach (VALBEZALoopController controller in controllers)
                    system.AddLoop(controller);
                Close();
                return;
            }
            // The loop is built, and its boards found by its identify, as Discover's probes do it.
            VALBEZALoop8Bit loop = Discover.NewLoop(comms);
            loop.Name = NameInput.Text;
            Discover discover = new Discover();
            discover.DeviceDetectError += delegate(string error) { valbezaForm.displayException(new valbezaException(error)); };
            discover.Identify(loop);
            system.AddLoop(loop);
            Close();
        }
    }
}
