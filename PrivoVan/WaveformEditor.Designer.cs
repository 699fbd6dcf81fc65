using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;

namespace PrivoVan
{
	partial class WaveformEditor
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaveformEditor));
			this.CustomWaveformDataGrid = new System.Windows.Forms.DataGridView();
			this.NameColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FileColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AddButton = new System.Windows.Forms.Button();
			this.ExitButton = new System.Windows.Forms.Button();
			this.SquareCheck = new System.Windows.Forms.RadioButton();
			this.TriangleCheck = new System.Windows.Forms.RadioButton();
			this.SineCheck = new System.Windows.Forms.RadioButton();
			this.CustomCheck = new System.Windows.Forms.RadioButton();
			this.FileButton = new System.Windows.Forms.Button();
			this.FileEdit = new System.Windows.Forms.TextBox();
			this.AmplitudeEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.DeleteButton = new System.Windows.Forms.Button();
			this.StandardPanel = new System.Windows.Forms.Panel();
			this.label2 = new System.Windows.Forms.Label();
			this.OffsetEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.CustomPanel = new System.Windows.Forms.Panel();
			this.StandardWaveformDataGrid = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TypeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AmplitudeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.OffsetColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.NameEdit = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.SawtoothCheck = new System.Windows.Forms.RadioButton();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.OpenCustomWaveformDialog = new System.Windows.Forms.OpenFileDialog();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.WaveformSizeEdit = new NationalInstruments.UI.WindowsForms.NumericEdit();
			this.label3 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.CustomWaveformDataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.AmplitudeEdit)).BeginInit();
			this.StandardPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.OffsetEdit)).BeginInit();
			this.CustomPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.StandardWaveformDataGrid)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.WaveformSizeEdit)).BeginInit();
			this.SuspendLayout();
			// 
			// CustomWaveformDataGrid
			// 
			this.CustomWaveformDataGrid.AllowUserToAddRows = false;
			this.CustomWaveformDataGrid.AllowUserToDeleteRows = false;
			this.CustomWaveformDataGrid.AllowUserToResizeColumns = false;
			this.CustomWaveformDataGrid.AllowUserToResizeRows = false;
			this.CustomWaveformDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.CustomWaveformDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.NameColumn,
            this.FileColumn});
			this.CustomWaveformDataGrid.Location = new System.Drawing.Point(260, 336);
			this.CustomWaveformDataGrid.MultiSelect = false;
			this.CustomWaveformDataGrid.Name = "CustomWaveformDataGrid";
			this.CustomWaveformDataGrid.ReadOnly = true;
			this.CustomWaveformDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.CustomWaveformDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.CustomWaveformDataGrid.Size = new System.Drawing.Size(494, 214);
			this.CustomWaveformDataGrid.TabIndex = 0;
			this.CustomWaveformDataGrid.SelectionChanged += new System.EventHandler(this.CustomWaveformDataGrid_SelectionChanged);
			// 
			// NameColumn
			// 
			this.NameColumn.HeaderText = "Name";
			this.NameColumn.Name = "NameColumn";
			this.NameColumn.ReadOnly = true;
			this.NameColumn.Width = 150;
			// 
			// FileColumn
			// 
			this.FileColumn.HeaderText = "File Source";
			this.FileColumn.Name = "FileColumn";
			this.FileColumn.ReadOnly = true;
			this.FileColumn.Width = 300;
			// 
			// AddButton
			// 
			this.AddButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AddButton.Location = new System.Drawing.Point(260, 24);
			this.AddButton.Name = "AddButton";
			this.AddButton.Size = new System.Drawing.Size(96, 27);
			this.AddButton.TabIndex = 1;
			this.AddButton.Text = "Add";
			this.AddButton.UseVisualStyleBackColor = true;
			this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
			// 
			// ExitButton
			// 
			this.ExitButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.ExitButton.Location = new System.Drawing.Point(665, 24);
			this.ExitButton.Name = "ExitButton";
			this.ExitButton.Size = new System.Drawing.Size(87, 27);
			this.ExitButton.TabIndex = 2;
			this.ExitButton.Text = "Close";
			this.ExitButton.UseVisualStyleBackColor = true;
			this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
			// 
			// SquareCheck
			// 
			this.SquareCheck.AutoSize = true;
			this.SquareCheck.Checked = true;
			this.SquareCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SquareCheck.Location = new System.Drawing.Point(20, 24);
			this.SquareCheck.Name = "SquareCheck";
			this.SquareCheck.Size = new System.Drawing.Size(65, 19);
			this.SquareCheck.TabIndex = 3;
			this.SquareCheck.TabStop = true;
			this.SquareCheck.Text = "Square";
			this.SquareCheck.UseVisualStyleBackColor = true;
			this.SquareCheck.CheckedChanged += new System.EventHandler(this.SquareCheck_CheckedChanged);
			// 
			// TriangleCheck
			// 
			this.TriangleCheck.AutoSize = true;
			this.TriangleCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TriangleCheck.Location = new System.Drawing.Point(20, 51);
			this.TriangleCheck.Name = "TriangleCheck";
			this.TriangleCheck.Size = new System.Drawing.Size(70, 19);
			this.TriangleCheck.TabIndex = 4;
			this.TriangleCheck.Text = "Triangle";
			this.TriangleCheck.UseVisualStyleBackColor = true;
			this.TriangleCheck.CheckedChanged += new System.EventHandler(this.SquareCheck_CheckedChanged);
			// 
			// SineCheck
			// 
			this.SineCheck.AutoSize = true;
			this.SineCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SineCheck.Location = new System.Drawing.Point(20, 77);
			this.SineCheck.Name = "SineCheck";
			this.SineCheck.Size = new System.Drawing.Size(50, 19);
			this.SineCheck.TabIndex = 5;
			this.SineCheck.Text = "Sine";
			this.SineCheck.UseVisualStyleBackColor = true;
			this.SineCheck.CheckedChanged += new System.EventHandler(this.SquareCheck_CheckedChanged);
			// 
			// CustomCheck
			// 
			this.CustomCheck.AutoSize = true;
			this.CustomCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CustomCheck.Location = new System.Drawing.Point(20, 265);
			this.CustomCheck.Name = "CustomCheck";
			this.CustomCheck.Size = new System.Drawing.Size(69, 19);
			this.CustomCheck.TabIndex = 6;
			this.CustomCheck.Text = "Custom";
			this.CustomCheck.UseVisualStyleBackColor = true;
			this.CustomCheck.CheckedChanged += new System.EventHandler(this.SquareCheck_CheckedChanged);
			// 
			// FileButton
			// 
			this.FileButton.Enabled = false;
			this.FileButton.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FileButton.Location = new System.Drawing.Point(3, 3);
			this.FileButton.Name = "FileButton";
			this.FileButton.Size = new System.Drawing.Size(55, 27);
			this.FileButton.TabIndex = 7;
			this.FileButton.Text = "File";
			this.FileButton.UseVisualStyleBackColor = true;
			this.FileButton.Click += new System.EventHandler(this.FileButton_Click);
			// 
			// FileEdit
			// 
			this.FileEdit.Enabled = false;
			this.FileEdit.Location = new System.Drawing.Point(3, 37);
			this.FileEdit.Name = "FileEdit";
			this.FileEdit.Size = new System.Drawing.Size(175, 22);
			this.FileEdit.TabIndex = 8;
			// 
			// AmplitudeEdit
			// 
			this.AmplitudeEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.AmplitudeEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
			this.AmplitudeEdit.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)((NationalInstruments.UI.NumericEditInteractionModes.EditControlsOnly | NationalInstruments.UI.NumericEditInteractionModes.MouseWheel)));
			this.AmplitudeEdit.Location = new System.Drawing.Point(78, 12);
			this.AmplitudeEdit.Name = "AmplitudeEdit";
			this.AmplitudeEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
			this.AmplitudeEdit.Size = new System.Drawing.Size(57, 20);
			this.AmplitudeEdit.TabIndex = 9;
			this.AmplitudeEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.AmplitudeEdit.Value = 1D;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label1.Location = new System.Drawing.Point(12, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(54, 14);
			this.label1.TabIndex = 10;
			this.label1.Text = "Amplitude";
			// 
			// DeleteButton
			// 
			this.DeleteButton.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DeleteButton.Location = new System.Drawing.Point(362, 24);
			this.DeleteButton.Name = "DeleteButton";
			this.DeleteButton.Size = new System.Drawing.Size(99, 27);
			this.DeleteButton.TabIndex = 15;
			this.DeleteButton.Text = "Delete";
			this.DeleteButton.UseVisualStyleBackColor = true;
			this.DeleteButton.Click += new System.EventHandler(this.DeleteButton_Click);
			// 
			// StandardPanel
			// 
			this.StandardPanel.Controls.Add(this.label2);
			this.StandardPanel.Controls.Add(this.OffsetEdit);
			this.StandardPanel.Controls.Add(this.label1);
			this.StandardPanel.Controls.Add(this.AmplitudeEdit);
			this.StandardPanel.Location = new System.Drawing.Point(47, 128);
			this.StandardPanel.Name = "StandardPanel";
			this.StandardPanel.Size = new System.Drawing.Size(151, 65);
			this.StandardPanel.TabIndex = 17;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label2.Location = new System.Drawing.Point(12, 38);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(38, 14);
			this.label2.TabIndex = 12;
			this.label2.Text = "Offset";
			// 
			// OffsetEdit
			// 
			this.OffsetEdit.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OffsetEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(2);
			this.OffsetEdit.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)((NationalInstruments.UI.NumericEditInteractionModes.EditControlsOnly | NationalInstruments.UI.NumericEditInteractionModes.MouseWheel)));
			this.OffsetEdit.Location = new System.Drawing.Point(78, 38);
			this.OffsetEdit.Name = "OffsetEdit";
			this.OffsetEdit.OutOfRangeMode = NationalInstruments.UI.NumericOutOfRangeMode.Coerce;
			this.OffsetEdit.Size = new System.Drawing.Size(57, 20);
			this.OffsetEdit.TabIndex = 11;
			this.OffsetEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// CustomPanel
			// 
			this.CustomPanel.Controls.Add(this.FileButton);
			this.CustomPanel.Controls.Add(this.FileEdit);
			this.CustomPanel.Location = new System.Drawing.Point(47, 289);
			this.CustomPanel.Name = "CustomPanel";
			this.CustomPanel.Size = new System.Drawing.Size(189, 73);
			this.CustomPanel.TabIndex = 18;
			// 
			// StandardWaveformDataGrid
			// 
			this.StandardWaveformDataGrid.AllowUserToAddRows = false;
			this.StandardWaveformDataGrid.AllowUserToDeleteRows = false;
			this.StandardWaveformDataGrid.AllowUserToResizeColumns = false;
			this.StandardWaveformDataGrid.AllowUserToResizeRows = false;
			this.StandardWaveformDataGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.StandardWaveformDataGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.dataGridViewTextBoxColumn1,
            this.TypeColumn,
            this.AmplitudeColumn,
            this.OffsetColumn});
			this.StandardWaveformDataGrid.Location = new System.Drawing.Point(260, 95);
			this.StandardWaveformDataGrid.MultiSelect = false;
			this.StandardWaveformDataGrid.Name = "StandardWaveformDataGrid";
			this.StandardWaveformDataGrid.ReadOnly = true;
			this.StandardWaveformDataGrid.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.StandardWaveformDataGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.StandardWaveformDataGrid.Size = new System.Drawing.Size(494, 216);
			this.StandardWaveformDataGrid.TabIndex = 19;
			this.StandardWaveformDataGrid.SelectionChanged += new System.EventHandler(this.StandardWaveformDataGrid_SelectionChanged);
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.HeaderText = "Name";
			this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
			this.dataGridViewTextBoxColumn1.ReadOnly = true;
			this.dataGridViewTextBoxColumn1.Width = 150;
			// 
			// TypeColumn
			// 
			this.TypeColumn.HeaderText = "Type";
			this.TypeColumn.Name = "TypeColumn";
			this.TypeColumn.ReadOnly = true;
			// 
			// AmplitudeColumn
			// 
			this.AmplitudeColumn.HeaderText = "Amplitude";
			this.AmplitudeColumn.Name = "AmplitudeColumn";
			this.AmplitudeColumn.ReadOnly = true;
			// 
			// OffsetColumn
			// 
			this.OffsetColumn.HeaderText = "Offset";
			this.OffsetColumn.Name = "OffsetColumn";
			this.OffsetColumn.ReadOnly = true;
			// 
			// NameEdit
			// 
			this.NameEdit.Location = new System.Drawing.Point(23, 20);
			this.NameEdit.Name = "NameEdit";
			this.NameEdit.Size = new System.Drawing.Size(204, 22);
			this.NameEdit.TabIndex = 20;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.NameEdit);
			this.groupBox1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox1.Location = new System.Drawing.Point(12, 10);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(242, 55);
			this.groupBox1.TabIndex = 22;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Name";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.CustomCheck);
			this.groupBox2.Controls.Add(this.CustomPanel);
			this.groupBox2.Controls.Add(this.SawtoothCheck);
			this.groupBox2.Controls.Add(this.SquareCheck);
			this.groupBox2.Controls.Add(this.TriangleCheck);
			this.groupBox2.Controls.Add(this.SineCheck);
			this.groupBox2.Controls.Add(this.StandardPanel);
			this.groupBox2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.groupBox2.Location = new System.Drawing.Point(12, 71);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(242, 479);
			this.groupBox2.TabIndex = 23;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Type";
			// 
			// SawtoothCheck
			// 
			this.SawtoothCheck.AutoSize = true;
			this.SawtoothCheck.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.SawtoothCheck.Location = new System.Drawing.Point(20, 102);
			this.SawtoothCheck.Name = "SawtoothCheck";
			this.SawtoothCheck.Size = new System.Drawing.Size(76, 19);
			this.SawtoothCheck.TabIndex = 19;
			this.SawtoothCheck.Text = "Sawtooth";
			this.SawtoothCheck.UseVisualStyleBackColor = true;
			this.SawtoothCheck.CheckedChanged += new System.EventHandler(this.SquareCheck_CheckedChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label4.Location = new System.Drawing.Point(260, 74);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(143, 18);
			this.label4.TabIndex = 24;
			this.label4.Text = "Standard Waveforms";
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label5.Location = new System.Drawing.Point(260, 315);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(132, 18);
			this.label5.TabIndex = 25;
			this.label5.Text = "Custom Waveforms";
			// 
			// OpenCustomWaveformDialog
			// 
			this.OpenCustomWaveformDialog.Filter = "Custom Waveform File  (*.csv)|*.csv";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = global::PrivoVan.PSI.UI.WindowsForms.Properties.Resources.pyramid;
			this.pictureBox1.Location = new System.Drawing.Point(467, 24);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(36, 39);
			this.pictureBox1.TabIndex = 26;
			this.pictureBox1.TabStop = false;
			// 
			// WaveformSizeEdit
			// 
			this.WaveformSizeEdit.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.WaveformSizeEdit.FormatMode = NationalInstruments.UI.NumericFormatMode.CreateSimpleDoubleMode(0);
			this.WaveformSizeEdit.InteractionMode = ((NationalInstruments.UI.NumericEditInteractionModes)((NationalInstruments.UI.NumericEditInteractionModes.EditControlsOnly | NationalInstruments.UI.NumericEditInteractionModes.MouseWheel)));
			this.WaveformSizeEdit.Location = new System.Drawing.Point(535, 43);
			this.WaveformSizeEdit.Name = "WaveformSizeEdit";
			this.WaveformSizeEdit.Size = new System.Drawing.Size(95, 22);
			this.WaveformSizeEdit.TabIndex = 27;
			this.WaveformSizeEdit.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.WaveformSizeEdit.Value = 1024D;
			this.WaveformSizeEdit.Visible = false;
			this.WaveformSizeEdit.AfterChangeValue += new NationalInstruments.UI.AfterChangeNumericValueEventHandler(this.WaveformSizeEdit_AfterChangeValue);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.label3.Location = new System.Drawing.Point(535, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(95, 16);
			this.label3.TabIndex = 28;
			this.label3.Text = "Waveform Size";
			this.label3.Visible = false;
			// 
			// WaveformEditor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(764, 559);
			this.ControlBox = false;
			this.Controls.Add(this.label3);
			this.Controls.Add(this.WaveformSizeEdit);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.StandardWaveformDataGrid);
			this.Controls.Add(this.DeleteButton);
			this.Controls.Add(this.ExitButton);
			this.Controls.Add(this.AddButton);
			this.Controls.Add(this.CustomWaveformDataGrid);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximumSize = new System.Drawing.Size(772, 593);
			this.MinimumSize = new System.Drawing.Size(772, 593);
			this.Name = "WaveformEditor";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Waveform Editor";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.WaveformEditor_Load);
			((System.ComponentModel.ISupportInitialize)(this.CustomWaveformDataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.AmplitudeEdit)).EndInit();
			this.StandardPanel.ResumeLayout(false);
			this.StandardPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.OffsetEdit)).EndInit();
			this.CustomPanel.ResumeLayout(false);
			this.CustomPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.StandardWaveformDataGrid)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.WaveformSizeEdit)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private DataGridView CustomWaveformDataGrid;
		private Button AddButton;
		private Button ExitButton;
		private RadioButton SquareCheck;
		private RadioButton TriangleCheck;
		private RadioButton SineCheck;
		private RadioButton CustomCheck;
		private Button FileButton;
		private TextBox FileEdit;
		private NationalInstruments.UI.WindowsForms.NumericEdit AmplitudeEdit;
		private Label label1;
		private Button DeleteButton;
		private Panel StandardPanel;
		private Panel CustomPanel;
		private DataGridView StandardWaveformDataGrid;
		private TextBox NameEdit;
		private GroupBox groupBox1;
		private GroupBox groupBox2;
		private Label label4;
		private Label label5;
		private RadioButton SawtoothCheck;
		private OpenFileDialog OpenCustomWaveformDialog;
		private Label label2;
		private NationalInstruments.UI.WindowsForms.NumericEdit OffsetEdit;
		private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private DataGridViewTextBoxColumn TypeColumn;
		private DataGridViewTextBoxColumn AmplitudeColumn;
		private DataGridViewTextBoxColumn OffsetColumn;
		private DataGridViewTextBoxColumn NameColumn;
		private DataGridViewTextBoxColumn FileColumn;
		private PictureBox pictureBox1;
		private NationalInstruments.UI.WindowsForms.NumericEdit WaveformSizeEdit;
		private Label label3;
	}
}
