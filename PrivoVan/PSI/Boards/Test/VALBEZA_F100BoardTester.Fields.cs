/*
 * Declares the F100 tester control's widgets: one tab per test (IO, internal calibration, external
 * calibration, zero noise, high voltage) and a manual Keithley tab. It also holds the latest M10
 * and F100 device data and a header string and a data string for each test's report text. The
 * Dispose override unhooks the F100 and M10 event handlers first, then releases the designer
 * components and the base control, so board events are detached before the control's parts go
 * away.
 */
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.Screen_Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace PrivoVan.PSI.Boards.Test
{
  /// <summary>
  /// Represents a UserControl to handle basic "testing" of the board.
  /// </summary>
  [System.ComponentModel.ToolboxItem(true)]
  public partial class VALBEZA_F100BoardTester : VALBEZABoardTester
  {
    /// <summary>
    /// Version of the F100 tester, kept as text rather than as a number.
    /// </summary>
    private const string Version_F100 = "2.0";

    /// <summary>
    /// Most test tabs follow one layout: a Run button, a valbezaLED result lamp with its label, and
    /// a grid or graphs for the readings.
    /// </summary>
    private TabPage IOTab;
    private TabPage InternalCalibrationTab;
    private TabPage ExternalCalibrationTab;
    private TabPage ZeroNoiseTab;
    private Button KeithleyStopButton;
    private Button KeithleyRunButton;
    private Label label7;
    private Label label8;
    private NationalInstruments.UI.WindowsForms.Switch KeithleyModeSwitch;
    private Label label9;
    private NationalInstruments.UI.WindowsForms.NumericEdit KeithleyOutputLevel;
    private TabPage KeithleyManualTab;
    private DataGridView IODataGrid;
    private valbezaLED IOLED;
    private Label label10;
    private Button RunIOButton;
    private Button RunInternalCalibrationButton;
    private valbezaLED InternalCalibrationLED;
    private Label label11;
    private Button RunExternalCalibrationButton;
    private valbezaLED ExternalCalibrationLED;
    private Label label12;
    private Button RunZeroNoiseButton;
    private valbezaLED ZeroNoiseLED;
    private Label label13;
    private SaveFileDialog ReportSave;
    private TabPage HighVoltageTab;
    private Button RunHighVoltageButton;
    private valbezaLED HighVoltageLED;
    private Label label15;
    /// <summary>
    /// Each capacitor size gets a graph with a data plot and two limit plots, high and low, drawn
    /// on the same axes.
    /// </summary>
    private ScatterGraph ExternalCalibrationBigCapGraph;
    private ScatterPlot ExternalCalibrationBigCapDataPlot;
    private XAxis xAxis4;
    private YAxis yAxis4;
    private ScatterPlot ExternalCalibrationBigCapLimitHighPlot;
    private ScatterPlot ExternalCalibrationBigCapLimitLowPlot;
    private ScatterGraph ExternalCalibrationSmallCapGraph;
    private ScatterPlot ExternalCalibrationSmallCapDataPlot;
    private XAxis xAxis5;
    private YAxis yAxis5;
    private ScatterPlot ExternalCalibrationSmallCapLimitHighPlot;
    private ScatterPlot ExternalCalibrationSmallCapLimitLowPlot;
    private Label label16;
    private DataGridViewTextBoxColumn IOSourceColumn;
    private DataGridViewTextBoxColumn IOResultColumn;
    private DataGridView InternalCalibrationOffset2DataGrid;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
    private DataGridView InternalCalibrationOffset1DataGrid;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
    private DataGridView InternalCalibrationGainDataGrid;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
    private DataGridView ExternalCalibrationDataGrid2;
    private DataGridView ExternalCalibrationDataGrid1;
    private DataGridView HighVoltageDataGrid;
    private DataGridViewTextBoxColumn ExternalCalibrationOutputVoltageColumn;
    private DataGridViewTextBoxColumn ExternalCalibrationInternalReadbackColumn;
    private DataGridViewTextBoxColumn ExternalCalibrationInternalPctErrorColumn;
    private DataGridViewTextBoxColumn ExternalCalibrationExternalReadbackColumn;
    private DataGridViewTextBoxColumn ExternalCalibrationExternalPctErrorColumn;
    private DataGridView ZeroNoiseDataGrid2;
    private DataGridView ZeroNoiseDataGrid1;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn11;
    private DataGridViewTextBoxColumn Range;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn12;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn13;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn14;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn15;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn16;
    private DataGridViewTextBoxColumn dataGridViewTextBoxColumn17;
    private GroupBox groupBox1;
    private Label HighVoltageDetectLabel;
    private Label HighVoltageMaxDetect;
    /// <summary>
    /// EnhancedStyle sits next to a group box holding the two optional checks, charge monitor and
    /// beam absence.
    /// </summary>
    private CheckBox EnhancedStyle;
    private GroupBox EnhancedStyleTests;
    private CheckBox ChargeMonitorTest;
    private CheckBox BeamAbsenceTest;
    private Label VersionNumber;

    /// <summary>
    /// Latest data records of the M10 and F100 boards, one of each board's DeviceDataOut type.
    /// </summary>
    private VALBEZA_M10Board.DeviceDataOut m10IOState;
    private VALBEZA_F100Board.DeviceDataOut F100IOState;

    // A place to hold the output string while generating it
    private string IODataString;
    /// <summary>
    /// Every test, and the setup block, has a header string and a data string, so report text can
    /// be built up for each test on its own.
    /// </summary>
    private string IOHeaderString;
    private string InternalCalibrationDataString;
    private string InternalCalibrationHeaderString;
    private string ExternalCalibrationDataString;
    private string ExternalCalibrationHeaderString;
    private string ZeroNoiseDataString;
    private string ZeroNoiseHeaderString;
    private string HighVoltageDataString;
    private string HighVoltageHeaderString;
    private string setupHeaderString;
    private string setupDataString;

    /// <summary>
    /// Overrides default method to make sure the Data Event is unhooked!
    /// </summary>
    /// <param name="disposing"></param>
    protected override void Dispose(bool disposing)
    {
      // Make sure we unhook our events!
      UnhookF100Events();
      UnhookM10Events();

      // components is null when no designer component was created; the check avoids calling
      // Dispose on null.
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      // The base class is always called, on both the explicit and the finalizer path, so it can
      // release its own resources.
      base.Dispose(disposing);
    }
  }
}
