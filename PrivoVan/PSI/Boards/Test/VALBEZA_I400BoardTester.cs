/*
 * Drives a board-test control for an I400 board (and takes an M400 board object when one exists).
 * InitializeI400 stores the board and hooks its events. From then on, the board's reply handlers
 * raise per-command flags, and its data handlers append readings to synchronized lists. Test code
 * sends a command through the I400Set* helpers, which clear a flag, send, and poll it through
 * WaitForResponse until it is set or a timeout passes. The Initialize* table methods fill each
 * result grid with placeholder rows on the control's thread and read I400.value, so the board must
 * be set before they run.
 */
using System;
using System.Text;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Media;

using PrivoVan;
using PrivoVan.Screen_Controls;

using PrivoVan.PSI;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Boards.UI;

namespace PrivoVan.PSI.Boards.Test
{
	[ToolboxItem(true)]
	public partial class VALBEZA_I400BoardTester : VALBEZABoardTester
	{
		/// <summary>
		/// Read-only view of the board set by InitializeI400; it stays null until then.
		/// </summary>
		public VALBEZA_I400Board I400
		{
			get
			{
				return _I400;
			}
		}
		private VALBEZA_I400Board _I400;
		private VALBEZA_I400BoardUI _I400UI;

		/// <summary>
		/// Filled by InitializeM400 from the M400 UI object, when that object exists.
		/// </summary>
		public VALBEZA_M400Board M400
		{
			get
			{
				return _M400;
			}
		}
		private VALBEZA_M400Board _M400;
		private VALBEZA_M400BoardUI _M400UI;

		/// <summary>
		/// Raised by I400_ResponseIn when the Initiate reply arrives; InitiateI400 clears both
		/// fields, then polls ResponseIn.
		/// </summary>
		private bool ResponseIn = false;
		private VALBEZABoard.ErrorCodes ResponseError = VALBEZABoard.ErrorCodes.noError;

		/// <summary>
		/// One flag per command reply. Each I400Set* helper clears its flag before sending, and the
		/// matching handler sets it only on noError, so an error reply looks the same as a timeout
		/// to the waiter.
		/// </summary>
		private bool ExternalBiasMaxResponse = false;
		private bool ExternalBiasResponse = false;
		private bool SignalBiasMaxResponse = false;
		private bool SignalBiasResponse = false;
		private bool CalibrateResponse = false;
		private bool CalibrationDataResponse = false;
		private bool SetCapacitorResponse = false;
		private bool SetPeriodResponse = false;
		private bool SetRangeResponse = false;
		private bool SetPasswordResponse = false;

		/// <summary>
		/// Gates for the data handlers: a reading is stored only while its flag is true, so
		/// readings that arrive outside a measurement are dropped.
		/// </summary>
		private bool ExternalBiasMeasure = false;
		private bool SignalBiasMeasure = false;
		private bool MonitorMeasure = false;
		private bool TemperatureMeasure = false;
		
		/// <summary>
		/// Test limits, such as the temperature ranges shown in the temperature table.
		/// </summary>
		private VALBEZA_I400BoardTestParameters parameters;
		// The board's thread adds to these while the test's thread clears, counts and copies them.
		private ArrayList I400ExternalBias = ArrayList.Synchronized(new ArrayList());
		private ArrayList I400SignalBias = ArrayList.Synchronized(new ArrayList());
		private ArrayList I400Monitor = ArrayList.Synchronized(new ArrayList());
		private ArrayList I400Temperature = ArrayList.Synchronized(new ArrayList());

		/// <summary>
		/// Set by M400_SetDigitalIn and M400_SetAnalogIn, each only on a noError reply.
		/// </summary>
		private bool SetDigitalResponse = false;
		private bool SetAnalogResponse = false;

		/// <summary>
		/// Three values, one for each of the three mean-current columns that InitializeCurrent
		/// fills per row.
		/// </summary>
		private readonly double[] TestCurrents = new double[3] {100e-6, 100e-9, 6.682e-9};

