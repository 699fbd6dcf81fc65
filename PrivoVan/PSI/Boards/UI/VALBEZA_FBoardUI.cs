/*
 * Adds the F board's five incoming messages to the generic board panel. HookUpEvents subscribes a
 * handler to each of them on the board given to the constructor, UnhookEvents removes the same
 * handlers, and each then defers to the base class. Three handlers answer a reply by asking the
 * board for fresh configuration, output or calibration data. The readback handler is left empty
 * and virtual so a subclass can override it.
 */
using PrivoVan.PSI;
using System.Windows.Forms;

namespace PrivoVan.PSI.Boards.UI
{
    /// <summary>A panel for UI for a VALBEZA F Board.</summary>
    public class VALBEZA_FBoardUI : VALBEZABoardUI
    {
        #region Member variables and Constructors

        /// <summary>Stores a reference called "board" to the VALBEZA_FBoard in this VALBEZA_FBoardUI</summary>
        private VALBEZA_FBoard board;

        /// <summary>Initializes a new instance of the VALBEZA_FBoardUI class.</summary>
        public VALBEZA_FBoardUI()
        {
            // Only builds the controls. board stays null on this path, so HookUpEvents and
            // UnhookEvents, which dereference board, need an instance made with the other
            // constructor.
            InitializeComponent();
        }

        /// <summary>Initializes a new instance of the VALBEZA_FBoardUI class.</summary>

        public VALBEZA_FBoardUI(VALBEZA_FBoard fboard)
            : base(fboard)
        {
            // board is assigned last, after the base constructor and InitializeComponent have run,
            // so board is null while those run.
            InitializeComponent();
            this.board = fboard;
        }
        #endregion

        #region Event Hookups
        /// <summary>Hooks up the events for this board control.</summary>
        protected override void HookUpEvents()
        {
            // Each of the five subscriptions below needs a matching removal in UnhookEvents. The
            // base class hooks up its own events only after these are in place.
            board.DeviceIOIn += new VALBEZA_FBoard.DeviceIOInDelegate(ChannelReadback);
            board.SetExternalBiasMaxIn += new PSIElement.CommandReceived(FBoard_SetExternalBiasMaxIn);
            board.SetExternalBiasIn += new PSIElement.CommandReceived(FBoard_SetExternalBiasIn);
            board.SetPeriodIn += new PSIElement.CommandReceived(FBoard_SetPeriodIn);
            board.CalibrationRcl += new PSIElement.CommandReceived(FBoard_CalibrationRcl);

            base.HookUpEvents();
        }

        /// <summary>Unhooks all the events for the underlying board object.</summary>

        protected override void UnhookEvents()
        {
            // Removing a new delegate instance still detaches the earlier subscription, because
            // delegate removal matches on target and method, not on the delegate object.
            board.DeviceIOIn -= new VALBEZA_FBoard.DeviceIOInDelegate(ChannelReadback);
            board.SetExternalBiasMaxIn -= new PSIElement.CommandReceived(FBoard_SetExternalBiasMaxIn);
            board.SetExternalBiasIn -= new PSIElement.CommandReceived(FBoard_SetExternalBiasIn);
            board.SetPeriodIn -= new PSIElement.CommandReceived(FBoard_SetPeriodIn);
            board.CalibrationRcl -= new PSIElement.CommandReceived(FBoard_CalibrationRcl);

            base.UnhookEvents();
        }

        /// <summary>Callback for when we receive a DeviceOut message from the VALBEZA_FBoard.</summary>
        /// <param name="data">The data sent in the DeviceOut PSI message.</param>
        protected virtual void ChannelReadback(VALBEZA_FBoard.DeviceDataOut data)
        {
        }

        /// <summary>Callback for when we receive a SetExternalBiasMax message from the VALBEZA_FBoard.</summary>
        /// <param name="errorCode">The errorCode of the SetExternalBiasMax message.</param>
        protected virtual void FBoard_SetExternalBiasMaxIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Asks for the full configuration after every SetExternalBiasMax reply, whatever
            // errorCode holds.
            board.GetConfiguration();
        }

        /// <summary>Callback for when we receive a SetExternalBias message from the VALBEZA_FBoard.</summary>
        /// <param name="errorCode">The errorCode of the SetExternalBias message.</param>
        protected virtual void FBoard_SetExternalBiasIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // On NoError nothing is requested. Any other code triggers GetOutput so the board's
            // current output is read back.
            if (errorCode != VALBEZABoard.ErrorCodes.NoError) board.GetOutput();
        }

        /// <summary>Callback for when we receive a SetPeriod message from the VALBEZA_FBoard.</summary>
        /// <param name="errorCode">The errorCode of the SetPeriod message.</param>
        protected virtual void FBoard_SetPeriodIn(VALBEZABoard.ErrorCodes errorCode)
        {
            // Same rule as the bias reply: GetOutput is called only when errorCode is not NoError.
            if (errorCode != VALBEZABoard.ErrorCodes.NoError) board.GetOutput();
        }

        /// <summary>Callback for when we receive a CalibrationRcl message from the VALBEZA_FBoard.</summary>
        /// <param name="errorCode">The errorCode of the CalibrationRcl message.</param>
        protected virtual void FBoard_CalibrationRcl(VALBEZABoard.ErrorCodes errorCode)
        {
            // Calls GetCalibration with argument 0 after every CalibrationRcl reply, regardless of
            // errorCode.
            board.GetCalibration(0);
        }

        #endregion

        /// <summary>Disposes the VALBEZA_FBoardUI.</summary>
        /// <param name="disposing">True to dispose of unmanaged resources, false otherwise. </param>
        protected override void Dispose(bool disposing)
        {
            // Clean up any resources being used.
            if (disposing && (components != null))
            {
                // InitializeComponent never assigns components, so this branch runs only if
                // something else fills that container.
                components.Dispose();
            }
            // Runs even when disposing is false, so the base class can always release its own
            // resources.
            base.Dispose(disposing);
        }

        #region UI Editor Generated Code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.PagesTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).BeginInit();
            this.SuspendLayout();
            // 
            // PagesTabControl
            // 
            this.PagesTabControl.SelectedIndex = 0;
            this.PagesTabControl.SelectedTab = this.MainTabPage;
            // 
            // FactoryTab
            // 
            this.FactoryTab.Size = new System.Drawing.Size(684, 466);
            // 
            // TestTab
            // 
            this.TestTab.Size = new System.Drawing.Size(684, 466);
            // 
            // VALBEZA_FBoardUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(692, 471);
            this.Name = "VALBEZA_FBoardUI";
            this.PagesTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EchoErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutErrorCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MessagesSentCounter)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SafeOnTimeoutLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TerminalLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChecksumASCIILED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeoutSecInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AutoRecoverLED)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led7)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led8)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led9)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led10)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led11)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led12)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led13)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led14)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led15)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led16)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led24)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led23)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led22)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led21)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led20)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led19)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led18)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.led17)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
