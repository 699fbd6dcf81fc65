/*
 * Defines an abstract base for PSI control elements on top of ControlHardware, adding status,
 * error, upload and acquisition events for subclasses to raise. Each event has a protected On…
 * method that invokes it only when it has subscribers. The two upload-failure raisers also reset
 * upload state by raising other events first. Subclasses must implement IsActive, and they inherit
 * a Name property and a setValue that accepts any input.
 */
using System;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using System.Runtime.InteropServices;

namespace PrivoVan.PSI
{
	/// <summary>
	/// PSI Control Element: Abstract class
	/// </summary>
	public abstract class PSIElement : ControlHardware
	{
		#region Events
		/// <summary>
		/// Backing field for Name; it is protected, so subclasses can also set it directly.
		/// </summary>
		protected string _Name;

		/// <summary>
		/// The handler receives the loop message plus a time string, both passed through unchanged
		/// by OnDeviceError.
		/// </summary>
		public event Action<VALBEZALoopInMessage, string> DeviceError;
		protected void OnDeviceError(VALBEZALoopInMessage mess, String time)
		{
			if (DeviceError != null)
				DeviceError(mess, time);
		}
		public event Action<string> ImportantDeviceError;
		protected void OnImportantDeviceError(String error)
		{
			if (ImportantDeviceError != null)
				ImportantDeviceError(error);
		}
		public event Action<bool> MessagePendingToggled;
		protected void OnMessagePendingToggled(bool status)
		{
			if (MessagePendingToggled != null)
				MessagePendingToggled(status);
		}
		public event Action<bool> ConnectedToggled;
		protected void OnConnectedToggled(bool status)
		{
			if (ConnectedToggled != null)
				ConnectedToggled(status);
		}
		public event Action<bool> ProgramUploadActiveToggled;
		protected void OnProgramUploadActiveToggled(bool status)
		{
			if (ProgramUploadActiveToggled != null)
				ProgramUploadActiveToggled(status);
		}
		public event Action<bool> TimeoutErrorEvent;
		protected void OnTimeoutErrorEvent(bool status)
		{
			if (TimeoutErrorEvent != null)
				TimeoutErrorEvent(status);
		}
		public event Action<bool> ChecksumErrorEvent;
		protected void OnChecksumErrorEvent(bool status)
		{
			if (ChecksumErrorEvent != null)
				ChecksumErrorEvent(status);
		}
		[ComVisible(false)]
		public delegate void UploadProgressDelegate(int percent);
		public event UploadProgressDelegate ProgramUploadProgressChanged;
		/// <summary>
		/// The percent is forwarded as given; OnProgramUploadError uses this with 0 to reset
		/// progress.
		/// </summary>
		protected void OnProgramUploadProgressChanged(int percent)
		{
			if (ProgramUploadProgressChanged != null)
				ProgramUploadProgressChanged(percent);
		}
		public event Action<String> HexFileParseError;
		/// <summary>
		/// Raises ProgramUploadActiveToggled(false) before the parse error, so subscribers see the
		/// upload end before they get the error text.
		/// </summary>
		protected void OnHexFileParseError(String error)
		{
			OnProgramUploadActiveToggled(false);
			if (HexFileParseError != null)
				HexFileParseError(error);
		}
		public event Action<String> ProgramUploadError;
		/// <summary>
		/// Virtual so subclasses can extend it; the base version sends three notifications in
		/// order: upload active false, progress 0, then the error text.
		/// </summary>
		protected virtual void OnProgramUploadError(String error)
		{
			OnProgramUploadActiveToggled(false);
			OnProgramUploadProgressChanged(0);
			if (ProgramUploadError != null)
				ProgramUploadError(error);
		}
		[ComVisible(false)]
		public delegate void MessageSuccessDelegate();
		public event MessageSuccessDelegate MessageSuccessEvent;
		protected void OnMessageSuccessEvent()
		{
			if (MessageSuccessEvent != null)
				MessageSuccessEvent();
		}
		[ComVisible(false)]
		public delegate void AcquisitionStatusChangeDelegate();
		public event AcquisitionStatusChangeDelegate AcquisitionStarted, AcquisitionStopped;
		protected void OnAcquisitionStarted()
		{
			if (AcquisitionStarted != null)
				AcquisitionStarted();
		}
		protected void OnAcquisitionStopped()
		{
			if (AcquisitionStopped != null)
				AcquisitionStopped();
		}
		[ComVisible(false)]
		public delegate void ConfigurationSystemDelegate(VALBEZABoard.PSI_CONFIGURE configuration);

		[ComVisible(false)]
		public delegate void StartStopEvent();
		public event StartStopEvent Start, Stop;
		#endregion
        #region Constructor
		/// <summary>
		/// With no arguments, a channel count of 0 is passed to ControlHardware.
		/// </summary>
		public PSIElement()
            : base(0) { }
		public PSIElement(int channels)
            : base(channels) { }
		#endregion
        #region Event Delegates
        [ComVisible(false)]
        public delegate void DataIn(VALBEZABoard.ErrorCodes errorCode, Single data);
        [ComVisible(false)]
        public delegate void MessageIn(VALBEZABoard.ErrorCodes errorCode, Byte[] message);
        [ComVisible(false)]
        public delegate void CommandReceived(VALBEZABoard.ErrorCodes errorCode);
        [ComVisible(false)]
        public delegate void MessageReturn(VALBEZALoopInMessage message);
        #endregion
        #region IHardwareControl Members
        /// <summary>
        /// Ignores both wire and data and returns true for every call.
        /// </summary>
        public override bool setValue(int wire, DataType data)
        {
            return true;
        }
        #endregion
        #region Properties
        public String Name
        {
            get { return this._Name; }
            set { this._Name = value; }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Each subclass decides what counts as active.
        /// </summary>
        public abstract bool IsActive();
        #endregion
    }
}