		/// <summary>
		/// Guards event hookup so each handler is subscribed at most once; M400Initialized is reset
		/// to false by InitializeM400.
		/// </summary>
		private bool I400Initialized = false;
		private bool M400Initialized = false;
		
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.TabPage CurrentTab;
		private System.Windows.Forms.TabPage ExternalHVPSTab;
		private System.Windows.Forms.TabPage MonitorReadbackTab;
		private System.Windows.Forms.TabPage CurrentTab2;
		private System.Windows.Forms.TabPage InternalHVPSTab;
		private System.Windows.Forms.DataGridView ZeroCurrentDataGrid;
		private valbezaLED InitialZeroCurrentLED;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.ProgressBar InitialZeroCurrentProgress;
		private System.Windows.Forms.RichTextBox InitialZeroCurrentProgressText;
		private System.Windows.Forms.RichTextBox CurrentProgressText;
		private System.Windows.Forms.ProgressBar CurrentProgress;
		private valbezaLED CurrentLED;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.DataGridView CurrentDataGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn CurrentCapacitorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn CurrentChannelColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn CurrentMeanCurrent0Column;
		private System.Windows.Forms.DataGridViewTextBoxColumn CurrentMeanCurrent1Column;
		private System.Windows.Forms.DataGridViewTextBoxColumn CurrentMeanCurrent2Column;
		private System.Windows.Forms.RichTextBox ExternalHVPSProgressText;
		private System.Windows.Forms.ProgressBar ExternalHVPSProgress;
		private valbezaLED ExternalHVPSLED;
		private System.Windows.Forms.Label label15;
		private System.Windows.Forms.DataGridView ExternalHVPSDataGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZeroCurrentCapacitorColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZeroCurrentChannelColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZeroCurrentMeanCurrentColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ZeroCurrentRMSCurrentColumn;
		private System.Windows.Forms.RichTextBox InternalHVPSProgressText;
		private System.Windows.Forms.ProgressBar InternalHVPSProgress;
		private valbezaLED InternalHVPSLED;
		private System.Windows.Forms.Label label16;
		private System.Windows.Forms.DataGridView InternalHVPSDataGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn ExternalHVPSCommandColtageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ExternalHVPSExternalReadbackColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn ExternalHVPSInternalReadbackColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InternalHVPSCommandVoltageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InternalHVPSExternalReadbackColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn InternalHVPSInternalReadbackColumn;
		private System.Windows.Forms.RichTextBox MonitorProgressText;
		private System.Windows.Forms.ProgressBar MonitorProgress;
		private valbezaLED MonitorLED;
		private System.Windows.Forms.Label label17;
		private System.Windows.Forms.DataGridView MonitorDataGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn MonitorOutputVoltageColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn MonitorReadbackColumn;
		private System.Windows.Forms.TabPage TemperatureReadbackTab;
		private System.Windows.Forms.RichTextBox TemperatureProgressText;
		private System.Windows.Forms.ProgressBar TemperatureProgress;
		private valbezaLED TemperatureLED;
		private System.Windows.Forms.Label label18;
		private System.Windows.Forms.DataGridView TemperatureDataGrid;
		private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureOutputTemperatureColumn;
		private System.Windows.Forms.DataGridViewTextBoxColumn TemperatureReadbackColumn;
		private System.Windows.Forms.DataGridView SetupDataGrid;
		private System.Windows.Forms.TabPage HVZeroCurrentTab;
		private System.Windows.Forms.RichTextBox HVZeroCurrentProgressText;
		private System.Windows.Forms.ProgressBar HVZeroCurrentProgress;
		private valbezaLED HVZeroCurrentLED;
		private System.Windows.Forms.Label label611;
		private System.Windows.Forms.DataGridView HVZeroCurrentDataGrid;
		private DataGridViewTextBoxColumn HVZeroCurrentCapacitorColumn;
		private DataGridViewTextBoxColumn HVZeroCurrentChannelColumn;
		private DataGridViewTextBoxColumn HVZeroCurrentMeanCurrentColumn;
		private DataGridViewTextBoxColumn HVZeroCurrentRMSCurrentColumn;
		/// <summary>
		/// True only while InitializeSetup refills SetupDataGrid, and false again at the end of
		/// that refill.
		/// </summary>
		private bool InitializingSetup = false;
		private DataGridViewTextBoxColumn SetupFeatureColumn;
		private DataGridViewTextBoxColumn SetupActualColumn;
		private DataGridViewTextBoxColumn SetupExpectedColumn;
		private System.Windows.Forms.TabPage CalibrationTab;
		private valbezaLED CalibrationLED;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.DataGridView CalibrationDataGrid;
		private DataGridViewTextBoxColumn CalibrationCapacitorColumn;
		private DataGridViewTextBoxColumn CalibrationChannelColumn;
		private DataGridViewTextBoxColumn CalibrationGainColumn;
		private System.Windows.Forms.Button ParametersButton;
		private System.Windows.Forms.SaveFileDialog ReportSave;
		private System.Windows.Forms.Button RunZeroCurrentButton;
		private System.Windows.Forms.Button RunCurrentButton;
		private System.Windows.Forms.Button RunExternalHVPSButton;
		private System.Windows.Forms.Button RunInternalHVPSButton;
		private System.Windows.Forms.Button RunHVZeroCurrentButton;
		private System.Windows.Forms.Button RunMonitorButton;
		private System.Windows.Forms.Button RunTemperatureButton;
		private System.Windows.Forms.Button RunCalibrationButton;

