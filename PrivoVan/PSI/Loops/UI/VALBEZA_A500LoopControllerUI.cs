/*
 * Runs the scope, gate-counter and diagnostics pages for an A500 loop controller. Board replies
 * arrive in the handlers wired by HookUpEvents, which either set flags for a waiting worker thread
 * or post control updates to the UI thread through BeginInvokeSafe. The worker loops share a
 * request/response pattern: clear a flag, send a synchronous request, then sleep in 1 ms steps
 * until the handler sets the flag or VALBEZALoop.MasterTimeout passes. UpdateLoop polls scaler
 * data and program counters in the background. RunLoop triggers the scope, then reads the time
 * base (waveform 255) and every assigned input channel in chunks, and hands the traces to
 * valbezaScope1. InitializeThreads must run before RunLoop, because it creates the scopeChannels
 * entries that RunLoop dereferences.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.Loops.UI;
using PrivoVan;
using System.Threading;

using PSIApp = PrivoVan.PSI.PSIApp;
using HighResClock = PrivoVan.HighResClock;
using IconLoader = PrivoVan.IconLoader;
using valbezaScope = PrivoVan.UI.WindowsForms.valbezaScope;
using PlotMode = PrivoVan.UI.PlotMode;

namespace PrivoVan.PSI.Loops.UI
{
    public partial class VALBEZA_A500LoopControllerUI : VALBEZALoopUI
    {
        private System.ComponentModel.IContainer components = null;

        // Scope variables
        private PrivoVan.ScopeChannel[] scopeChannels = new PrivoVan.ScopeChannel[10];
        private List<PrivoVan.OutputWaveform> outputWaveforms = new List<PrivoVan.OutputWaveform>();

        /// <summary>
        /// Condition of RunLoop's acquisition loop; it is cleared by AcquisitionOff, or after one
        /// pass when singleShot or _tcStarted is set.
        /// </summary>
        private bool run = false;
        /// <summary>
        /// scopeReadIn and scopeReadSuccess form the handshake with A500_ScopeReadIn: RunLoop
        /// clears both before each ScopeRead request, then polls scopeReadIn.
        /// </summary>
        private bool scopeReadIn = false;
        private bool scopeReadSuccess = false;
        /// <summary>
        /// Set by A500_ScopeTriggerIn whatever the error code, so RunLoop only learns that a
        /// trigger reply arrived, not whether it succeeded.
        /// </summary>
        private bool scopeTriggerIn = false;
        private bool scopeDigitalTriggerIn = false;
        private bool scopeDigitalClockIn = false;
        /// <summary>
        /// The upload handler records its result in scopeUploadSuccess and then raises this flag.
        /// </summary>
        private bool scopeUploadWaveformIn = false;
        private bool scopeUploadSuccess = false;
        private bool scopeAssignOutputSuccess = false;

        /// <summary>
        /// Makes RunLoop stop after one completed acquisition, or end the acquisition when a
        /// trigger reply does not arrive; AcquisitionOff clears it.
        /// </summary>
        private bool singleShot = false;
        /// <summary>
        /// True from the start of RunLoop until AcquisitionOff runs.
        /// </summary>
        private bool acquiring = false;

        private System.Windows.Forms.RichTextBox[] switchLabels = new System.Windows.Forms.RichTextBox[10];
        private NationalInstruments.UI.WindowsForms.Switch[] scopeSwitches = new NationalInstruments.UI.WindowsForms.Switch[10];

        /// <summary>
        /// selectedWaveformNumber and selectedAssign are passed to SetInputSuccess by the assign
        /// and digital trigger/clock handlers; together with selectedInput they decide how
        /// A500_ScopeAssignIn treats a reply.
        /// </summary>
        private byte selectedWaveformNumber = 0;
        private byte assignedWaveforms = 0;
        private bool selectedAssign = false;
        private bool selectedInput = false;
        /// <summary>
        /// Next x value for plotted samples; it keeps counting across passes unless Overlay mode
        /// resets it to 1. With 500 samples, the first pass plots x 1..500 and the next plots
        /// 501..1000.
        /// </summary>
        private double runningTime = 1;

        /// <summary>
        /// When set, RunLoop stops after one pass and then runs CalculateTC.
        /// </summary>
        private bool _tcStarted = false;
        private bool _tcAutoStart = false;
        /// <summary>
        /// Consumed by UpdateLoop, which turns it into TC_Acquire being switched on from the UI
        /// thread.
        /// </summary>
        private bool _tcAutoStartEnabled = false;
        private bool _tcAutoStartLow = false;

        /// <summary>
        /// Requested scope sample count. A successful size reply pushes it to WaveformEditor and
        /// the edit; a failed reply overwrites it with WaveformEditor.NumSamples.
        /// </summary>
        private Int16 _scopeNumberSamples = 0;
        private bool _scopeOutputDefined = false;
        /// <summary>
        /// Trigger timeout in seconds; RunLoop sends it in milliseconds, so 1.0 is sent as 1000.
        /// </summary>
        private double _timeout = 1.0;

        // Gate Counter Variables 
        private bool update = false;
        private bool fastGCRead = false;
       
        private UInt32 GCIntegrationNumber = UInt32.MaxValue;
        /// <summary>
        /// Incremented once per scaler reply and sent with each ReadScaler request.
        /// </summary>
        private UInt32 gcCounter = 0;

        /// <summary>
        /// Together with _runCounters, decides whether UpdateLoop also polls the program counters.
        /// </summary>
        private bool _setupPage = true;
        /// <summary>
        /// Sample times read from waveform 255, sized to the scope's sample count at the start of
        /// each read.
        /// </summary>
        private float[] scopeAcquisitionTime = null;
        /// <summary>
        /// Starts true so UpdateLoop's first pass sends a request. Each scaler reply sets it again,
        /// so the next read goes out at once instead of waiting for the 1-second fallback.
        /// </summary>
        private bool sendGCRequest = true;
        /// <summary>
        /// Makes the next ReadScaler send UInt32.MaxValue instead of gcCounter; UpdateLoop clears
        /// it after that one request.
        /// </summary>
        private bool gcStopReading = false;
        /// <summary>
        /// Traces for the current RunLoop pass. It is cleared when RunLoop starts and after each
        /// pass that is not the last one.
        /// </summary>
        private List<float[]> scopeData = new List<float[]>();

        private bool inUploadWaveform = false;

        private bool _runCounters = false;

        /// <summary>
        /// InitializeComponent must run before InitializeScopeLabels and before any designer
        /// control is referenced below.
        /// </summary>
        public VALBEZA_A500LoopControllerUI(VALBEZA_A500LoopController loop) :
            base(loop)
        {
            InitializeComponent();
            ResumeLayout(false);    // suspended by the base constructor: the form scales for the font once, here
            InitializeScopeLabels();

            FileDataButton.Image = IconLoader.GetIcon("document-save-as", IconLoader.IconSize.Small);

            PagesTabControl.SelectedIndex = 0;

            StateLEDs = new NationalInstruments.UI.WindowsForms.Led[] 
            { 
                ResetStateLED, 
                BootStateLED, 
                ConnectStateLED, 
                IdleStateLED, 
                RunStateLED, 
                ErrorStateLED, 
                FatalStateLED 
            };

            // A500 holds the same object given to the base constructor, typed as the A500
            // controller. It is set before the board tester and the waveform editor receive it.
            A500 = loop;

            valbeZa_A500BoardTester1.SetA500(A500);

            waveFormEdit = new WaveformEditor(A500);

            // The gate-counter arrays are built only for the GC type and stay null otherwise.
            // Their handlers are subscribed only for that type as well, so they never run against
            // null arrays.
            if (A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
            {
                // Indexed [gate][input], matching output.gates[g].inputs[i] in
                // A500_DeviceGCOutputIn: four gates with six checks each.
                GCConfigControls = new List<CheckBox[]>();
                GCConfigControls.Add(
                    new CheckBox[] {
                        GCCounterRadio_1,
                        GCFiber1Radio_1,
                        GCFiber2Radio_1,
                        GCFiber3Radio_1,
                        GCFiber4Radio_1,
                        GCFiber5Radio_1 }  
                    );
                GCConfigControls.Add(
                    new CheckBox[] {
                        GCCounterRadio_2,
                        GCFiber1Radio_2,
                        GCFiber2Radio_2,
                        GCFiber3Radio_2,
                        GCFiber4Radio_2,
                        GCFiber5Radio_2 }
                    );
                GCConfigControls.Add(
                    new CheckBox[] {
                        GCCounterRadio_3,
                        GCFiber1Radio_3,
                        GCFiber2Radio_3,
                        GCFiber3Radio_3,
                        GCFiber4Radio_3,
                        GCFiber5Radio_3 }
                    );
                GCConfigControls.Add(
                    new CheckBox[] {
                        GCCounterRadio_4,
                        GCFiber1Radio_4,
                        GCFiber2Radio_4,
                        GCFiber3Radio_4,
                        GCFiber4Radio_4,
                        GCFiber5Radio_4 }
                    );

                // Entry i shows scalerDataArray.data[i] and corresponds to GateCounterPlot channel
                // i; there are ten of each.
                ScalerEdits = new NationalInstruments.UI.WindowsForms.NumericEdit[]
                {
                    ScalerData1Edit,
                    ScalerData2Edit,
                    ScalerData3Edit,
                    ScalerData4Edit,
                    ScalerData5Edit,
                    ScalerData6Edit,
                    ScalerData7Edit,
                    ScalerData8Edit,
                    ScalerData9Edit,
                    ScalerData10Edit
                };
                GateCounterPlot.Initialize(10, PlotMode.Running);
            }

            PagesTabControl.SelectedIndex = 0;

            // The Test tab stays only in tester mode, and the TC tab only in TC mode.
            if (!PSIApp.TesterMode)
            {
                PagesTabControl.Controls.Remove(TestTab);
            }

            if (!PSIApp.TCMode)
            {
                PagesTabControl.Controls.Remove(TCTab);
            }

            // For other types this removes the GC tab; for the GC type it also requests the
            // current gate-counter configuration.
            EnableGC(A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC);

            AllowFpgaLoading();
        }

        /// <summary>
        /// Each subscription here has an exact counterpart in UnhookEvents, guarded by the same GC
        /// type test. A handler added in one method without removing it in the other would stay
        /// attached to the controller.
        /// </summary>
        protected override void HookUpEvents()
        {
            A500.DeviceScopeOutputIn += A500_DeviceOutputIn;
            A500.ScopeReadIn += A500_ScopeReadIn;

            A500.ScopeTriggerIn += A500_ScopeTriggerIn;
            A500.ScopeDigitalClockIn += A500_ScopeDigitalClockIn;
            A500.ScopeDigitalTriggerIn += A500_ScopeDigitalTriggerIn;
            A500.ScopeUploadWaveformIn += A500_ScopeUploadWaveformIn;
            A500.ScopeAssignIn += A500_ScopeAssignIn;
            A500.ScopeTimeBaseIn += A500_ScopeTimeBaseIn;
            A500.ScopeSetWaveformSizeIn += A500_ScopeSetWaveformSizeIn;
            A500.GetProgramCountersIn += A500_GetProgramCountersIn;
            A500.FpgaUploadActiveToggled += FpgaUploadActive;
            A500.FpgaUploadProgressChanged += SetFpgaUploadProgress;
            A500.FpgaUploadSuccess += FpgaUploadSuccess;
            A500.HexFileParseError += HexFileParseError;

            loop.ProgramUploadActiveToggled += FileUploadActive;
            loop.ProgramUploadProgressChanged += SetFileUploadProgress;
            loop.FileUploadMessage += SetFileUploadText;
            loop.FpgaUploadText += SetFpgaUploadText;

            // The GC handlers touch ScalerEdits, GateCounterPlot and GCConfigControls, which the
            // constructor sets up only for this type.
            if (A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
            {
                A500.DeviceGCOutputIn += A500_DeviceGCOutputIn;
                A500.SetGCConfigurationIn += A500_SetGCConfigurationIn;
                A500.ScalerDataIn += A500_ScalerDataIn;
            }
            
            base.HookUpEvents();
        }

        protected override void UnhookEvents()
        {
            A500.DeviceScopeOutputIn -= A500_DeviceOutputIn;
            A500.ScopeReadIn -= A500_ScopeReadIn;

            A500.ScopeTriggerIn -= A500_ScopeTriggerIn;
            A500.ScopeDigitalClockIn -= A500_ScopeDigitalClockIn;
            A500.ScopeDigitalTriggerIn -= A500_ScopeDigitalTriggerIn;
            A500.ScopeUploadWaveformIn -= A500_ScopeUploadWaveformIn;
            A500.ScopeAssignIn -= A500_ScopeAssignIn;
            A500.ScopeTimeBaseIn -= A500_ScopeTimeBaseIn;
            A500.ScopeSetWaveformSizeIn -= A500_ScopeSetWaveformSizeIn;
            A500.GetProgramCountersIn -= A500_GetProgramCountersIn;
            A500.FpgaUploadActiveToggled -= FpgaUploadActive;
            A500.FpgaUploadProgressChanged -= SetFpgaUploadProgress;
            A500.FpgaUploadSuccess -= FpgaUploadSuccess;
            A500.HexFileParseError -= HexFileParseError;

            loop.ProgramUploadActiveToggled -= FileUploadActive;
            loop.ProgramUploadProgressChanged -= SetFileUploadProgress;
            loop.FileUploadMessage -= SetFileUploadText;
            loop.FpgaUploadText -= SetFpgaUploadText;

            if (A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
            {
                A500.DeviceGCOutputIn -= A500_DeviceGCOutputIn;
                A500.SetGCConfigurationIn -= A500_SetGCConfigurationIn;
                A500.ScalerDataIn -= A500_ScalerDataIn;
            }
            base.UnhookEvents();
        }

        /// <summary>
        /// On failure nothing is updated and the controls keep their last values. The control
        /// arrays are built inside the UI delegate, and position i maps to loop i+1's message and
        /// error counters and to ErrorLoop{i}.
        /// </summary>
        void A500_GetProgramCountersIn(VALBEZABoard.ErrorCodes error, VALBEZA_A500LoopController.ProgramCountersData data)
        {
            if (error == VALBEZABoard.ErrorCodes.VALBEZASuccess)
            {
                BeginInvokeSafe((MethodInvoker)delegate()
                {
                    NationalInstruments.UI.WindowsForms.NumericEdit[] messages = { Loop1Messages, Loop2Messages, Loop3Messages, Loop4Messages, Loop5Messages, Loop6Messages, Loop7Messages, Loop8Messages, Loop9Messages, Loop10Messages };
                    NationalInstruments.UI.WindowsForms.NumericEdit[] errors = { Loop1Errors, Loop2Errors, Loop3Errors, Loop4Errors, Loop5Errors, Loop6Errors, Loop7Errors, Loop8Errors, Loop9Errors, Loop10Errors };
                    NationalInstruments.UI.WindowsForms.NumericEdit[] lastErrors = { ErrorLoop0, ErrorLoop1, ErrorLoop2, ErrorLoop3, ErrorLoop4, ErrorLoop5, ErrorLoop6, ErrorLoop7, ErrorLoop8, ErrorLoop9 };
                    for (int i = 0; i < 10; i++)
                    {
                        messages[i].Value = data.loopPollMessages[i];
                        errors[i].Value = data.loopPollErrors[i];
                        // The last error as its code: 0=None 1=Timeout 2=Echo 3=Checksum 4=BOM 5=Unknown.
                        lastErrors[i].Value = data.lastError[i];
                    }
                    EthernetMessages.Value = data.ethernetMessages;
                    EthernetSyncErrors.Value = data.ethernetSyncErrors;
                    EthernetTagErrors.Value = data.ethernetTagErrors;
                });
            }
        }

        private void ResetErrors_Click(object sender, EventArgs e)
        {
            BeginInvokeSafe((MethodInvoker)delegate()
            {
                A500.ResetProgramErrors();
            });
        }

        /// <summary>
        /// Each value is shown in its edit, but it is plotted only when the reply holds more than
        /// one entry and fewer than 100 retries. The new point sits one past the channel's last x,
        /// so if channel 3 ends at x 41, the new point goes to 42.
        /// </summary>
        void A500_ScalerDataIn(VALBEZA_A500LoopController.ScalerDataArray scalerDataArray)
        {
            BeginInvokeSafe((MethodInvoker)delegate()
            {
                for (int i = 0; i < 10; i++)
                {
                    ScalerEdits[i].Value = (double)scalerDataArray.data[i];

                    if (scalerDataArray.numEntries > 1 && scalerDataArray.retries < 100)
                    {
                        GateCounterPlot.AddValue(i, scalerDataArray.entries[i,0],
                            GateCounterPlot.GetChannel(i).XValues[GateCounterPlot.GetChannel(i).XValues.Length - 1] + 1);
                    }
                }
            });

            // These run on the event thread without waiting for the posted UI update, so
            // UpdateLoop can send the next request straight away.
            gcCounter++;
            sendGCRequest = true;
        }

        /// <summary>
        /// After the configuration is written, it is read back whatever the error code, so the
        /// controls show what the board holds.
        /// </summary>
        void A500_SetGCConfigurationIn(VALBEZABoard.ErrorCodes errorCode)
        {
            A500.GetGCOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.BackgroundAndReportErrors);
        }

        void A500_DeviceGCOutputIn(VALBEZA_A500LoopController.DeviceGCOutput output)
        {
            BeginInvokeSafe((MethodInvoker)delegate()
            {
                // SettingValues keeps the checks' and edits' change events from sending the
                // configuration just read straight back.
                SettingValues = true;
                // Each gate row: its counter check, then fibers 1 to 5.
                for (int g = 0; g < 4; g++)
                {
                    for (int i = 0; i < 6; i++)
                    {
                        GCConfigControls[g][i].Checked = output.gates[g].inputs[i];
                    }
                }

                TriggerPointsInput.ValueIn = output.triggerPoints;
                // Sources 1, 3 and 5 are the three entries of the source list.
                TriggerSourceCombo.SelectedIndex = (output.source == 1) ? 0 : (output.source == 3) ? 1 : (output.source == 5) ? 2 : -1;
                // The period is shown in scientific notation with three decimals; for example,
                // 0.001 shows as 1.000E-003.
                IntegrationPeriodCombo.Text = String.Format("{0:E3}", output.period);
                // Both radio buttons are set explicitly from the same flag, so exactly one of them
                // ends up checked.
                RisingEdgeRadioButton.Checked = !output.falling;
                FallingEdgeRadioButton.Checked = output.falling;
                SettingValues = false;
            });
        }

        /// <summary>
        /// The Gate-Counter tab belongs to the GC type only: the other types lose it.
        /// </summary>
        private void EnableGCControls(bool enable)
        {
            if (!enable)
            {
                PagesTabControl.Controls.Remove(GCTab);
            }
        }

        /// <summary>
        /// Removing the tab is posted to the UI thread, while the GC request is sent from the
        /// calling thread.
        /// </summary>
        public void EnableGC(bool enable)
        {
            BeginInvokeSafe((MethodInvoker)delegate()
            {
                EnableGCControls(enable);
            });
            if (enable)
            {
                A500.GetGCOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.BackgroundAndReportErrors);
            }
        }
    
        /// <summary>
        /// Each channel's reset is posted to the UI thread separately. The copy into index is
        /// needed because the delegates run later: capturing i directly would see its final value,
        /// scopeChannels.Length, and index past the array.
        /// </summary>
        private void ClearScopeChannels()
        {
            for (int i = 0; i < scopeChannels.Length; i++)
            {
                int index = i;
                BeginInvokeSafe((MethodInvoker)delegate()
                {
                    scopeChannels[index].assigned = false;
                    scopeChannels[index].type = PrivoVan.ScopeChannel.ChannelType.Unassigned;
                    scopeChannels[index].SetInputData(null);
                    scopeChannels[index].SetOutputData(null);
                    scopeChannels[index].ClearWaveform();
                    scopeChannels[index].channelCount = 0;
                    scopeChannels[index].channelType = 0;
                    scopeChannels[index].ModifyParameters();
                });
            }
            // Zeroed on the calling thread without waiting for the posted resets to run.
            assignedWaveforms = 0;   
        }

        /// <summary>
        /// A successful reply commits the requested size to the waveform editor. A failed one
        /// reverts the edit to the editor's current count and sets _scopeNumberSamples back to
        /// match it.
        /// </summary>
        void A500_ScopeSetWaveformSizeIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess)
            {
                BeginInvokeSafe((MethodInvoker)delegate()
                {
                    PrivoVan.WaveformEditor.SetWaveformSize(_scopeNumberSamples);
                    ScopeNumberSamplesEdit.Value = _scopeNumberSamples;
                });
            }
            else
            {
                BeginInvokeSafe((MethodInvoker)delegate()
                {
                    ScopeNumberSamplesEdit.Value = PrivoVan.WaveformEditor.NumSamples;
                    _scopeNumberSamples = (Int16)ScopeNumberSamplesEdit.Value;
                });
            }
        }

        /// <summary>
        /// Leaves A500 unset, so nothing that talks to the controller can run on an instance built
        /// this way.
        /// </summary>
        public VALBEZA_A500LoopControllerUI()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Only a failed time-base reply triggers a fresh output read, so the edits are refreshed
        /// from the board's actual settings.
        /// </summary>
        void A500_ScopeTimeBaseIn(VALBEZABoard.ErrorCodes errorCode)
        {
           if (errorCode != VALBEZABoard.ErrorCodes.VALBEZASuccess)     
           {
               BeginInvokeSafe((MethodInvoker)delegate()
               {
                   A500.GetOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.BackgroundAndReportErrors);
               });
           }
        }

        /// <summary>
        /// The edits are updated on the UI thread, but the waveform editor's time base and the
        /// plot's x count are set directly from the event thread.
        /// </summary>
        void A500_DeviceOutputIn(VALBEZA_A500LoopController.DeviceScopeOutput output)
        {
            SettingValues = true;
            BeginInvokeSafe((MethodInvoker)delegate()
            {
                ScopeNumberSamplesEdit.Value = (double)output.sampleCount;
                ScopeSampleRateEdit.Value = (double)output.sampleTime;
            });
            waveFormEdit.SetTimeBase(output.sampleCount, output.sampleTime);
            valbezaScope1.SetPlotXCount((int)output.sampleCount);
            SettingValues = false;
        }

        /// <summary>
        /// Replies for an input selection, or for a release (selectedAssign false), go to
        /// SetInputSuccess. Otherwise the reply is an output assignment, and only its success is
        /// recorded.
        /// </summary>
        void A500_ScopeAssignIn(VALBEZABoard.ErrorCodes errorCode)
        {
            if (selectedInput || (!selectedAssign))
            {
                SetInputSuccess(errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess,
                selectedWaveformNumber, selectedAssign);
            }
            else
            {
                if (errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess)
                {
                    scopeAssignOutputSuccess = true;
                }
            }
        }

        void A500_ScopeUploadWaveformIn(VALBEZABoard.ErrorCodes errorCode)
        {
            scopeUploadSuccess = (errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess);
            scopeUploadWaveformIn = true;
        }

        void A500_ScopeTriggerIn(VALBEZABoard.ErrorCodes errorCode)
        {
            scopeTriggerIn = true;
        }

        void A500_ScopeDigitalClockIn(VALBEZABoard.ErrorCodes errorCode)
        {
            SetInputSuccess(errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess, 
                selectedWaveformNumber, selectedAssign);
            scopeDigitalClockIn = true;
        }

        void A500_ScopeDigitalTriggerIn(VALBEZABoard.ErrorCodes errorCode)
        {
            SetInputSuccess(errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess,
                selectedWaveformNumber, selectedAssign);
            scopeDigitalTriggerIn = true;
        }

        /// <summary>
        /// scopeReadData is replaced only on success, so after a failure it still holds the
        /// previous reply. The flag is set last, after the result and error code are stored.
        /// </summary>
        void A500_ScopeReadIn(VALBEZABoard.ErrorCodes errorCode, VALBEZA_A500LoopController.ScopeReadData data)
        {
            if (errorCode == VALBEZABoard.ErrorCodes.VALBEZASuccess)
            {
                scopeReadSuccess = true;
                scopeReadData = data;
                _errorCode = VALBEZABoard.ErrorCodes.VALBEZASuccess;
            }
            else
            {
                scopeReadSuccess = false;
                _errorCode = errorCode;
            }

            scopeReadIn = true;
        }

        /// <summary>
        /// The scope channels must exist before the scope output request and before UpdateThread
        /// starts. update is set before Start so the new thread's loop condition is already true.
        /// </summary>
        public override void InitializeThreads()
        {
            base.InitializeThreads();
            InitializeScopeChannels();    
            A500.ScopeOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.Immediate);
            loop.GetConfiguration(PSIMessageConcurrency.Synchronous, PSIMessagePriority.BackgroundAndReportErrors);
            update = true;
            UpdateThread = new Thread(UpdateLoop);
            UpdateThread.Start();
        }

        /// <summary>
        /// Clearing update lets UpdateLoop leave its while loop on its next check.
        /// </summary>
        public override void Shutdown()
        {
            update = false;
            base.Shutdown();
        }

        /// <summary>
        /// Runs on UpdateThread until Shutdown clears update. It spins in 1 ms steps and sends
        /// requests only when a reply has re-armed sendGCRequest or a second has passed.
        /// </summary>
        private void UpdateLoop()
        {
            if (A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
            {
                A500.GetGCOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.BackgroundAndReportErrors);
            }
            
            long timeOut = 0;
            
            while (update)
            {
                // Fires when the previous reply has arrived, or 1000 ms after the last send.
                // Because timeOut starts at 0, the first pass always fires. If the last send was
                // at 5000 ms and no reply arrives, the next send happens after 6000 ms.
                if ((sendGCRequest || (HighResClock.TicksToMs(HighResClock.NowTicks) - timeOut > 1000)))
                {
                    // Cleared before sending, so a reply that arrives during the send re-arms it
                    // for the next pass.
                    sendGCRequest = false;
                    if (A500.Type == VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_A500_GC)
                    {
                        if (gcStopReading)
                        {
                            A500.ReadScaler(UInt32.MaxValue, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Realtime);
                            gcStopReading = false;
                        }
                        else
                        {
                            A500.ReadScaler(gcCounter, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Realtime);
                        }
                    }

                    if (_setupPage && _runCounters)
                    {
                        A500.GetProgramCounters(PSIMessageConcurrency.Synchronous, PSIMessagePriority.Realtime);
                    }
                    // The timestamp is taken after both requests are sent, so the one-second
                    // fallback counts from the end of the send.
                    timeOut = HighResClock.TicksToMs(HighResClock.NowTicks);
                }

                if (_tcAutoStartEnabled)
                {
                    BeginInvokeSafe((MethodInvoker)delegate()
                    {
                        _tcAutoStartEnabled = false;
                        TC_Acquire.Value = true;
                    });
                }

                // The 1 ms sleep keeps the loop from spinning a core while it waits for replies.
                Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Each of the ten channels gets every board on every loop of the controller, a 1-based
        /// title and its 0-based index. It also gets the current waveform list and is subscribed to
        /// the editor's list updates; a further call adds further subscriptions to the editor.
        /// </summary>
        public void InitializeScopeChannels()
        {
            for (int i = 0; i < scopeChannels.Length; i++)
            {
                scopeChannels[i] = new PrivoVan.ScopeChannel();
                // The boards sit on the controller's loops.
                scopeChannels[i].SetBoards(loop.loops.SelectMany(l => l.VALBEZABoardCollection).ToArray());
                scopeChannels[i].InitializeBoards();
                scopeChannels[i].MdiParent = this.MdiParent;
                scopeChannels[i].Text = "Scope Channel #" + (i+1).ToString();
                scopeChannels[i].index = i;
                scopeChannels[i].ParametersChanged += new ScopeChannel.ParametersChangedDelegate(VALBEZA_A500LoopControllerUI_ParametersChanged);
                scopeChannels[i].UpdateAvailableWaveforms(waveFormEdit.GetWaveformList());
                waveFormEdit.UpdateWaveform += new WaveformEditor.UpdateWaveformListDelegate(scopeChannels[i].UpdateAvailableWaveforms);
            }

            waveFormEdit.MdiParent = this.MdiParent;
        }

        /// <summary>
        /// Blocks its thread until run is cleared, polling flags that the reply handlers set. Scope
        /// channels are disabled for the whole acquisition and re-enabled by AcquisitionOff.
        /// </summary>
        private void RunLoop()
        {
            EnableScopeChannels(false);
            loop.operatingMode = VALBEZALoop.OperatingMode.FocusAcquiring;
            int timeout = VALBEZALoop.MasterTimeout;

            acquiring = true;
           
            // Asks the board for its scope settings before the first trigger; the reads below size
            // themselves from A500.scopeOutput.sampleCount.
            A500.ScopeOutput(PSIMessageConcurrency.Synchronous, PSIMessagePriority.Immediate);

            scopeData.Clear();

            run = true;
            while (run)
            {
                // In Overlay mode each pass restarts x at 1, so new traces draw over the old ones;
                // otherwise x keeps counting.
                if (valbezaScope1.PlotMode == PlotMode.Overlay)
                {
                    runningTime = 1;
                }

                // The flag is cleared before the trigger is sent, so a reply from an earlier pass
                // cannot count. The board gets _timeout in milliseconds, while this side waits up
                // to MasterTimeout.
                scopeTriggerIn = false;
                A500.ScopeTrigger((uint)(_timeout*1000), PSIMessageConcurrency.Synchronous, PSIMessagePriority.Immediate);
                long now = HighResClock.TicksToMs(HighResClock.NowTicks);
                while (!scopeTriggerIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - now < VALBEZALoop.MasterTimeout))
                {
                    Thread.Sleep(1);
                }
                
                // Without a trigger reply, single-shot mode ends the acquisition and any TC run;
                // continuous mode goes round and triggers again.
                if (!scopeTriggerIn)
                {
                    if (singleShot)
                    {
                        AcquisitionOff(true);
                        return;
                    }
                }
                else
                {
                    AcquistionStatusState(true);
                    AcquistionStatusProgressBar(0);
                    AcquisitionStatusVisible(true);
                    now = HighResClock.TicksToMs(HighResClock.NowTicks);
                    long elapsedMilliseconds;
                    double percent;
                    // Shows progress against the acquisition time estimate; with an estimate of
                    // 2000 ms and 500 ms elapsed, the bar shows 25.
                    while ((elapsedMilliseconds = HighResClock.TicksToMs(HighResClock.NowTicks) - now) < _acquistionTimeEstimate)
                    {
                        percent = (double)elapsedMilliseconds / _acquistionTimeEstimate * 100;
                        percent = Math.Min(percent, 100);
                        AcquistionStatusProgressBar((int)percent);
                        Thread.Sleep(1);
                    }
                    
                    // A further fixed 1.1 s pause before reading, after the estimated acquisition
                    // time.
                    Thread.Sleep(1000);                    
                    Thread.Sleep(100);
                    int start, end, countRead;
                    
                    List<float[]> inputDataToSave = new List<float[]>();

                    AcquistionStatusProgressBar(0);
                    AcquistionStatusWaveformNumber(255);
                    AcquistionStatusState(false);
                    start = 0;
                    // Reads waveform 255 in chunks of at most 350 samples; with 800 samples, the
                    // requests are 0+350, 350+350 and 700+100. The next start comes from the
                    // reply's startIndex plus numSamples, so a short reply makes the following
                    // request cover the rest.
                    end = A500.scopeOutput.sampleCount;
                    scopeAcquisitionTime = new float[end];
                    while (start < end)
                    {
                        percent = ((double)start / (double)end) * 100;
                        percent = Math.Min(percent, 100);
                        AcquistionStatusProgressBar((int)percent);
                        countRead = Math.Min(350, end - start);
                        scopeReadIn = false;
                        scopeReadSuccess = false;
                        A500.ScopeRead(255, start, countRead, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Immediate);
                        now = HighResClock.TicksToMs(HighResClock.NowTicks);
                        while (!scopeReadIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - now < VALBEZALoop.MasterTimeout))
                        {
                            Thread.Sleep(1);
                        }
                        if (scopeReadSuccess && scopeReadData.waveformNumber == 255)
                        {
                            // Clamps the reply so the copy stays inside the array: at start 700 of
                            // 800, a reply of 350 is cut to 100.
                            if (start + scopeReadData.numSamples > end)
                            {
                                scopeReadData.numSamples = end - start;
                            }

                            Array.Copy(scopeReadData.data, 0, scopeAcquisitionTime, start, scopeReadData.numSamples);

                            start = scopeReadData.startIndex + scopeReadData.numSamples;
                        }
                        else
                        {
                            // A timeout, or a reply for another waveform, retries the same chunk.
                            // Any other error code leaves the read loop, leaving the rest of the
                            // array unfilled.
                            if (_errorCode != VALBEZABoard.ErrorCodes.VALBEZASuccess && _errorCode != VALBEZABoard.ErrorCodes.VALBEZACommunicationTimeOut)
                            {
                                break;
                            }
                        }
                        Thread.Sleep(1);
                    }

                    // Channels are read with their 0-based index as the waveform number. Their
                    // length is sampleCount times channelCount because the subchannels arrive
                    // interleaved.
                    for (int i = 0; i < scopeChannels.Length; i++)
                    {
                        if (scopeChannels[i].assigned && scopeChannels[i].type == ScopeChannel.ChannelType.Input)
                        {
                            AcquistionStatusProgressBar(0);
                            AcquistionStatusWaveformNumber((byte)(i+1));
                            AcquistionStatusState(false);
                            start = 0;
                            end = A500.scopeOutput.sampleCount*scopeChannels[i].channelCount;
                            scopeChannels[i].InitializeScopeData(end);
                            while (start < end)
                            {
                                percent = ((double)start / (double)end) * 100;
                                percent = Math.Min(percent, 100);
                                AcquistionStatusProgressBar((int)percent);
                                countRead = Math.Min(350, end - start);
                                scopeReadIn = false;
                                scopeReadSuccess = false;
                                A500.ScopeRead((byte)i, start, countRead, PSIMessageConcurrency.Synchronous, PSIMessagePriority.Immediate);
                                now = HighResClock.TicksToMs(HighResClock.NowTicks);
                                while (!scopeReadIn && (HighResClock.TicksToMs(HighResClock.NowTicks) - now < VALBEZALoop.MasterTimeout))
                                {
                                    Thread.Sleep(1);
                                }
                                if (scopeReadSuccess && scopeReadData.waveformNumber == i)
                                {
                                    scopeChannels[i].SetInputWaveformSegment(scopeReadData.startIndex, scopeReadData.data);
                                    start = scopeReadData.startIndex + scopeReadData.numSamples;
                                }
                                else
                                {
                                    if (_errorCode != VALBEZABoard.ErrorCodes.VALBEZASuccess && _errorCode != VALBEZABoard.ErrorCodes.VALBEZACommunicationTimeOut)
                                    {
                                        break;
                                    }
                                }
                                Thread.Sleep(1);
                            }
                        }
                    }

                    // Turns the assigned channels into plot traces in channel order; input
                    // channels with several subchannels are split into one trace per subchannel.
                    if (assignedWaveforms > 0)
                    {
                        int count = 0;
                        int scopeChannelCounter = 0;

                        for (int i = 0; i < scopeChannels.Length; i++)
                        {
                            if (scopeChannels[i].assigned)
                            {
                                if (scopeChannels[i].type == ScopeChannel.ChannelType.Input)
                                {
                                    int channelCount = scopeChannels[i].channelCount;
                                    
                                    if (channelCount > 1)
                                    {
                                        float[] scopeDataArr = scopeChannels[i].GetInputWaveformData();
                                        for (int j = 0; j < channelCount; j++)
                                        {
                                            float[] tmp = new float[A500.scopeOutput.sampleCount];

                                            // De-interleaves subchannel j: sample m sits at index
                                            // j + m*channelCount. With 3 subchannels and 4
                                            // samples, j = 1 takes indexes 1, 4, 7 and 10.
                                            for (int k = j, m = 0; m < A500.scopeOutput.sampleCount; k += channelCount, m++)
                                            {
                                                tmp[m] = scopeDataArr[k];
                                            }
                                            // count numbers the traces, while scopeChannelCounter
                                            // is the channel's position among all ten channels
                                            // (assigned or not), so the subchannels of one channel
                                            // get the same colour argument.
                                            valbezaScope1.SetColor(count++, scopeChannelCounter);
                                            scopeData.Add(tmp);
                                        }
                                    }
                                    else
                                    {
                                        valbezaScope1.SetColor(count++, scopeChannelCounter);
                                        scopeData.Add(scopeChannels[i].GetInputWaveformData());
                                    }
                                }
                                else if (scopeChannels[i].type == ScopeChannel.ChannelType.Output)
                                {
                                    valbezaScope1.SetColor(count++, scopeChannelCounter);
                                    scopeData.Add(scopeChannels[i].GetOutputWaveformData());
                                }
                            }
                            scopeChannelCounter++;
                        }
                        // Every trace shares the x values built from the length of the first
                        // trace, and runningTime advances once per sample so the next pass
                        // continues from there.
                        double[] tmp2 = new double[scopeData[0].Length];
                        for (int i = 0; i < tmp2.Length; i++)
                        {
                            tmp2[i] = runningTime++;
                        }
                        valbezaScope1.AddList(tmp2, scopeData);
                    }
                    Thread.Sleep(1);

                    // A single-shot or TC pass keeps its traces and ends the loop; a continuous
                    // pass clears them for the next one.
                    if (singleShot || _tcStarted)
                    {
                        run = false;
                    }
                    else
                    {
                        scopeData.Clear();
                    }
                }
            }
            // Passing false keeps _tcStarted set, so the TC calculation below still runs.
            AcquisitionOff(false);
            
            if (_tcStarted)
            {
                _tcStarted = false;
                // The scope stores the samples on the UI thread: wait until it has them all.
                InvokeSafe(delegate() { });

                // Any exception from CalculateTC is caught and ignored, so the worker thread still
                // returns normally.
                try
                {
                    CalculateTC();
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Resets the acquisition state on the calling thread and posts the UI restore to the UI
        /// thread. tcOff is true only when a single-shot trigger gets no reply, which also cancels
        /// a pending TC calculation.
        /// </summary>
        private void AcquisitionOff(bool tcOff)
        {
            loop.operatingMode = VALBEZALoop.OperatingMode.Disconnected;
            acquiring = false;
            singleShot = false;
            run = false;
            if (tcOff)
            {
                _tcStarted = false;
            }

            BeginInvokeSafe((MethodInvoker)delegate()
            {
                AcquisitionStatusVisible(false);
                EnableScopeChannels(true);
                // Both switches are turned off so the UI no longer shows an acquisition as
                // running.
                RunStopSwitch.Value = TC_Acquire.Value = false;
            });
        }
    }
}
