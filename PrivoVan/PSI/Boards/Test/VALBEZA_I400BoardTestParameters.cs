/*
 * Loads the I400 pass limits and HV supply lists from the [I400] section of the test-parameters
 * INI file once, at construction. The limit properties are shown in a property grid on the form
 * itself. Reflection finds them by their shared category, so each property name is also its INI
 * key. When the user closes the window it is hidden rather than disposed, so the same instance and
 * its values stay usable.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.Test
{
    /// <summary>
    /// The I400 tester's pass limits, read from the [I400] section of the test-parameters file
    /// and shown for editing in a property grid.
    /// </summary>
    public class VALBEZA_I400BoardTestParameters : Form
    {
        /// <summary>
        /// One string links the property attributes, the reflection filter and the grid's browsable
        /// filter. A new limit needs this category to be loaded and shown.
        /// </summary>
        private const string Limits = "Limits";
        private PropertyGrid grid;

        [Category(Limits)] public double CalibrationGainLow { get; set; }
        [Category(Limits)] public double CalibrationGainHigh { get; set; }
        [Category(Limits)] public double TemperatureOutput0Low { get; set; }
        [Category(Limits)] public double TemperatureOutput0High { get; set; }
        [Category(Limits)] public double TemperatureOutput1Low { get; set; }
        [Category(Limits)] public double TemperatureOutput1High { get; set; }
        [Category(Limits)] public double ExternalHVPSExternalDeviation { get; set; }
        [Category(Limits)] public double ExternalHVPSExternalPctSetValue { get; set; }
        [Category(Limits)] public double ExternalHVPSInternalDeviation { get; set; }
        [Category(Limits)] public double ExternalHVPSInternalPctSetValue { get; set; }
        [Category(Limits)] public double InternalHVPSExternalDeviation { get; set; }
        [Category(Limits)] public double InternalHVPSExternalPctSetValue { get; set; }
        [Category(Limits)] public double InternalHVPSInternalDeviation { get; set; }
        [Category(Limits)] public double InternalHVPSInternalPctSetValue { get; set; }
        [Category(Limits)] public double MonitorDeviation { get; set; }
        [Category(Limits)] public double MonitorPctSetValue { get; set; }

        /// <summary>The HV supplies an I400 is built with, as the tester's Setup grid shows them ("1000 V").</summary>
        public string[] SignalHVPowerSupplies = new string[0];
        public string[] ExternalHVPowerSupplies = new string[0];

        public VALBEZA_I400BoardTestParameters()
        {
            IniFile file = new IniFile(PSIApp.TestParametersIniFile);
            // Each comma-separated value becomes one entry; for example, "1000 V,2000 V" gives two
            // entries. Spaces after commas stay in the entries.
            SignalHVPowerSupplies = file.IniReadValue("I400", "SignalHVPowerSupplies").Split(',');
            ExternalHVPowerSupplies = file.IniReadValue("I400", "ExternalHVPowerSupplies").Split(',');
            foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(this, new Attribute[] { new CategoryAttribute(Limits) }))
            {
                double value;
                // Parsed with the invariant culture so that "1.5e-3" reads the same under any
                // locale. A missing or unparsable key leaves the property at its default of 0.
                if (double.TryParse(file.IniReadValue("I400", p.Name), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value))
                    p.SetValue(this, value);
            }
            Text = "I400 Test Parameters";
            grid = new PropertyGrid();
            grid.Dock = DockStyle.Fill;
            // The grid shows only the Limits properties; the supply arrays are public fields, and
            // the grid does not list fields.
            grid.BrowsableAttributes = new AttributeCollection(new CategoryAttribute(Limits));
            grid.SelectedObject = this;
            Controls.Add(grid);
            // Closing only hides the window, so the tester keeps its limits.
            FormClosing += delegate(object sender, FormClosingEventArgs e)
            {
                // Other close reasons, such as the application exiting, are not cancelled, so the
                // form still closes then.
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }
    }
}