		/// <summary>
		/// At construction no board has been given yet, so InitializeSetup returns at once; it
		/// fills the setup table when it is called again through InitializeM400.
		/// </summary>
		public VALBEZA_I400BoardTester()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			parameters = new VALBEZA_I400BoardTestParameters();

			if (PrivoVan.PSI.PSIApp.TesterMode)
			{
				InitializeSetup();
				InitializeTabs();
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
			// These three calls run whether or not tester mode is on.
			HasIntelligence();
			HasUSB();
			HasRS232();
		}

		/// <summary>
		/// Needs both a board and its serial number. The work is passed to BeginInvokeSafe, so the
		/// method can return before the grid is filled.
		/// </summary>
		public void InitializeSetup()
		{
			if((I400 == null) || I400.SystemConfiguration.serialNumber == null)
			{
				return;
			}
			this.BeginInvokeSafe(new MethodInvoker(delegate()
			{
				FileButton.Enabled = true;
				InitializingSetup = true;
				// With no capacitor array the rows are not rebuilt, but the file button is still
				// enabled and InitializingSetup is still reset.
				if(this.I400.value.capacitor != null)
				{
					this.SetupDataGrid.Rows.Clear();
					this.SetupDataGrid.DefaultCellStyle.BackColor = Color.White;
					// Each row shows the board's value twice, in the second and third columns, so
					// the two start out equal.
					this.SetupDataGrid.Rows.Add(new object[]{"Small cap value",I400.value.capacitor[0].ToString() + " pF",I400.value.capacitor[0].ToString() + " pF"});
					this.SetupDataGrid.Rows.Add(new object[]{"Large cap value",I400.value.capacitor[1].ToString() + " pF",I400.value.capacitor[1].ToString() + " pF"});
					this.SetupDataGrid.Rows.Add(new object[]{"Internal HVPS",I400.value.maxSignalHV.ToString() + " V",I400.value.maxSignalHV.ToString() + " V"});
					this.SetupDataGrid.Rows.Add(new object[]{"External HVPS",I400.value.maxExternalHV.ToString() + " V",I400.value.maxExternalHV.ToString() + " V"});
					this.SetupDataGrid.Rows.Add(new object[]{"Pressure",I400.value.jumper.pressure.ToString(),I400.value.jumper.pressure.ToString()});
					// Only the third column is made editable; the feature names in the first
					// column are drawn in bold below.
					this.SetupDataGrid.Columns[2].ReadOnly = false;
					Font BoldFont = new Font(this.SetupDataGrid.DefaultCellStyle.Font.FontFamily,this.SetupDataGrid.DefaultCellStyle.Font.Size,FontStyle.Bold);
					for(int r = 0; r < this.SetupDataGrid.Rows.Count; r++)
					{
						this.SetupDataGrid.Rows[r].Cells[0].Style.Font = BoldFont;
					}

					this.DeviceTypeInput.Text = "I400";
					// The serial number bytes are decoded as ASCII, and any byte above 127 becomes
					// '?'.
					this.SerialNumberInput.Text = Encoding.ASCII.GetString(this.I400.SystemConfiguration.serialNumber);
					this.DateInput.Text = DateTime.Now.ToShortDateString();
					this.TimeInput.Text = "  -----";
				}
				InitializingSetup = false;
			}));
		}

