using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.Screen_Controls;

namespace PrivoVan.PSI.Boards.Test
{
	public partial class VALBEZA_I3200BoardTester : VALBEZABoardTester
	{
		/// <summary>The outcome of comparing one reading with its limits.</summary>
		private struct TestResult
		{
			public bool success;
		}

		/// <summary>The limits of the continuity readings, from the [I3200] section of the parameter file.</summary>
		private class TestParameter
		{
			public double contMeasureMin;
			public double contMeasureMax;
		}

		private TestParameter testParameter = new TestParameter();

		/// <summary>A reading passes when it lies within min..max, both included.</summary>
		private static TestResult CompareTestResult(double value, double min, double max)
		{
			TestResult result;
			result.success = value >= min && value <= max;
			return result;
		}

		/// <summary>Tells the operator which error stopped the test.</summary>
		private void ErrorHandler(TestErrors error)
		{
			MessageBox.Show(this, error.ToString(), "Error");
		}

		/// <summary>
		/// The tester's pages after Setup, in the order RunTest numbers the tests (1 Continuity ...
		/// 9 Zero Current), then the Keithley page; each page holds its Run button, result lamp and
		/// its grid or graphs.
		/// </summary>
		private void InitializeComponent()
		{
			ReportSave = new SaveFileDialog();
			ContinuityTab = TestPage("Continuity", out RunContinuityButton, RunContinuityButton_Click, out ContinuityLED);
			ActuatorTab = TestPage("Actuator", out RunActuatorButton, RunActuator_Click, out ActuatorLED);
			HighVoltageTab = TestPage("High Voltage", out RunHighVoltageButton, RunHighVoltageButton_Click, out HighVoltageLED);
			GatesTab = TestPage("Gates", out RunGatesButton, RunGatesButton_Click, out GatesLED);
			CalibrationCheckTab = TestPage("Calibration Check", out RunCalibrationCheckButton, CalibrationCheckButton_Click, out CalibrationCheckLED);
			OffsetTab = TestPage("Offset", out RunOffsetButton, RunOffsetButton_Click, out OffsetLED);
			ExternalCalibrationTab = TestPage("External Calibration", out RunExternalCalibrationButton, RunExternalCalibrationButton_Click, out ExternalCalibrationLED);
			CrossTalkTab = TestPage("Cross Talk", out RunCrossTalkButton, RunCrossTalkButton_Click, out CrossTalkLED);
			ZeroCurrentTab = TestPage("Zero Current", out RunZeroCurrentNoiseButton, RunZeroCurrentNoiseButton_Click, out ZeroCurrentNoiseLED);
			KeithleyManualTab = new TabPage("Keithley");

			ContinuityDataGrid = Grid(ContinuityTab, 8, 40, 740, "Source", "ONValue", "OFFValue");
			ActuatorDataGrid = Grid(ActuatorTab, 8, 40, 740, "Test", "Result");
			HighVoltageDataGrid = Grid(HighVoltageTab, 8, 40, 740, "Output Voltage", "Internal Readback", "Internal % Error", "External Readback", "External % Error");
			GatesDataGrid = Grid(GatesTab, 8, 40, 740, "Gate", "Result");
			foreach (DataGridView grid in new[] { ContinuityDataGrid, ActuatorDataGrid, HighVoltageDataGrid, GatesDataGrid })
				grid.Height = 270;

			CalibrationCheckDataPlot = new ScatterPlot();
			CalibrationCheckLimitHighPlot = new ScatterPlot();
			CalibrationCheckLimitLowPlot = new ScatterPlot();
			CalibrationCheckGraph = Graph(CalibrationCheckTab, 0, "Calibration Gain per Channel", CalibrationCheckDataPlot, CalibrationCheckLimitHighPlot, CalibrationCheckLimitLowPlot);
			OffsetSmallCapGraph = Graph(OffsetTab, 0, "Offset - 10 pF Capacitor", new ScatterPlot());
			OffsetBigCapGraph = Graph(OffsetTab, 1, "Offset - 1000 pF Capacitor", new ScatterPlot());
			ExternalCalibrationSmallCapDataPlot0 = new ScatterPlot();
			ExternalCalibrationSmallCapDataPlot1 = new ScatterPlot();
			ExternalCalibrationBigCapDataPlot0 = new ScatterPlot();
			ExternalCalibrationBigCapDataPlot1 = new ScatterPlot();
			ExternalCalibrationSmallCapGraph = Graph(ExternalCalibrationTab, 0, "", ExternalCalibrationSmallCapDataPlot0, ExternalCalibrationSmallCapDataPlot1);
			ExternalCalibrationBigCapGraph = Graph(ExternalCalibrationTab, 1, "", ExternalCalibrationBigCapDataPlot0, ExternalCalibrationBigCapDataPlot1);
			CrossTalkSmallCapGraph = Graph(CrossTalkTab, 0, "", new ScatterPlot());
			CrossTalkBigCapGraph = Graph(CrossTalkTab, 1, "", new ScatterPlot());
			ZeroCurrentNoiseSmallCapGraph = Graph(ZeroCurrentTab, 0, "Zero Current Noise - 10 pF Capacitor", new ScatterPlot());
			ZeroCurrentNoiseBigCapGraph = Graph(ZeroCurrentTab, 1, "Zero Current Noise - 1000 pF Capacitor", new ScatterPlot());

			KeithleyRunButton = PageButton(KeithleyManualTab, "Run", 220, KeithleyRunButton_Click);
			KeithleyStopButton = PageButton(KeithleyManualTab, "Stop", 300, KeithleyStopButton_Click);
			KeithleyControls(KeithleyManualTab, out KeithleyModeSwitch, KeithleyModeSwitch_StateChanged, out KeithleyOutputLevel, KeithleyOutputLevel_AfterChangeValue);

			Rev3Check = new CheckBox();
			Rev3Check.AutoSize = true;
			Rev3Check.Checked = true;
			Rev3Check.Location = new Point(320, 9);
			Rev3Check.Text = "Rev 3 board";
			Rev3Check.CheckedChanged += new EventHandler(Rev3Check_CheckedChanged);
			VersionNumber = new Label();
			VersionNumber.AutoSize = true;
			VersionNumber.Location = new Point(320, 35);
			Button editParameters = PageButton(SetupTabPage, "Edit Parameters", 320, EditAcceptanceCriteriaFile_Click);
			editParameters.Top = 60;
			editParameters.Width = 120;
			SetupTabPage.Controls.Add(Rev3Check);
			SetupTabPage.Controls.Add(VersionNumber);

			TesterTabControl.Controls.AddRange(new Control[] { ContinuityTab, ActuatorTab, HighVoltageTab, GatesTab, CalibrationCheckTab,
				OffsetTab, ExternalCalibrationTab, CrossTalkTab, ZeroCurrentTab, KeithleyManualTab });
			VisibleChanged += new EventHandler(VALBEZA_I3200BoardTester_VisibleChanged);
			Name = "VALBEZA_I3200BoardTester";
		}

		/// <summary>One of the page's one or two graphs (side by side), over channels 1 to 32.</summary>
		private static ScatterGraph Graph(TabPage page, int index, string caption, params ScatterPlot[] plots)
		{
			ScatterGraph graph = new ScatterGraph();
			graph.Caption = caption;
			graph.Location = new Point(8 + 375 * index, 40);
			graph.Size = new Size(365, 270);
			graph.XAxes.Add(new XAxis());
			graph.YAxes.Add(new YAxis());
			graph.XAxes[0].Range = new Range(0, 33);
			foreach (ScatterPlot plot in plots)
			{
				plot.XAxis = graph.XAxes[0];
				plot.YAxis = graph.YAxes[0];
				plot.LineStyle = LineStyle.None;
				plot.PointStyle = PointStyle.SolidDiamond;
			}
			graph.Plots.AddRange(plots);
			page.Controls.Add(graph);
			return graph;
		}
	}
}
