/*
 * Controls a GPIB instrument through an NI-488.2 Device by writing ASCII command strings. The Run
 * methods chain reset, configure, output-on and trigger with &&, so the first failed write stops
 * the sequence and the method returns false. The Update methods resend only configuration and
 * trigger. Mode, SourceLevel and ComplianceVoltage are just stored values until a configure method
 * builds its command, so they must be set before Run or Update.
 */
using System;
using System.Globalization;
using PrivoVan.PSI;

namespace PrivoVan
{
    public class Keithley238
    {
        public enum SourceModes { SourceVoltage_MeasureCurrent, SourceCurrent_MeasureVoltage };

        /// <summary>
        /// Opened by the constructor and used by every write.
        /// </summary>
        private NationalInstruments.NI4882.Device keithley;
        private SourceModes _Mode = SourceModes.SourceVoltage_MeasureCurrent;
        private double _SourceLevel = 0.0;
        private double _complianceVoltage = 0.0;

        public Keithley238(int boardNumber, byte address)
        {
            keithley = new NationalInstruments.NI4882.Device(boardNumber, address);
        }

        /// <summary>What the unit sources when opened at its factory GPIB address (16).</summary>
        public enum Sense_Mode { Source_Output_Voltage }

        public Keithley238(int boardNumber, Sense_Mode mode)
            : this(boardNumber, 16)
        {
            _Mode = SourceModes.SourceVoltage_MeasureCurrent;
        }

        public Keithley238.SourceModes Mode
        {
            get { return _Mode; }
            set { _Mode = value; }
        }

        public double SourceLevel
        {
            get { return _SourceLevel; }
            set { _SourceLevel = value; }
        }

        public double ComplianceVoltage
        {
            get
            {
                // Zero means unset, so assigning 0 restores the mode-dependent default: 1.0 when
                // sourcing current, otherwise 0.01.
                if(_complianceVoltage == 0) // Default Compliance Settings
                    if(_Mode == SourceModes.SourceCurrent_MeasureVoltage)
                        return 1.0;
                    else
                        return 0.01;
                else
                    return _complianceVoltage;
            }
            set { _complianceVoltage = value; }
        }

        public bool Run()
        {
            // Short-circuiting means that if Reset's write fails, no configure, operate or trigger
            // command is sent.
            return Reset()&&Configure()&&Operate(true)&&SendTrigger();
        }

        public bool RunM10()
        {
            return Reset() && ConfigureM10() && Operate(true) && SendTrigger();
        }
        public bool RunM10C()
        {
            return Reset() && ConfigureM10C() && Operate(true) && SendTrigger();
        }

        public bool Update()
        {
            // Leaves out Reset and Operate, so this assumes a Run call has already switched the
            // output on.
            return Configure() && SendTrigger();
        }

        public bool UpdateM10()
        {
            return ConfigureM10() && SendTrigger();
        }
        public bool UpdateM10C()
        {
            return ConfigureM10C() && SendTrigger();
        }

        public bool Stop()
        {
            // Sends "N0X" and leaves Mode, SourceLevel and ComplianceVoltage unchanged for a later
            // Run.
            return Operate(false);
        }

        private bool Reset()
        {
            return WriteString("J0X");
        }

        private bool SendTrigger()
        {
            return WriteString("H0X");        
        }

        private bool Operate(bool operate)
        {
            // Convert.ToByte gives 1 for true and 0 for false, so this sends "N1X" or "N0X".
            return WriteString("N" + Convert.ToByte(operate)+"X");
        }

        private bool Configure()
        {
            // The cast gives the enum position: 0 for SourceVoltage_MeasureCurrent, 1 for
            // SourceCurrent_MeasureVoltage.
            string command = "F" + Convert.ToString((byte)_Mode);
            command += ",0O0P0Z0S1W1B";
            // Numbers use the invariant culture, since a comma decimal separator would
            // corrupt the comma-separated argument list.
            command += Convert.ToString(_SourceLevel, CultureInfo.InvariantCulture);
            command += ",0,0";
            // Example: voltage mode, level 2.5, compliance unset gives
            // "F0,0O0P0Z0S1W1B2.5,0,0L0.01,0XM0,XM8,X".
            command += "L" + ComplianceVoltage.ToString(CultureInfo.InvariantCulture) + ",0";            
            command += "XM0,XM8,X";
            return WriteString(command);
        }

        private bool ConfigureM10()
        {
            string command = "F" + Convert.ToString((byte)_Mode);
            command += ",0O0P0Z0S1W1B";
            command += Convert.ToString(_SourceLevel, CultureInfo.InvariantCulture);
            command += ",0,0";
            // A fixed "L0,5" replaces ComplianceVoltage, so that property has no effect on RunM10
            // or UpdateM10.
            command += "L0,5";
            command += "XM0,XM8,X";
            return WriteString(command);
        }
        private bool ConfigureM10C()
        {
            string command = "F" + Convert.ToString((byte)_Mode);
            command += ",0O0P0Z0S1W1B";
            command += Convert.ToString(_SourceLevel, CultureInfo.InvariantCulture);
            command += ",0,0";
            // Same as ConfigureM10 except that it sends "L0,10".
            command += "L0,10";
            command += "XM0,XM8,X";
            return WriteString(command);
        }

        private bool WriteString(string command)
        {
            try
            {
                keithley.Write(command);
            }
            catch(Exception)
            {
                // Any exception becomes false, and its details are discarded.
                return false;
            }
            return true;
        }
}
}