		/// <summary>
		/// Calls back into itself through BeginInvokeSafe when InvokeRequiredEx is true, so the
		/// grid is changed only on the other branch. It builds 8 rows, pairing capacitor index 0 or
		/// 1 with channel 0 to 3, and shows the index rather than the capacitance.
		/// </summary>
		private void InitializeCalibration()
		{
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeCalibration));
			}
			else
			{
				this.CalibrationDataGrid.Rows.Clear();
				this.CalibrationDataGrid.DefaultCellStyle.BackColor = Color.White;
				for(int i = 0; i < 2; i++)
				{
					for(int j = 0; j < 4; j++)
					{
						this.CalibrationDataGrid.Rows.Add(new object[]{i.ToString(),j.ToString(),"---"});
					}
				}
				this.CalibrationLED.OnColor = Color.DarkGreen;
				this.CalibrationLED.Value = true;
			}
		}
		/// <summary>
		/// Sends Initiate at low priority and polls every 10 ms for up to VALBEZALoop.MasterTimeout
		/// times 10 milliseconds; for example, a MasterTimeout of 100 allows 1000 ms. It returns
		/// true only if a reply came and it carried noError.
		/// </summary>
		private bool InitiateI400()
		{
			// Both fields are cleared before sending, so a reply left over from an earlier call
			// cannot end the wait.
			ResponseIn = false;
			ResponseError = VALBEZABoard.ErrorCodes.noError;
			I400.Initiate(PSIMessagePriority.Low);

			long startMs = HighResClock.TicksToMs(HighResClock.NowTicks);
			while(!ResponseIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - startMs < VALBEZALoop.MasterTimeout*10))
			{
				Thread.Sleep(10);
			}

			return (ResponseIn && (ResponseError == VALBEZABoard.ErrorCodes.noError));
		}
		/// <summary>
		/// Skips the HV zero-current table when the board has no internal HV limit (maxSignalHV is
		/// 0).
		/// </summary>
		private void InitializeZeroCurrent(bool initial, DataGridView data)
		{
			if((data == this.HVZeroCurrentDataGrid)&&(I400.value.maxSignalHV==0))
			{
				return;
			}
			// The test the table belongs to: initial zero current is test 2, HV zero current test 8.
			int TestNumber = (data == this.ZeroCurrentDataGrid) ? 2 : 8;
			this.BeginInvokeSafe(new MethodInvoker(delegate()
			{
				// The initial test locks the setup controls; the HV run instead clears the file
				// attachment.
				if(initial) EnableSetupControl(false);
				else ClearFileAttachment();
				data.Rows.Clear();
				data.DefaultCellStyle.BackColor = Color.White;
				double capacitance = 0;
				// One row per capacitor (0 or 1) and channel (0 to 3), giving 8 rows: capacitance,
				// channel, mean and RMS.
				for(int j = 0; j < 2; j++)
				{
					for(int k = 0; k < 4; k++)
					{
						// Every branch here yields capacitor[j], the value for the row's capacitor
						// index of 0 or 1.
						if(this.TestPeriod == 0) capacitance = I400.value.capacitor[j];
						else if(j == 0) capacitance = I400.value.capacitor[0];
						else capacitance = I400.value.capacitor[1];
						if(initial)
						{
							data.Rows.Add(new object[]{capacitance.ToString(),k.ToString(),"---","---"});
						}
						else
						{
							data.Rows.Add(new object[]{capacitance.ToString(),k.ToString(),"---","---"});
						}
					}
				}
				// The test arrays are zero-based, so test 2 uses index 1 and test 8 uses index 7.
				Test_LEDs[TestNumber-1].OnColor = Color.DarkGreen;
				Test_LEDs[TestNumber-1].Value = true;
				Test_Progress[TestNumber-1].Value = 0;
				Test_ProgressText[TestNumber-1].Text = "";
			}));
		}
		/// <summary>
		/// Builds 8 rows for capacitor index 0 or 1 and channel 0 to 3, each with three placeholder
		/// mean-current cells.
		/// </summary>
		private void InitializeCurrent()
		{
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeCurrent));
			}
			else
			{
				this.CurrentDataGrid.Rows.Clear();
				this.CurrentDataGrid.DefaultCellStyle.BackColor = Color.White;
				for(int i = 0; i < 2; i++)
				{
					for(int j = 0; j < 4; j++)
					{
						this.CurrentDataGrid.Rows.Add(new object[]{i.ToString(),j.ToString(),"---","---","---"});
					}
				}
				this.CurrentLED.OnColor = Color.DarkGreen;
				this.CurrentLED.Value = true;
				this.CurrentProgress.Value = 0;
				this.CurrentProgressText.Text = "";
			}
		}
		/// <summary>
		/// Builds two rows, one for each temperature output, labelled with the low and high limits
		/// from parameters.
		/// </summary>
		private void InitializeTemperature()
		{
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeTemperature));
			}
			else
			{
				this.TemperatureDataGrid.Rows.Clear();
				this.TemperatureDataGrid.DefaultCellStyle.BackColor = Color.White;
				this.TemperatureDataGrid.Rows.Add(new object[]{this.parameters.TemperatureOutput0Low.ToString() + " - " + this.parameters.TemperatureOutput0High.ToString(),"---"});
				this.TemperatureDataGrid.Rows.Add(new object[]{this.parameters.TemperatureOutput1Low.ToString() + " - " + this.parameters.TemperatureOutput1High.ToString(),"---"});
				this.TemperatureLED.OnColor = Color.DarkGreen;
				this.TemperatureLED.Value = true;
				this.TemperatureProgress.Value = 0;
				this.TemperatureProgressText.Text = "";
			}
		}
		/// <summary>
		/// The zero check runs before the thread check, so a board without an external HV supply
		/// leaves the table as it was.
		/// </summary>
		private void InitializeExternalHVPS()
		{
			if(I400.value.maxExternalHV==0) return;
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeExternalHVPS));
			}
			else
			{
				this.ExternalHVPSDataGrid.Rows.Clear();
				this.ExternalHVPSDataGrid.DefaultCellStyle.BackColor = Color.White;
				// Ten steps from 0 to the limit. For example, a limit of 1000 gives an increment
				// of 100 and 11 rows from 0 to 1000. Below 10 V the steps are 1 V, as the test's.
				short Increment = (short)(I400.value.maxExternalHV / 10);
				if(Increment == 0) Increment = (short)Math.Sign(I400.value.maxExternalHV);
				// A negative limit counts down instead; for example, -1000 gives an increment of
				// -100 and rows 0, -100, … -1000. When the limit is not a multiple of the
				// increment, the last row falls short of it: 1005 gives an increment of 100, so
				// 1000 is the last row.
				if(Increment > 0)
				{
					for(short v = 0; v <= I400.value.maxExternalHV; v += Increment)
					{
						this.ExternalHVPSDataGrid.Rows.Add(new object[]{v.ToString(),"---","---"});
					}
				}
				else
				{
					for(short v = 0; v >= I400.value.maxExternalHV; v += Increment)
					{
						this.ExternalHVPSDataGrid.Rows.Add(new object[]{v.ToString(),"---","---"});
					}
				}
				this.ExternalHVPSLED.OnColor = Color.DarkGreen;
				this.ExternalHVPSLED.Value = true;
				this.ExternalHVPSProgress.Value = 0;
				this.ExternalHVPSProgressText.Text = "";
			}
		}
		/// <summary>
		/// Lists command voltages from 0 to the internal HV limit, at a tenth of that limit each.
		/// </summary>
		private void InitializeInternalHVPS()
		{
			if(I400.value.maxSignalHV==0) return;
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeInternalHVPS));
			}
			else
			{
				this.InternalHVPSDataGrid.Rows.Clear();
				this.InternalHVPSDataGrid.DefaultCellStyle.BackColor = Color.White;
				// The division truncates toward zero; for example, a limit of 500 gives an
				// increment of 50 and 11 rows.
				short Increment = (short)(I400.value.maxSignalHV / 10);
				if(Increment > 0)
				{
					for(short v = 0; v <= I400.value.maxSignalHV; v += Increment)
					{
						this.InternalHVPSDataGrid.Rows.Add(new object[]{v.ToString(),"---","---"});
					}
				}
				else
				{
					for(short v = 0; v >= I400.value.maxSignalHV; v += Increment)
					{
						this.InternalHVPSDataGrid.Rows.Add(new object[]{v.ToString(),"---","---"});
					}
				}
				this.InternalHVPSLED.OnColor = Color.DarkGreen;
				this.InternalHVPSLED.Value = true;
				this.InternalHVPSProgress.Value = 0;
				this.InternalHVPSProgressText.Text = "";
			}
		}
		/// <summary>
		/// Builds 11 rows, from 0.0 to 5.0 in steps of 0.5.
		/// </summary>
		private void InitializeMonitor()
		{
			if(this.InvokeRequiredEx)
			{
				BeginInvokeSafe(new MethodInvoker(this.InitializeMonitor));
			}
			else
			{
				this.MonitorDataGrid.Rows.Clear();
				this.MonitorDataGrid.DefaultCellStyle.BackColor = Color.White;
				// Because 0.5 is exact in binary, the running sum reaches exactly 5.0, so the
				// final row is included.
				for(double v = 0; v <= 5.0e+0; v += 5.0e-1)
				{
					this.MonitorDataGrid.Rows.Add(new object[]{string.Format("{0:F1}",v),"---"});
				}
				this.MonitorLED.OnColor = Color.DarkGreen;
				this.MonitorLED.Value = true;
				this.MonitorProgress.Value = 0;
				this.MonitorProgressText.Text = "";
			}
		}

		/// <summary>
		/// I400UI must not be null, since its MdiParent is read before the board is checked. A null
		/// board is still stored, and the method then returns false without hooking any events.
		/// </summary>
		public bool InitializeI400(VALBEZA_I400Board I400, VALBEZA_I400BoardUI I400UI)
		{
			_I400 = I400;
			_I400UI = I400UI;

			parameters.MdiParent = _I400UI.MdiParent;
			
			if(_I400 != null)
			{
				HookUpI400Events();
			}
			else
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Subscribing twice would run every handler twice per reply, so the flag makes repeated
		/// calls do nothing.
		/// </summary>
		private void HookUpI400Events()
		{
			if(!I400Initialized)
			{
				I400.InitiateIn += new PSIElement.CommandReceived(I400_ResponseIn);
				I400.SetExternalBiasMaxIn += new PSIElement.CommandReceived(I400_SetExternalBiasMaxIn);
				I400.SetExternalBiasIn += new PSIElement.CommandReceived(I400_SetExternalBiasIn);
				I400.SetSignalBiasMaxIn += new PSIElement.CommandReceived(I400_SetSignalBiasMaxIn);
				I400.SetSignalBiasIn += new PSIElement.CommandReceived(I400_SetSignalBiasIn);
				I400.CalibrateIn += new PSIElement.CommandReceived(I400_CalibrateIn);
				// Calibration data arrives on its own delegate type. The data events below carry
				// an error code and a float reading.
				I400.DeviceCalibrationIn += new VALBEZA_I400Board.GetCalibrationDelegate(I400_DeviceCalibrationIn);
				I400.SetCapacitorIn += new PSIElement.CommandReceived(I400_SetCapacitorIn);
				I400.SetPeriodIn += new PSIElement.CommandReceived(I400_SetPeriodIn);
				I400.SetRangeIn += new PSIElement.CommandReceived(I400_SetRangeIn);
				I400.SetPasswordIn += new PSIElement.CommandReceived(I400_SetPasswordIn);

				I400.GetExternalBiasIn += new PSIElement.DataIn(I400_GetExternalBiasIn);
				I400.GetSignalBiasIn += new PSIElement.DataIn(I400_GetSignalBiasIn);
				I400.GetMonitorVoltageIn += new PSIElement.DataIn(I400_GetMonitorVoltageIn);
				I400.GetTemperatureIn += new PSIElement.DataIn(I400_GetTemperatureIn);

				I400Initialized = true;
			}
		}
		/// <summary>
		/// Removing a newly built delegate works because delegate equality compares the target and
		/// the method, not the instance.
		/// </summary>
		private void UnhookI400Events()
		{
			if(I400Initialized)
			{
				I400.InitiateIn -= new PSIElement.CommandReceived(I400_ResponseIn);
				I400.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(I400_SetExternalBiasMaxIn);
				I400.SetExternalBiasIn -= new PSIElement.CommandReceived(I400_SetExternalBiasIn);
				I400.SetSignalBiasMaxIn -= new PSIElement.CommandReceived(I400_SetSignalBiasMaxIn);
				I400.SetSignalBiasIn -= new PSIElement.CommandReceived(I400_SetSignalBiasIn);
				I400.CalibrateIn -= new PSIElement.CommandReceived(I400_CalibrateIn);
				I400.DeviceCalibrationIn -= new VALBEZA_I400Board.GetCalibrationDelegate(I400_DeviceCalibrationIn);
				I400.SetCapacitorIn -= new PSIElement.CommandReceived(I400_SetCapacitorIn);
				I400.SetPeriodIn -= new PSIElement.CommandReceived(I400_SetPeriodIn);
				I400.SetRangeIn -= new PSIElement.CommandReceived(I400_SetRangeIn);
				I400.SetPasswordIn -= new PSIElement.CommandReceived(I400_SetPasswordIn);

				I400.GetExternalBiasIn -= new PSIElement.DataIn(I400_GetExternalBiasIn);
				I400.GetSignalBiasIn -= new PSIElement.DataIn(I400_GetSignalBiasIn);
				I400.GetMonitorVoltageIn -= new PSIElement.DataIn(I400_GetMonitorVoltageIn);
				I400.GetTemperatureIn -= new PSIElement.DataIn(I400_GetTemperatureIn);

				I400Initialized = false;
			}
		}
		
		/// <summary>
		/// The error is stored before the flag is raised, so a poller that sees ResponseIn already
		/// finds the matching error.
		/// </summary>
		private void I400_ResponseIn(VALBEZABoard.ErrorCodes errorCode)
		{
			ResponseError = errorCode;
			ResponseIn = true;
		}

		/// <summary>
		/// Returns true whether or not tester mode is on. Outside tester mode it only disables the
		/// control; inside it, the setup and tabs are refreshed even when no M400 object exists.
		/// </summary>
		public bool InitializeM400()
		{
			if (PrivoVan.PSI.PSIApp.TesterMode)
			{
				if (PrivoVan.PSI.Boards.UI.VALBEZA_M400BoardUI._M400Object != null)
				{
					_M400UI = PrivoVan.PSI.Boards.UI.VALBEZA_M400BoardUI._M400Object;
					_M400 = _M400UI.M400;
					// Marks the M400 as not yet hooked, so a fresh board object can be hooked
					// again.
					M400Initialized = false;
				}
				InitializeSetup();
				InitializeTabs();
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
			return true;
		}

		/// <summary>
		/// Each data handler follows the same pattern: it stores the reading as a double only when
		/// the reply has no error and its measure flag is set.
		/// </summary>
		private void I400_GetTemperatureIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				if (TemperatureMeasure)
				{
					this.I400Temperature.Add((double)data);
				}
			}
		}
		private void I400_GetMonitorVoltageIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				if (MonitorMeasure)
				{
					this.I400Monitor.Add((double)data);
				}
			}
		}
		private void I400_GetSignalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				if (SignalBiasMeasure)
				{
					this.I400SignalBias.Add((double)data);
				}
			}
		}
		private void I400_GetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode, float data)
		{
			if (errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				if (ExternalBiasMeasure)
				{
					this.I400ExternalBias.Add((double)data);
				}
			}
		}
		/// <summary>
		/// Each command handler sets its flag only on noError. Any other code leaves the flag
		/// false, so the waiting helper returns false when its timeout runs out.
		/// </summary>
		private void I400_SetPasswordIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetPasswordResponse = true;
			}
		}
		/// <summary>
		/// The M400 replies follow the same rule as the I400 command replies.
		/// </summary>
		private void M400_SetDigitalIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetDigitalResponse = true;
			}
		}
		private void M400_SetAnalogIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetAnalogResponse = true;
			}
		}

		private void I400_SetRangeIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetRangeResponse = true;
			}
		}

		private void I400_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Result from request to set integration period.
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetPeriodResponse = true;
			}
		}

		private void I400_SetCapacitorIn(VALBEZABoard.ErrorCodes errorCode)
		{
			// Result from set capacitor value.
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SetCapacitorResponse = true;
			}
		}

		private void I400_CalibrateIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				CalibrateResponse = true;
			}
		}


		private void I400_SetSignalBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SignalBiasResponse = true;
			}
		}

		private void I400_SetSignalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				SignalBiasMaxResponse = true;
			}
		}

		private void I400_SetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				ExternalBiasResponse = true;
			}
		}

		private void I400_SetExternalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
		{
			if(errorCode == VALBEZABoard.ErrorCodes.noError)
			{
				ExternalBiasMaxResponse = true;
			}
		}
		/// <summary>
		/// Marks the arrival of calibration data; the calibration values themselves are not kept
		/// here.
		/// </summary>
		private void I400_DeviceCalibrationIn(VALBEZA_I400Board.DeviceCalibration calibration)
		{
			CalibrationDataResponse = true;
		}


		/// <summary>
		/// Milliseconds from the high-resolution clock; the waits use only differences between two
		/// readings.
		/// </summary>
		private long GetTimeInMs()
		{
			return PrivoVan.HighResClock.TicksToMs(HighResClock.NowTicks);
		}
		/// <summary>
		/// The flag is taken by reference, so each pass reads the field the handler writes, not a
		/// copy. The flag is checked before the clock, so a reply that arrives late in the wait
		/// still counts. With a timeout of 1000, it polls about every 10 ms and gives up once more
		/// than 1000 ms have passed.
		/// </summary>
		private bool WaitForResponse(ref bool ResponseFlag, long timeoutms)
		{
			long StartTime = GetTimeInMs();
			while(!ResponseFlag)
			{
				if(GetTimeInMs() - StartTime > timeoutms)
				{
					return false;
				}
				Thread.Sleep(10);
			}

			return true;
		}
		/// <summary>
		/// Sends the password one-way and waits for the password reply; it returns false on a
		/// timeout or an error reply.
		/// </summary>
		private bool I400SetPassword(ushort password, PSIMessagePriority priority, long timeout)
		{
			SetPasswordResponse = false;
			I400.SetPassword(password, PSIMessageConcurrency.OneWay, priority);
			if(!WaitForResponse(ref SetPasswordResponse, timeout))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sends the fixed password first, waiting up to 10000 ms at high priority, then pauses 50
		/// ms before sending the limit. If the password step fails, the limit is never sent.
		/// </summary>
		private bool I400SetHighVoltageExternalMax(short volts, PSIMessagePriority priority, long timeout)
		{
			if(!I400SetPassword((ushort)12345, PSIMessagePriority.High, 10000)) return false;
			Thread.Sleep(50);
			ExternalBiasMaxResponse = false;
			I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.CommandExternalBiasMax, volts, PSIMessageConcurrency.OneWay, priority);
			if(!WaitForResponse(ref ExternalBiasMaxResponse, timeout))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sets the external bias with no password step and waits up to the given timeout for its
		/// reply.
		/// </summary>
		private bool I400SetHighVoltageExternal(short volts, PSIMessagePriority priority, long timeout)
		{
			ExternalBiasResponse = false;
			I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.CommandExternalBias, volts, PSIMessageConcurrency.OneWay, priority);
			if(!WaitForResponse(ref ExternalBiasResponse, timeout))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Like the external limit, but the password wait is 1000 ms and there is no pause between
		/// the password and the limit command.
		/// </summary>
		private bool I400SetHighVoltageSignalMax(short volts, PSIMessagePriority priority, long timeout)
		{
			if(!I400SetPassword((ushort)12345, PSIMessagePriority.High, 1000)) return false;
			SignalBiasMaxResponse = false;
			I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.CommandSignalBiasMax, volts, PSIMessageConcurrency.OneWay, priority);
			if(!WaitForResponse(ref SignalBiasMaxResponse, timeout))
			{
				return false;
			}
			return true;
		}
		/// <summary>
		/// Sets the internal signal bias with no password step and waits for its reply.
		/// </summary>
		private bool I400SetHighVoltageSignal(short volts, PSIMessagePriority priority, long timeout)
		{
			SignalBiasResponse = false;
			I400.SetBias(VALBEZA_I400Board.StandardBSMessageCodes.CommandSignalBias, volts, PSIMessageConcurrency.OneWay, priority);
			if(!WaitForResponse(ref SignalBiasResponse, timeout))
			{
				return false;
			}
			return true;
		}
	}
}
