using System;
using System.Windows.Forms;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>
    /// An entry of a combo box: the text it shows and the object it stands for.
    /// </summary>
    public class Item
    {
        public string Label;
        public object Data;

        public Item(string label, object data)
        {
            Label = label;
            Data = data;
        }

        public override string ToString()
        {
            return Label;
        }
    }

    /// <summary>
    /// The setting values one range entry stands for.
    /// </summary>
    public class SingleConfiguration
    {
        public int[] values;

        public SingleConfiguration(int value0, int value1)
        {
            values = new int[] { value0, value1 };
        }
    }

    /// <summary>
    /// Reports an error caught in a window, with where it happened.
    /// </summary>
    public class ErrorBoard
    {
        private static readonly ErrorBoard board = new ErrorBoard();

        public static ErrorBoard instance()
        {
            return board;
        }

        public void setError(string where, Exception exc)
        {
            valbezaForm.displayException(new valbezaException(where, exc));
        }
    }
}
