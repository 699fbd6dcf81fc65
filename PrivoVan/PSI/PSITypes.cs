using System.Runtime.InteropServices;

namespace PrivoVan.PSI
{
    /// <summary>
    /// in order to view or change the add voltage or measured voltages of a PSI/UIM pair
    /// these objects are put into a combobox.
    /// </summary>
    [ComVisible(false)]
    public class AddValue
    {
        #region fields
        /// <summary>
        /// Text shown in the combobox list, since ToString returns it.
        /// </summary>
        private string m_Display;
        private double m_Value;
        #endregion fields

        #region constructors

        /// <summary>
        /// Both values are fixed at construction and have no setters.
        /// </summary>
        public AddValue(string Display, double Value)
        {
            m_Display = Display;
            m_Value = Value;
        }
        #endregion constructors

        #region properties
        public string Display
        {
            get { return m_Display; }
        }

        public double Value
        {
            get { return m_Value; }
        }
        #endregion properties

        #region methods

        /// <summary>
        /// Returning the display text is what makes the combobox show a label instead of the type
        /// name.
        /// </summary>
        public override string ToString()
        {
            return m_Display;
        }

        #endregion methods

    }

    /// <summary>
    /// The ComboObject class holds any kind of object and gives a string value to it for display
    /// </summary>
    [ComVisible(false)]
    public class ComboObject
    {
        private string m_Display;
        /// <summary>
        /// May hold any object, including null; callers cast it back to the type they stored.
        /// </summary>
        private object m_Value;

        public ComboObject(string Display, object Value)
        {
            m_Display = Display;
            m_Value = Value;
        }

        public string Display
        {
            get { return m_Display; }
        }
        public object Value
        {
            get { return m_Value; }
        }
        /// <summary>
        /// A combobox shows this text for the item.
        /// </summary>
        public override string ToString()
        {
            return m_Display;
        }
    }


}
