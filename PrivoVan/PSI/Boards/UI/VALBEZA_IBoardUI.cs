/*
 * Windows Forms control for a VALBEZA_I board: it keeps the board it was built with and subscribes
 * ChannelReadback to the board's DeviceIOIn event when events are hooked up, then removes it on
 * unhook. It also holds an electrometer mode, Current by default.
 */
using System.Drawing.Design;
using System.Windows.Forms;
using PrivoVan;




namespace PrivoVan.PSI.Boards.UI{
	[System.Runtime.InteropServices.ComVisible(false)]
	public partial class  VALBEZA_IBoardUI : VALBEZABoardUI{
  
        /// <summary>
        /// Set only by the board-taking constructor; HookUpEvents and UnhookEvents dereference it,
        /// so they need that constructor.
        /// </summary>
        private VALBEZA_IBoard board;

        #region Mode
        private ElectrometerMode _mode = ElectrometerMode.Current;
        public ElectrometerMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }
        #endregion


        public VALBEZA_IBoardUI()
        {
            // This call is required by the designer.
            InitializeComponent();
        }

        public VALBEZA_IBoardUI(VALBEZA_IBoard board)
            : base(board)
        {
            // This call is required by the designer.
            InitializeComponent();
            this.board = board;
        }

        protected override void HookUpEvents()
        {
            board.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(ChannelReadback);
            base.HookUpEvents();
        }


        protected override void UnhookEvents()
        {
            // A fresh delegate still removes the earlier one, since delegates compare equal by
            // target and method.
            board.DeviceIOIn -= new VALBEZA_IBoard.DeviceIOInDelegate(ChannelReadback);
            base.UnhookEvents();
        }

        /// <summary>
        /// Empty here; a subclass overrides it to act on each readback.
        /// </summary>
        protected virtual void ChannelReadback(IIDeviceDataOut data)
        {

        }


	}



}
