/*
 * Shows a B10 board's live IO as read-only indicators, and binds the B10 tester on the Test page
 * only in tester mode. Board events are queued onto the form with BeginInvokeSafe. A GetValue
 * request sent when the threads start fetches the model that appears in the window's label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.Loops;
using PrivoVan.PSI.UI.WindowsForms.PSI.Boards;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// The B10 window: the board's digital inputs, encoders and counters as its IO data reports
	/// them, and the B10 tester on the Test page.
	/// </summary>
	public class VALBEZA_B10BoardUI : VALBEZABoardUI
	{
		private VALBEZA_B10Board B10;
		private Led[] DigIns;
		private NumericEdit EncoderA;
		private NumericEdit EncoderB;
		private NumericEdit[] Counters;
		private NumericEdit TriggerCount;
		private VALBEZA_B10BoardTester valbeZa_B10BoardTester1;

		public VALBEZA_B10BoardUI(VALBEZA_B10Board B10) : base(B10)
		{
			this.B10 = B10;
			// The tester control is created here, so this call must come before SetB10 below,
			// which would otherwise run on a null field.
			InitializeComponent();
			// The tester panel is bound to the board only in tester mode.
			if (PSIApp.TesterMode)
			{
				valbeZa_B10BoardTester1.SetB10(B10);
				valbeZa_B10BoardTester1.Enabled = true;
			}
		}

		protected override void HookUpEvents()
		{
			// UnhookEvents removes these with new delegates for the same methods, which match the
			// ones added here.
			B10.DeviceIOIn += new VALBEZA_B10Board.DeviceIOInDelegate(B10_DeviceIOIn);
			B10.DeviceValueIn += new VALBEZA_B10Board.GetValueDelegate(B10_DeviceValueIn);
			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			B10.DeviceIOIn -= new VALBEZA_B10Board.DeviceIOInDelegate(B10_DeviceIOIn);
			B10.DeviceValueIn -= new VALBEZA_B10Board.GetValueDelegate(B10_DeviceValueIn);
			base.UnhookEvents();
		}

		public override void InitializeThreads()
		{
			base.InitializeThreads();
			// The model decides which of its lines the tester checks.
			B10.GetValue(PSIMessageConcurrency.BackgroundMessage, PSIMessagePriority.HIGH);
		}

		private void B10_DeviceValueIn(VALBEZA_B10Board.DeviceValue value)
		{
			// Controls are not set directly but through BeginInvokeSafe.
			BeginInvokeSafe(delegate()
			{
				DeviceLabel.Text = "B10-" + value.model + " Board";
			});
		}

		private void B10_DeviceIOIn(VALBEZA_B10Board.DeviceDataOut io)
		{
			BeginInvokeSafe(delegate()
			{
				// The loops run over the UI arrays, so io.digIn needs at least DIGIN_COUNT entries
				// and io.counters at least four, or the queued delegate throws.
				for (int i = 0; i < DigIns.Length; i++)
					DigIns[i].Value = io.digIn[i];
				EncoderA.Value = io.encoderA;
				EncoderB.Value = io.encoderB;
				for (int i = 0; i < Counters.Length; i++)
					Counters[i].Value = io.counters[i];
				TriggerCount.Value = io.triggerCount;
			});
		}

		private void InitializeComponent()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.AutoSize = true;
			table.ColumnCount = 2;
			table.Location = new Point(8, 8);
			DigIns = new Led[VALBEZA_B10Board.DIGIN_COUNT];
			FlowLayoutPanel leds = new FlowLayoutPanel();
			leds.AutoSize = true;
			for (int i = 0; i < DigIns.Length; i++)
			{
				DigIns[i] = new Led();
				DigIns[i].LedStyle = LedStyle.Round3D;
				DigIns[i].Size = new Size(24, 24);
				leds.Controls.Add(DigIns[i]);
			}
			AddRow(table, "Digital Inputs 0-7", leds);
			EncoderA = AddRow(table, "Encoder A", Display());
			EncoderB = AddRow(table, "Encoder B", Display());
			Counters = new NumericEdit[4];
			for (int i = 0; i < Counters.Length; i++)
				Counters[i] = AddRow(table, "Counter " + (i + 1), Display());
			TriggerCount = AddRow(table, "Triggers", Display());
			MainTabPage.Controls.Add(table);

			valbeZa_B10BoardTester1 = new VALBEZA_B10BoardTester();
			valbeZa_B10BoardTester1.Dock = DockStyle.Fill;
			valbeZa_B10BoardTester1.Enabled = false;
			TestTab.Controls.Add(valbeZa_B10BoardTester1);
			DeviceLabel.Text = "B10 Board";
			ClientSize = new Size(800, 480);
		}

		private static NumericEdit Display()
		{
			NumericEdit edit = new NumericEdit();
			edit.FormatMode = NumericFormatMode.CreateSimpleDoubleMode(0);
			// Indicator mode makes the box display-only, and the format shows whole numbers.
			edit.InteractionMode = NumericEditInteractionModes.Indicator;
			edit.Size = new Size(100, 22);
			return edit;
		}

		/// <summary>
		/// The label and then the control fill one row of the two-column table. The control is
		/// returned so that a caller can store it in a field in one step.
		/// </summary>
		private static T AddRow<T>(TableLayoutPanel table, string label, T control) where T : Control
		{
			Label text = new Label();
			text.AutoSize = true;
			text.Text = label;
			table.Controls.Add(text);
			table.Controls.Add(control);
			return control;
		}
	}
}
