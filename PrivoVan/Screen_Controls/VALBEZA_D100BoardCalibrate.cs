/*
 * Dialog that edits the D100 board's energy calibration points in place. The constructor calls
 * CalibratePush before any edit, and OnFormClosed calls CalibratePop unless the dialog closed with
 * OK. Add and Delete therefore change the board's calibration at once, and only a non-OK close
 * undoes them. After each change, ShowCalibration reads the board's calibration again to refill
 * the point list, the coefficient label and the Delete button state.
 */
using System;
using System.Windows.Forms;
using NationalInstruments.UI.WindowsForms;
using PrivoVan.PSI.Boards;

namespace PrivoVan.Screen_Controls
{
    /// <summary>
    /// Energy calibration of the D100 spectrum: each point pairs a histogram channel (the fitted
    /// peak centre) with its known energy; the board fits energy = offset + linear·channel +
    /// quadratic·channel². OK keeps the points, Cancel restores the calibration held on opening.
    /// </summary>
    public class VALBEZA_D100BoardCalibrate : Form
    {
        private valbezaScatterGraph _graph;
        private VALBEZA_D100Board _D100;

        public VALBEZA_D100BoardCalibrate(valbezaScatterGraph graph, float peakCenter)
        {
            InitializeComponent();
            _graph = graph;
            _D100 = graph._D100;
            // Must come before any Add or Delete so that CalibratePop on close returns to the
            // state the dialog opened with.
            _D100.CalibratePush();
            // The channel field starts at the peak centre passed in by the caller; the user types
            // only the matching energy.
            ChannelEdit.Value = peakCenter;
            ShowCalibration();
        }

        private void ShowCalibration()
        {
            VALBEZA_D100Board.DeviceCalibration calibration = _D100.calibration;
            PointsList.Items.Clear();
            for (int n = 0; n < calibration.count; n++)
            {
                // Items are added in calibration order, so a ListBox index is also the point index
                // that DeleteButton_Click passes to CalibrateDelete.
                PointsList.Items.Add(String.Format("{0:f2}  ->  {1:f3} keV", calibration.bin[n], calibration.energy[n]));
            }
            // Only valid == 1 shows coefficients; any other value shows the "No calibration" text.
            CoefficientsLabel.Text = (calibration.valid == 1)
                ? String.Format("E = {0:g5} + {1:g5}·ch + {2:g5}·ch²", calibration.offset, calibration.linear, calibration.quadratic)
                : "No calibration";
            // With no points the button is disabled, so the fallback index count - 1 below is
            // never -1 from a click.
            DeleteButton.Enabled = calibration.count > 0;
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            _D100.CalibrateAdd((float)ChannelEdit.Value, (float)EnergyEdit.Value);
            ShowCalibration();
        }

        private void DeleteButton_Click(object sender, EventArgs e)
        {
            // With nothing selected the last point goes.
            _D100.CalibrateDelete(PointsList.SelectedIndex >= 0 ? PointsList.SelectedIndex : _D100.calibration.count - 1);
            ShowCalibration();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Cancel, Esc (through CancelButton) and the title-bar close all leave DialogResult
            // other than OK and restore the pushed calibration. OK, or Enter through AcceptButton,
            // keeps the edits.
            if (DialogResult != DialogResult.OK)
                _D100.CalibratePop();
            base.OnFormClosed(e);
        }

        #region Windows Form Designer generated code

        private Label ChannelLabel;
        private Label EnergyLabel;
        private NumericEdit ChannelEdit;
        private NumericEdit EnergyEdit;
        private Button AddButton;
        private ListBox PointsList;
        private Button DeleteButton;
        private Label CoefficientsLabel;
        private Button OKButton;
        private Button CancelCalibrationButton;

