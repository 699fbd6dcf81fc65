/*
 * Keeps one scope channel's settings in public fields and moves them between those fields and the
 * window. ModifyParameters writes the fields into the controls. AssignButton_Click reads the
 * controls back, hides the window and raises ParametersChanged with the channel's index. SetBoards
 * must precede InitializeBoards, and both must precede ModifyParameters, for the stored board to
 * be found in the list. Output samples set directly take precedence over the chosen waveform until
 * the next assign.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PrivoVan.PSI;
using PrivoVan.PSI.Boards;
using PrivoVan.PSI.Loops;
using PrivoVan.UI.WindowsForms;

namespace PrivoVan
{
    /// <summary>
    /// Setup window of one A500 scope channel: which board on the loop, which of its channels
    /// (and how many from there), and whether it is read as an input, driven as an output with a
    /// waveform, or used as the digital clock or trigger. Assign reports the choice through
    /// ParametersChanged; the A500 window sends it to the controller. The channel also holds the
    /// samples read back for it. Closing only hides the window.
    /// </summary>
    public class ScopeChannel : valbezaForm
    {
        /// <summary>
        /// The values follow the order of TypeCombo's items, and casts between the enum and
        /// SelectedIndex in both directions depend on that order.
        /// </summary>
        public enum ChannelType
        {
            Unassigned,
            Input,
            Output,
            Clock,
            Trigger
        }

        public delegate void ParametersChangedDelegate(int index);
        public event ParametersChangedDelegate ParametersChanged;

        /// <summary>Slot of this channel in the A500 scope (0 to 9).</summary>
        public int index;
        /// <summary>
        /// True only when Assign found a type other than Unassigned, a board and, for an output, a
        /// waveform; it is cleared when an output's waveform is removed.
        /// </summary>
        public bool assigned;
        public ChannelType type = ChannelType.Unassigned;
        /// <summary>Index of the type chosen in the window's type list.</summary>
        public byte channelType;
        /// <summary>Board type name, e.g. "F3200".</summary>
        public string device;
        /// <summary>
        /// 0 for boards not on a VALBEZALoop9Bit. Together with device and address, it picks the
        /// board again in ModifyParameters.
        /// </summary>
        public int loopNumber;
        public int address;
        /// <summary>First board channel, from 0.</summary>
        public int channel;
        /// <summary>Board channels sampled from channel on; their samples come back interleaved.</summary>
        public byte channelCount;

        /// <summary>
        /// Empty until SetBoards is called, so InitializeBoards lists nothing before then.
        /// </summary>
        private VALBEZABoard[] _boards = new VALBEZABoard[0];
        private List<OutputWaveform> _waveforms = new List<OutputWaveform>();
        /// <summary>
        /// Cleared when it leaves the waveform list; _outputData overrides it until the next
        /// assign.
        /// </summary>
        private OutputWaveform _outputWaveform;
        /// <summary>
        /// Null until InitializeScopeData or SetInputData is called.
        /// </summary>
        private float[] _inputData;
        private float[] _outputData;

        public ScopeChannel()
        {
            InitializeComponent();
        }

        public string typeString
        {
            get { return type.ToString(); }
        }

        public void SetBoards(VALBEZABoard[] boards)
        {
            _boards = boards;
        }

        public void InitializeBoards()
        {
            BoardCombo.Items.Clear();
            foreach (VALBEZABoard board in _boards)
            {
                // Each item shows the type, loop and address, e.g. "F3200 (2:5)", and carries the
                // board for AssignButton_Click.
                BoardCombo.Items.Add(new ComboObject(DeviceName(board) + " (" + LoopNumberOf(board) + ":" + board.Address + ")", board));
            }
        }

        /// <summary>
        /// The waveforms offered for an output; the chosen one stays chosen while its name is listed,
        /// and an output whose waveform is deleted is unassigned.
        /// </summary>
        public void UpdateAvailableWaveforms(List<OutputWaveform> waveforms)
        {
            // The list is copied, so later changes to the caller's list do not change the choices
            // here.
            _waveforms = new List<OutputWaveform>(waveforms);
            if (_outputWaveform != null && !_waveforms.Contains(_outputWaveform))
            {
                _outputWaveform = null;
                // Only an output loses its assignment; other types just lose the stored waveform.
                if (type == ChannelType.Output)
                {
                    UnassignWaveform();
                    TriggerUpdate();
                }
            }
            // The window is refreshed through BeginInvokeSafe rather than directly, so this method
            // can be called off the GUI thread.
            BeginInvokeSafe(ModifyParameters);
        }

        public void ShowScopeChannel()
        {
            // The controls are refilled from the fields before showing, so edits left behind by
            // Close are dropped.
            ModifyParameters();
            Show();
            BringToFront();
        }

        /// <summary>
        /// Shows the channel's settings in the window.
        /// </summary>
        public void ModifyParameters()
        {
            // An unassigned channel shows Unassigned even if type still holds an earlier choice.
            TypeCombo.SelectedIndex = assigned ? (int)type : (int)ChannelType.Unassigned;
            // No board is selected unless one matches the type name, loop and address, so a board
            // that is no longer listed leaves the box empty.
            BoardCombo.SelectedIndex = -1;
            for (int i = 0; i < BoardCombo.Items.Count; i++)
            {
                VALBEZABoard board = (VALBEZABoard)((ComboObject)BoardCombo.Items[i]).Value;
                if (DeviceName(board) == device && LoopNumberOf(board) == loopNumber && board.Address == address)
                {
                    BoardCombo.SelectedIndex = i;
                }
            }
            // Fields count channels from 0 and the box counts from 1; e.g. channel 3 shows as 4,
            // capped at the box's maximum.
            ChannelEdit.Value = Math.Min(channel + 1, (int)ChannelEdit.Maximum);
            // A channelCount of 0, as before any assign, shows as 1, the box's minimum.
            ChannelCountEdit.Value = Math.Max(1, (int)channelCount);
            WaveformCombo.Items.Clear();
            foreach (OutputWaveform w in _waveforms)
            {
                WaveformCombo.Items.Add(w.Name);
            }
            // The chosen waveform is found in the current list; -1 clears the selection.
            WaveformCombo.SelectedIndex = _outputWaveform != null ? _waveforms.IndexOf(_outputWaveform) : -1;
            WaveformCombo.Enabled = TypeCombo.SelectedIndex == (int)ChannelType.Output;
        }

        /// <summary>
        /// Tells the A500 window that the channel changed (for instance after an unassign).
        /// </summary>
        public void TriggerUpdate()
        {
            BeginInvokeSafe(ModifyParameters);
            if (ParametersChanged != null)
            {
                ParametersChanged(index);
            }
        }

        public void UnassignWaveform()
        {
            assigned = false;
        }

        public void ClearWaveform()
        {
            _outputWaveform = null;
        }

        public OutputWaveform GetOutputWaveform()
        {
            return _outputWaveform;
        }

        /// <summary>
        /// Samples set with SetOutputData, else those of the chosen waveform.
        /// </summary>
        public float[] GetOutputWaveformData()
        {
            if (_outputData != null)
            {
                return _outputData;
            }
            return _outputWaveform != null ? _outputWaveform.GetWaveformData() : null;
        }

        public void SetOutputData(float[] data)
        {
            _outputData = data;
        }

        public float[] GetInputWaveformData()
        {
            return _inputData;
        }

        public void SetInputData(float[] data)
        {
            _inputData = data;
        }

        /// <summary>
        /// Makes room for count samples to be read back.
        /// </summary>
        public void InitializeScopeData(int count)
        {
            _inputData = new float[count];
        }

        /// <summary>
        /// Stores samples read back from start on; those past the room made are left out.
        /// </summary>
        public void SetInputWaveformSegment(int start, float[] data)
        {
            // InitializeScopeData must run first. With room for 100 samples, start 90 and 20 new
            // samples, only 10 are copied; a start past the end gives a negative count, which
            // Array.Copy rejects with an exception.
            Array.Copy(data, 0, _inputData, start, Math.Min(data.Length, _inputData.Length - start));
        }

        /// <summary>
        /// The scope samples are signed 16-bit counts, so every channel's full scale is 32768.
        /// </summary>
        public double GetFullScale(byte channel)
        {
            return 32768.0;
        }

        private static string DeviceName(VALBEZABoard board)
        {
            // The DEVICE_TYPE_ name of the board's type, without the prefix.
            foreach (string name in Enum.GetNames(typeof(VALBEZABoard.PSIDeviceTypes)))
            {
                // Parse turns each name back into its value for the comparison; when several names
                // share a value, the first DEVICE_TYPE_ name in GetNames order wins.
                if (name.StartsWith("DEVICE_TYPE_") && (VALBEZABoard.PSIDeviceTypes)Enum.Parse(typeof(VALBEZABoard.PSIDeviceTypes), name) == board.DeviceType)
                {
                    return name.Substring("DEVICE_TYPE_".Length);
                }
            }
            // A type with no DEVICE_TYPE_ name falls back to the enum's own text.
            return board.DeviceType.ToString();
        }

        private static int LoopNumberOf(VALBEZABoard board)
        {
            // Boards on any other kind of loop count as loop 0.
            return board.Loop is VALBEZALoop9Bit ? ((VALBEZALoop9Bit)board.Loop).LoopNumber : 0;
        }

        private void TypeCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            WaveformCombo.Enabled = TypeCombo.SelectedIndex == (int)ChannelType.Output;
        }

        private void AssignButton_Click(object sender, EventArgs e)
        {
            // This cast relies on TypeCombo listing the types in ChannelType order.
            type = (ChannelType)TypeCombo.SelectedIndex;
            channelType = (byte)TypeCombo.SelectedIndex;
            ComboObject selected = BoardCombo.SelectedItem as ComboObject;
            // With no board chosen, device, loop and address keep their previous values and
            // assigned turns false below.
            if (selected != null)
            {
                VALBEZABoard board = (VALBEZABoard)selected.Value;
                device = DeviceName(board);
                loopNumber = LoopNumberOf(board);
                address = board.Address;
            }
            // The box counts from 1, so a shown 4 stores channel 3.
            channel = (int)ChannelEdit.Value - 1;
            channelCount = (byte)ChannelCountEdit.Value;
            // A chosen waveform is stored even when the type is not Output.
            _outputWaveform = WaveformCombo.SelectedIndex >= 0 ? _waveforms[WaveformCombo.SelectedIndex] : null;
            // Samples set earlier with SetOutputData are dropped, so the newly chosen waveform
            // supplies the output data.
            _outputData = null;
            // A channel needs a board, and an output its waveform.
            assigned = type != ChannelType.Unassigned && selected != null && (type != ChannelType.Output || _outputWaveform != null);
            Hide();
            // The event is raised even when assigned ends up false.
            if (ParametersChanged != null)
            {
                ParametersChanged(index);
            }
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // Discards any edits; the fields change only on Assign.
            Hide();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The A500 window keeps each channel window and shows it again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        #region Windows Form Designer generated code

        private Label BoardLabel;
        private ComboBox BoardCombo;
        private Label TypeLabel;
        private ComboBox TypeCombo;
        private Label ChannelLabel;
        private NumericUpDown ChannelEdit;
        private Label ChannelCountLabel;
        private NumericUpDown ChannelCountEdit;
        private Label WaveformLabel;
        private ComboBox WaveformCombo;
        private Button AssignButton;
        private Button CloseButton;

        /// <summary>
        /// TypeCombo's items are listed in ChannelType order. Both numeric boxes run from 1 to 255,
        /// which keeps channel within 0 to 254 and channelCount within a byte.
        /// </summary>
        private void InitializeComponent()
        {
            this.BoardLabel = new Label();
            this.BoardCombo = new ComboBox();
            this.TypeLabel = new Label();
            this.TypeCombo = new ComboBox();
            this.ChannelLabel = new Label();
            this.ChannelEdit = new NumericUpDown();
            this.ChannelCountLabel = new Label();
            this.ChannelCountEdit = new NumericUpDown();
            this.WaveformLabel = new Label();
            this.WaveformCombo = new ComboBox();
            this.AssignButton = new Button();
            this.CloseButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelCountEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // BoardLabel
            // 
            this.BoardLabel.Location = new System.Drawing.Point(12, 15);
            this.BoardLabel.Name = "BoardLabel";
            this.BoardLabel.Size = new System.Drawing.Size(80, 20);
            this.BoardLabel.Text = "Board";
            // 
            // BoardCombo
            // 
            this.BoardCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.BoardCombo.Location = new System.Drawing.Point(100, 12);
            this.BoardCombo.Name = "BoardCombo";
            this.BoardCombo.Size = new System.Drawing.Size(180, 21);
            this.BoardCombo.TabIndex = 0;
            // 
            // TypeLabel
            // 
            this.TypeLabel.Location = new System.Drawing.Point(12, 42);
            this.TypeLabel.Name = "TypeLabel";
            this.TypeLabel.Size = new System.Drawing.Size(80, 20);
            this.TypeLabel.Text = "Type";
            // 
            // TypeCombo
            // 
            this.TypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.TypeCombo.Items.AddRange(new object[] { "Unassigned", "Input", "Output", "Clock", "Trigger" });
            this.TypeCombo.Location = new System.Drawing.Point(100, 39);
            this.TypeCombo.Name = "TypeCombo";
            this.TypeCombo.Size = new System.Drawing.Size(180, 21);
            this.TypeCombo.TabIndex = 1;
            this.TypeCombo.SelectedIndexChanged += new EventHandler(this.TypeCombo_SelectedIndexChanged);
            // 
            // ChannelLabel
            // 
            this.ChannelLabel.Location = new System.Drawing.Point(12, 69);
            this.ChannelLabel.Name = "ChannelLabel";
            this.ChannelLabel.Size = new System.Drawing.Size(80, 20);
            this.ChannelLabel.Text = "Channel";
            // 
            // ChannelEdit
            // 
            this.ChannelEdit.Location = new System.Drawing.Point(100, 66);
            this.ChannelEdit.Maximum = 255;
            this.ChannelEdit.Minimum = 1;
            this.ChannelEdit.Name = "ChannelEdit";
            this.ChannelEdit.Size = new System.Drawing.Size(60, 20);
            this.ChannelEdit.TabIndex = 2;
            this.ChannelEdit.Value = 1;
            // 
            // ChannelCountLabel
            // 
            this.ChannelCountLabel.Location = new System.Drawing.Point(12, 96);
            this.ChannelCountLabel.Name = "ChannelCountLabel";
            this.ChannelCountLabel.Size = new System.Drawing.Size(80, 20);
            this.ChannelCountLabel.Text = "Channels";
            // 
            // ChannelCountEdit
            // 
            this.ChannelCountEdit.Location = new System.Drawing.Point(100, 93);
            this.ChannelCountEdit.Maximum = 255;
            this.ChannelCountEdit.Minimum = 1;
            this.ChannelCountEdit.Name = "ChannelCountEdit";
            this.ChannelCountEdit.Size = new System.Drawing.Size(60, 20);
            this.ChannelCountEdit.TabIndex = 3;
            this.ChannelCountEdit.Value = 1;
            // 
            // WaveformLabel
            // 
            this.WaveformLabel.Location = new System.Drawing.Point(12, 123);
            this.WaveformLabel.Name = "WaveformLabel";
            this.WaveformLabel.Size = new System.Drawing.Size(80, 20);
            this.WaveformLabel.Text = "Waveform";
            // 
            // WaveformCombo
            // 
            this.WaveformCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.WaveformCombo.Location = new System.Drawing.Point(100, 120);
            this.WaveformCombo.Name = "WaveformCombo";
            this.WaveformCombo.Size = new System.Drawing.Size(180, 21);
            this.WaveformCombo.TabIndex = 4;
            // 
            // AssignButton
            // 
            this.AssignButton.Location = new System.Drawing.Point(124, 154);
            this.AssignButton.Name = "AssignButton";
            this.AssignButton.Size = new System.Drawing.Size(75, 23);
            this.AssignButton.TabIndex = 5;
            this.AssignButton.Text = "Assign";
            this.AssignButton.Click += new EventHandler(this.AssignButton_Click);
            // 
            // CloseButton
            // 
            this.CloseButton.Location = new System.Drawing.Point(205, 154);
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size(75, 23);
            this.CloseButton.TabIndex = 6;
            this.CloseButton.Text = "Close";
            this.CloseButton.Click += new EventHandler(this.CloseButton_Click);
            // 
            // ScopeChannel
            // 
            this.AcceptButton = this.AssignButton;
            this.ClientSize = new System.Drawing.Size(292, 189);
            this.Controls.Add(this.BoardLabel);
            this.Controls.Add(this.BoardCombo);
            this.Controls.Add(this.TypeLabel);
            this.Controls.Add(this.TypeCombo);
            this.Controls.Add(this.ChannelLabel);
            this.Controls.Add(this.ChannelEdit);
            this.Controls.Add(this.ChannelCountLabel);
            this.Controls.Add(this.ChannelCountEdit);
            this.Controls.Add(this.WaveformLabel);
            this.Controls.Add(this.WaveformCombo);
            this.Controls.Add(this.AssignButton);
            this.Controls.Add(this.CloseButton);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "ScopeChannel";
            this.Text = "Scope Channel";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelCountEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
