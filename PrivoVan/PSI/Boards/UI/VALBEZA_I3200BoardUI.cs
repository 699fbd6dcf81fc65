/*
 * Shows one read-only current display per channel plus a trigger count, refreshed from the board's
 * DeviceIOIn event on the UI thread through BeginInvokeSafe. In tester mode it also binds the
 * tester panel to the board. It then fills two combos with the system's M10 and B10 boards and
 * passes each selected board on to the tester. HookUpEvents and UnhookEvents must stay paired so
 * the readback handler is attached only once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NationalInstruments.UI;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.Boards.Test;
using PrivoVan.PSI.Loops;

namespace PrivoVan.PSI.Boards.UI
{
	/// <summary>
	/// The I3200 window: the 32 channel currents and the trigger count its IO data reports, and
	/// the I3200 tester on the Test page with the M10 and B10 it works with.
	/// </summary>
	public class VALBEZA_I3200BoardUI : VALBEZABoardUI
	{
		private VALBEZA_I3200Board I3200;
		private NumericEdit[] Currents;
		private NumericEdit TriggerCount;
		private ComboBox AvailableM10Combo;
		private ComboBox AvailableB10Combo;
		private VALBEZA_I3200BoardTester valbeZa_I3200BoardTester1;

		public VALBEZA_I3200BoardUI(VALBEZA_I3200Board I3200) : base(I3200)
		{
			this.I3200 = I3200;
			// Must run before SetI3200, because it creates the tester panel and the combos.
			InitializeComponent();
			// The tester panel is bound to the board only in tester mode.
			if (PSIApp.TesterMode)
				valbeZa_I3200BoardTester1.SetI3200(I3200);
		}

		protected override void HookUpEvents()
		{
			I3200.DeviceIOIn += new VALBEZA_IBoard.DeviceIOInDelegate(ChannelReadback);
			base.HookUpEvents();
		}

		protected override void UnhookEvents()
		{
			// Removal works with a new delegate instance because delegates compare equal on target
			// and method.
			I3200.DeviceIOIn -= new VALBEZA_IBoard.DeviceIOInDelegate(ChannelReadback);
			base.UnhookEvents();
		}

		public override void InitializeThreads()
		{
			base.InitializeThreads();
			// In tester mode the M10s and B10s of the system are offered to the tester, the first
			// of each handed over.
			if (PSIApp.TesterMode)
			{
				VALBEZABoard[] M10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_M10);
				VALBEZABoard[] B10s = PSIApp.SelectedSystem.GetAllBoards(VALBEZABoard.PSIDeviceTypes.DEVICE_TYPE_B10);
				// The boards are looked up on the calling thread, while the combos are filled on
				// the UI thread.
				BeginInvokeSafe(delegate()
				{
					FillBoards(AvailableM10Combo, M10s);
					FillBoards(AvailableB10Combo, B10s);
				});
			}
		}

		private static void FillBoards(ComboBox combo, VALBEZABoard[] boards)
		{
			combo.Items.Clear();
			if (boards != null && boards.Length > 0)
			{
				foreach (VALBEZABoard board in boards)
					combo.Items.Add(new ComboObject(board.Name + " on " + board.Loop.Name, board));
			}
			else
			{
				combo.Items.Add(new ComboObject("None Available", null));
			}
			// This raises SelectedIndexChanged, which hands the first board to the tester. The
			// "None Available" entry carries a null value, so the handler skips it.
			combo.SelectedIndex = 0;
		}

		private void ChannelReadback(IIDeviceDataOut io)
		{
			BeginInvokeSafe(delegate()
			{
				// The loop is bounded by both lengths, so a shorter or longer data array never
				// throws. For example, 20 values update the first 20 displays and leave the rest
				// unchanged.
				for (int i = 0; i < Currents.Length && i < io.data.Length; i++)
					Currents[i].Value = io.data[i];
				TriggerCount.Value = io.triggerCount;
			});
		}

		/// <summary>Hands the M10 picked to the tester; "None Available" changes nothing.</summary>
		private void AvailableM10Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboObject item = AvailableM10Combo.SelectedItem as ComboObject;
			if (item != null && item.Value != null)
				valbeZa_I3200BoardTester1.SetM10((VALBEZA_M10Board)item.Value);
		}

		private void AvailableB10Combo_SelectedIndexChanged(object sender, EventArgs e)
		{
			ComboObject item = AvailableB10Combo.SelectedItem as ComboObject;
			if (item != null && item.Value != null)
				valbeZa_I3200BoardTester1.SetB10((VALBEZA_B10Board)item.Value);
		}

		private void InitializeComponent()
		{
			TableLayoutPanel table = new TableLayoutPanel();
			table.AutoSize = true;
			table.ColumnCount = 8;
			table.Location = new Point(8, 8);
			Currents = new NumericEdit[VALBEZA_I3200Board.CHANNEL_COUNT];
			for (int i = 0; i < Currents.Length; i++)
			{
				Label label = new Label();
				label.AutoSize = true;
				label.Text = "Ch " + (i + 1) + " (A)";
				Currents[i] = Display(NumericFormatMode.CreateScientificMode(3));
				table.Controls.Add(label);
				table.Controls.Add(Currents[i]);
			}
			Label triggers = new Label();
			triggers.AutoSize = true;
			triggers.Text = "Triggers";
			TriggerCount = Display(NumericFormatMode.CreateSimpleDoubleMode(0));
			table.Controls.Add(triggers);
			table.Controls.Add(TriggerCount);
			MainTabPage.Controls.Add(table);

			FlowLayoutPanel boards = new FlowLayoutPanel();
			boards.Dock = DockStyle.Top;
			boards.Height = 30;
			AvailableM10Combo = BoardCombo(boards, "Available M10s", AvailableM10Combo_SelectedIndexChanged);
			AvailableB10Combo = BoardCombo(boards, "Available B10s", AvailableB10Combo_SelectedIndexChanged);
			valbeZa_I3200BoardTester1 = new VALBEZA_I3200BoardTester();
			valbeZa_I3200BoardTester1.Dock = DockStyle.Fill;
			TestTab.Controls.Add(valbeZa_I3200BoardTester1);
			TestTab.Controls.Add(boards);
			DeviceLabel.Text = "I3200 Board";
			ClientSize = new Size(820, 520);
		}

		private static NumericEdit Display(NumericFormatMode format)
		{
			NumericEdit edit = new NumericEdit();
			edit.FormatMode = format;
			edit.InteractionMode = NumericEditInteractionModes.Indicator;
			edit.Size = new Size(90, 22);
			return edit;
		}

		private static ComboBox BoardCombo(FlowLayoutPanel panel, string text, EventHandler changed)
		{
			Label label = new Label();
			label.AutoSize = true;
			label.Text = text;
			ComboBox combo = new ComboBox();
			// DropDownList lets the user pick only listed boards. The handler is attached here,
			// before FillBoards sets the first selection.
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.Width = 200;
			combo.SelectedIndexChanged += changed;
			panel.Controls.Add(label);
			panel.Controls.Add(combo);
			return combo;
		}
	}
}