        private void InitializeComponent()
        {
            this.ChannelLabel = new Label();
            this.EnergyLabel = new Label();
            this.ChannelEdit = new NumericEdit();
            this.EnergyEdit = new NumericEdit();
            this.AddButton = new Button();
            this.PointsList = new ListBox();
            this.DeleteButton = new Button();
            this.CoefficientsLabel = new Label();
            this.OKButton = new Button();
            this.CancelCalibrationButton = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.ChannelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnergyEdit)).BeginInit();
            this.SuspendLayout();
            // 
            // ChannelLabel
            // 
            this.ChannelLabel.Location = new System.Drawing.Point(12, 15);
            this.ChannelLabel.Name = "ChannelLabel";
            this.ChannelLabel.Size = new System.Drawing.Size(80, 20);
            this.ChannelLabel.Text = "Channel";
            // 
            // ChannelEdit
            // 
            this.ChannelEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
            this.ChannelEdit.Location = new System.Drawing.Point(100, 12);
            this.ChannelEdit.Name = "ChannelEdit";
            this.ChannelEdit.Size = new System.Drawing.Size(100, 20);
            this.ChannelEdit.TabIndex = 0;
            // 
            // EnergyLabel
            // 
            this.EnergyLabel.Location = new System.Drawing.Point(12, 41);
            this.EnergyLabel.Name = "EnergyLabel";
            this.EnergyLabel.Size = new System.Drawing.Size(80, 20);
            this.EnergyLabel.Text = "Energy (keV)";
            // 
            // EnergyEdit
            // 
            this.EnergyEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(3);
            this.EnergyEdit.Location = new System.Drawing.Point(100, 38);
            this.EnergyEdit.Name = "EnergyEdit";
            this.EnergyEdit.Size = new System.Drawing.Size(100, 20);
            this.EnergyEdit.TabIndex = 1;
            // 
            // AddButton
            // 
            this.AddButton.Location = new System.Drawing.Point(210, 36);
            this.AddButton.Name = "AddButton";
            this.AddButton.Size = new System.Drawing.Size(75, 23);
            this.AddButton.TabIndex = 2;
            this.AddButton.Text = "Add";
            this.AddButton.Click += new EventHandler(this.AddButton_Click);
            // 
            // PointsList
            // 
            this.PointsList.Location = new System.Drawing.Point(12, 68);
            this.PointsList.Name = "PointsList";
            this.PointsList.Size = new System.Drawing.Size(188, 134);
            this.PointsList.TabIndex = 3;
            // 
            // DeleteButton
            // 
            this.DeleteButton.Location = new System.Drawing.Point(210, 68);
            this.DeleteButton.Name = "DeleteButton";
            this.DeleteButton.Size = new System.Drawing.Size(75, 23);
            this.DeleteButton.TabIndex = 4;
            this.DeleteButton.Text = "Delete";
            this.DeleteButton.Click += new EventHandler(this.DeleteButton_Click);
            // 
            // CoefficientsLabel
            // 
            this.CoefficientsLabel.Location = new System.Drawing.Point(12, 210);
            this.CoefficientsLabel.Name = "CoefficientsLabel";
            this.CoefficientsLabel.Size = new System.Drawing.Size(273, 20);
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = DialogResult.OK;
            this.OKButton.Location = new System.Drawing.Point(129, 238);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(75, 23);
            this.OKButton.TabIndex = 5;
            this.OKButton.Text = "OK";
            // 
            // CancelCalibrationButton
            // 
            this.CancelCalibrationButton.DialogResult = DialogResult.Cancel;
            this.CancelCalibrationButton.Location = new System.Drawing.Point(210, 238);
            this.CancelCalibrationButton.Name = "CancelCalibrationButton";
            this.CancelCalibrationButton.Size = new System.Drawing.Size(75, 23);
            this.CancelCalibrationButton.TabIndex = 6;
            this.CancelCalibrationButton.Text = "Cancel";
            // 
            // VALBEZA_D100BoardCalibrate
            // 
            this.AcceptButton = this.OKButton;
            this.CancelButton = this.CancelCalibrationButton;
            this.ClientSize = new System.Drawing.Size(297, 273);
            this.Controls.Add(this.ChannelLabel);
            this.Controls.Add(this.ChannelEdit);
            this.Controls.Add(this.EnergyLabel);
            this.Controls.Add(this.EnergyEdit);
            this.Controls.Add(this.AddButton);
            this.Controls.Add(this.PointsList);
            this.Controls.Add(this.DeleteButton);
            this.Controls.Add(this.CoefficientsLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.CancelCalibrationButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VALBEZA_D100BoardCalibrate";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Energy Calibration";
            ((System.ComponentModel.ISupportInitialize)(this.ChannelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.EnergyEdit)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
