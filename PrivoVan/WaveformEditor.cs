/*
 * Keeps one static list of output waveforms, either standard function-generator shapes or custom
 * sample files, shared by every instance of the form. The list is saved as XML next to the
 * executable and shown in two grids, one per kind. The constructor loads the file into the list
 * and grids. Add and Delete change the list and the matching grid together, then raise
 * UpdateWaveform with the shared list. Close saves the list and hides the form rather than closing
 * it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Security;
using System.Xml;
using NationalInstruments.Analysis.SignalGeneration;
using PrivoVan.PSI;
using PrivoVan.PSI.Loops;

namespace PrivoVan
{
	/// <summary>
	/// Summary description for WaveformEditor.
	/// </summary>
	public partial class WaveformEditor : Form
	{
		/// <summary>
		/// Sample count given to each new standard waveform; SetWaveformSize and SetTimeBase both
		/// overwrite it, but only SetWaveformSize also updates waveforms already in the list.
		/// </summary>
		static short _NumSamples = 1024;

		static short _SampleTime = 0;

		/// <summary>
		/// Set to true by SetTimeBase when the sample time is zero.
		/// </summary>
		private bool _maxSamples = true;
		/// <summary>
		/// Resolved against Application.StartupPath for both loading and saving.
		/// </summary>
		private const string waveformXMLFile = "waveforms.xml";

		/// <summary>
		/// True while the constructor runs, so WaveformSizeEdit_AfterChangeValue sends nothing to
		/// the controller while the window is being built.
		/// </summary>
		private bool SettingValues = false;

		VALBEZA_A500LoopController a500;
		
		/// <summary>
		/// Static, so all instances share it; GetWaveforms and GetWaveformList both return this
		/// same list object, and callers see later adds and deletes.
		/// </summary>
		static List<OutputWaveform> waveforms = new List<OutputWaveform>();
		
		public delegate void UpdateWaveformListDelegate(List<OutputWaveform> waveforms);
		public event UpdateWaveformListDelegate UpdateWaveform;

		/// <summary>
		/// The grids are deselected after loading, so until the user clicks a row, Delete finds no
		/// selected row and does nothing.
		/// </summary>
		public WaveformEditor(VALBEZA_A500LoopController a500)
		{
			this.a500 = a500;

			SettingValues = true;
			InitializeComponent();

			LoadXMLWaveforms();
			DeselectAllDataGrid(StandardWaveformDataGrid);
			DeselectAllDataGrid(CustomWaveformDataGrid);

			SettingValues = false;
		}
		
		/// <summary>
		/// Changes every waveform already in the list and the default used for later standard
		/// waveforms, e.g. size 2048 gives existing and new standard waveforms 2048 samples.
		/// </summary>
		public static void SetWaveformSize(short size)
		{
			foreach(OutputWaveform w in waveforms)
			{
				w.NumberSamples = size;
			}
			_NumSamples = size;
		}

		public static short NumSamples
		{
			get
			{
				return _NumSamples;
			}
		}
		public static short SampleTime
		{
			get
			{
				return _SampleTime;
			}
		}

		/// <summary>
		/// Clears the shared list first, but not the grids. Any exception, such as a missing file,
		/// a missing attribute or an unparsable number, ends loading silently and keeps the entries
		/// added before it. Each add raises UpdateWaveform.
		/// </summary>
		private void LoadXMLWaveforms()
		{
			waveforms.Clear();

			XmlDocument doc = new XmlDocument();
			// Null resolver means external DTDs and entities are not fetched while loading.
			doc.XmlResolver = null;
			try
			{
				doc.Load(Path.Combine(Application.StartupPath, waveformXMLFile));

				// Treats the first node as the XML declaration written by SaveXMLWaveforms, so the
				// root element is its next sibling.
				XmlNode root = doc.FirstChild.NextSibling;

				// Expects standard entries in the first child and custom entries in the second,
				// the order SaveXMLWaveforms writes them in.
				XmlNode standard = root.ChildNodes[0];
				XmlNode custom = root.ChildNodes[1];

				for (int i = 0; i < standard.ChildNodes.Count; i++)
				{
					// A type string matching none of the cases stays Triangle.
					BasicFunctionGeneratorSignal type = BasicFunctionGeneratorSignal.Triangle;

					switch (standard.ChildNodes[i].Attributes["type"].Value)
					{
						case "Sine": type = BasicFunctionGeneratorSignal.Sine; break;
						case "Sawtooth": type = BasicFunctionGeneratorSignal.Sawtooth; break;
						case "Square": type = BasicFunctionGeneratorSignal.Square; break;
						case "Triangle": type = BasicFunctionGeneratorSignal.Triangle; break;
					}

					AddStandardWaveform(standard.ChildNodes[i].Attributes["name"].Value, type,
						Convert.ToDouble(standard.ChildNodes[i].Attributes["amplitude"].Value),
						Convert.ToDouble(standard.ChildNodes[i].Attributes["offset"].Value));
				}

				for (int i = 0; i < custom.ChildNodes.Count; i++)
				{
					// Entries whose sample file cannot be read give null and are skipped; they are
					// dropped from the file on the next save.
					float[] samples = GetCustomData(custom.ChildNodes[i].Attributes["filesource"].Value);

					if (samples != null)
					{
						CustomOutputWaveform waveform = new CustomOutputWaveform(custom.ChildNodes[i].Attributes["name"].Value,
							custom.ChildNodes[i].Attributes["filesource"].Value, samples);

						AddCustomWaveform(waveform);
					}
				}
			}
			catch (Exception) { }
		}

		static void SaveXMLWaveforms()
		{
			try
			{
				List<StandardOutputWaveform> standardWaveforms = new List<StandardOutputWaveform> { };
				List<CustomOutputWaveform> customWaveforms = new List<CustomOutputWaveform> { };

				for (int i = 0; i < waveforms.Count; ++i)
				{
					if (waveforms[i] is StandardOutputWaveform)
						standardWaveforms.Add((StandardOutputWaveform)waveforms[i]);

					if (waveforms[i] is CustomOutputWaveform)
						customWaveforms.Add((CustomOutputWaveform)waveforms[i]);
				}

				// Names and file paths are escaped, so a quote or ampersand in either loads back
				// unchanged.
				string xml = "<?xml version=\"1.0\" encoding=\"ISO8859-1\" ?>\r\n";
				xml += "<Waveforms>\r\n";
				xml += "\t<StandardWaveforms>\r\n";

				for (int i = 0; i < standardWaveforms.Count; ++i)
				{
					xml +=
						"\t\t<stdwaveform name=\"" + SecurityElement.Escape(standardWaveforms[i].Name) +
						"\" type=\"" + standardWaveforms[i].Type.ToString() +
						"\" amplitude=\"" + standardWaveforms[i].Amplitude.ToString() +
						"\" offset=\"" + standardWaveforms[i].Offset.ToString() +
						"\" />\r\n";
				}

				xml += "\t</StandardWaveforms>\r\n";
				xml += "\t<CustomWaveforms>\r\n";

				for (int i = 0; i < customWaveforms.Count; ++i)
				{
					xml +=
						"\t\t<customwaveform name=\"" + SecurityElement.Escape(customWaveforms[i].Name) +
						"\" filesource=\"" + SecurityElement.Escape(customWaveforms[i].Filename) +
						"\" />\r\n";
				}

				xml += "\t</CustomWaveforms>\r\n";
				xml += "</Waveforms>\r\n";

				// The file is overwritten next to the executable, in the encoding its first line
				// names; write failures are swallowed and the in-memory list stays unchanged.
				StreamWriter writer = new StreamWriter(Path.Combine(Application.StartupPath, waveformXMLFile), false, System.Text.Encoding.GetEncoding("ISO-8859-1"));
				writer.Write(xml);
				writer.Close();
			}
			catch (Exception) { }
		}

		void DeselectAllDataGrid(DataGridView data)
		{
			for (int i = 0; i < data.Rows.Count; ++i)
				data.Rows[i].Selected = false;
		}

		public List<OutputWaveform> GetWaveforms()
		{
			return waveforms;
		}

		/// <summary>
		/// The new waveform gets the current _NumSamples; the grid row holds the same four values,
		/// in the grid's column order.
		/// </summary>
		private void AddStandardWaveform(string name, BasicFunctionGeneratorSignal type, double amplitude, double offset)
		{
			waveforms.Add(new StandardOutputWaveform(name, type, amplitude, offset, _NumSamples));

			StandardWaveformDataGrid.Rows.Add(new object[] {
				name,
				type.ToString(),
				amplitude.ToString(),
				offset.ToString()
			});

			if (UpdateWaveform != null)
				UpdateWaveform(waveforms);
		}

		private void AddCustomWaveform(CustomOutputWaveform waveform)
		{
			waveforms.Add(waveform);

			CustomWaveformDataGrid.Rows.Add(new object[] {
				waveform.Name,
				waveform.Filename
			});

			if (UpdateWaveform != null)
				UpdateWaveform(waveforms);
		}

		public List<OutputWaveform> GetWaveformList()
		{
			return waveforms;
		}

		/// <summary>
		/// Unlike SetWaveformSize, this leaves the sample count of waveforms already in the list
		/// unchanged.
		/// </summary>
		public void SetTimeBase(short numSamples, short sampleTime)
		{
			_SampleTime = sampleTime;
			_NumSamples = numSamples;

			if (_SampleTime == 0)
			{
				_maxSamples = true;
			}
		}

		/// <summary>
		/// The form is only hidden, so the grids and the shared list keep their state for the next
		/// Show.
		/// </summary>
		private void ExitButton_Click(object sender, EventArgs e)
		{
			SaveXMLWaveforms();
			Hide();
		}

		private void WaveformEditor_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Reads one float per line with the current culture. Any unparsable line rejects the whole
		/// file with null. An empty file gives an empty array, not null.
		/// </summary>
		private float[] GetCustomData(string filePath)
		{
			List<float> samples = new List<float>();

			try
			{
				StreamReader reader = new StreamReader(filePath);

				// Peek returns -1 at end of file, which ends the loop.
				while (reader.Peek() > 0)
					samples.Add(Convert.ToSingle(reader.ReadLine()));

				reader.Close();
			}
			catch (Exception)
			{
				return null;
			}

			return samples.ToArray();
		}

		/// <summary>
		/// Checks run in order: name present, name unique across both kinds, then for custom, a
		/// file name and a readable file. The first failure shows a message and adds nothing.
		/// </summary>
		private void AddButton_Click(object sender, EventArgs e)
		{
			if (NameEdit.Text == null || NameEdit.Text == string.Empty)
			{
				MessageBox.Show("Please enter waveform name.", "Error");
				return;
			}

			// FindNamedWaveform compares against this static name, so it must be set before Exists
			// is called.
			OutputWaveform.SearchForName = NameEdit.Text;
			if (waveforms.Exists(OutputWaveform.FindNamedWaveform))
			{
				MessageBox.Show("Waveform name already exists. Please choose unique name.", "Error");
				return;
			}
			if (CustomCheck.Checked)
			{
				if (FileEdit.Text == null || FileEdit.Text == string.Empty)
				{
					MessageBox.Show("Please enter file name.", "Error");
					return;
				}

				float[] samples = GetCustomData(FileEdit.Text);

				if (samples == null)
				{
					MessageBox.Show("Error reading file.");
					return;
				}

				CustomOutputWaveform waveform = new CustomOutputWaveform(NameEdit.Text, FileEdit.Text, samples);
				AddCustomWaveform(waveform);

				FileEdit.Text = string.Empty;
			}
			else
			{
				// With no other standard option checked, Sawtooth is used.
				BasicFunctionGeneratorSignal type;

				if (SquareCheck.Checked)
					type = BasicFunctionGeneratorSignal.Square;
				else if (TriangleCheck.Checked)
					type = BasicFunctionGeneratorSignal.Triangle;
				else if(SineCheck.Checked)
					type = BasicFunctionGeneratorSignal.Sine;
				else
					type = BasicFunctionGeneratorSignal.Sawtooth;

				AddStandardWaveform(NameEdit.Text, type, AmplitudeEdit.Value, OffsetEdit.Value);
				NameEdit.Text = string.Empty;
			}
		}

		private void FileButton_Click(object sender, EventArgs e)
		{
			if (OpenCustomWaveformDialog.ShowDialog() == DialogResult.OK)
				FileEdit.Text = OpenCustomWaveformDialog.FileName;
		}

		/// <summary>
		/// Shared by all five radio buttons: the file controls are enabled only for Custom, and
		/// amplitude and offset only otherwise.
		/// </summary>
		private void SquareCheck_CheckedChanged(object sender, EventArgs e)
		{
			FileEdit.Enabled = CustomCheck.Checked;
			FileButton.Enabled = CustomCheck.Checked;
			AmplitudeEdit.Enabled = !CustomCheck.Checked;
			OffsetEdit.Enabled = !CustomCheck.Checked;
		}

		/// <summary>
		/// Clearing one grid's selection raises that grid's SelectionChanged; this flag stops that
		/// handler from then clearing the other grid.
		/// </summary>
		bool deselecting = false;

		private void StandardWaveformDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			if (deselecting) return;
			deselecting = true;
			DeselectAllDataGrid(CustomWaveformDataGrid);
			deselecting = false;
		}

		private void CustomWaveformDataGrid_SelectionChanged(object sender, EventArgs e)
		{
			if (deselecting) return;
			deselecting = true;
			DeselectAllDataGrid(StandardWaveformDataGrid);
			deselecting = false;
		}

		/// <summary>
		/// Only the first selected row is handled, standard grid first. The method returns after
		/// the prompt whether or not deletion was confirmed, and removes the first waveform in the
		/// list with that name.
		/// </summary>
		private void DeleteButton_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < StandardWaveformDataGrid.Rows.Count; ++i)
			{
				if (StandardWaveformDataGrid.Rows[i].Selected)
				{
					OutputWaveform.SearchForName = StandardWaveformDataGrid.Rows[i].Cells[0].Value.ToString();

					if (MessageBox.Show("Are you sure you want to delete waveform " + OutputWaveform.SearchForName + "?",
							"Delete Waveform", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						waveforms.Remove(waveforms.Find(OutputWaveform.FindNamedWaveform));
						StandardWaveformDataGrid.Rows.RemoveAt(i);
						if (UpdateWaveform != null)
							UpdateWaveform(waveforms);
					}

					return;
				}
			}

			for (int i = 0; i < CustomWaveformDataGrid.Rows.Count; ++i)
			{
				if (CustomWaveformDataGrid.Rows[i].Selected)
				{
					OutputWaveform.SearchForName = CustomWaveformDataGrid.Rows[i].Cells[0].Value.ToString();

					if (MessageBox.Show("Are you sure you want to delete waveform " + OutputWaveform.SearchForName + "?",
							"Delete Waveform", MessageBoxButtons.YesNo) == DialogResult.Yes)
					{
						waveforms.Remove(waveforms.Find(OutputWaveform.FindNamedWaveform));
						CustomWaveformDataGrid.Rows.RemoveAt(i);
						if (UpdateWaveform != null)
							UpdateWaveform(waveforms);
					}

					return;
				}
			}
		}

		/// <summary>
		/// The double value is cast to uint before it is sent to the controller.
		/// </summary>
		private void WaveformSizeEdit_AfterChangeValue(object sender, NationalInstruments.UI.AfterChangeNumericValueEventArgs e)
		{
			// Ignores changes while SettingValues is true, as while the constructor builds the
			// window.
			if (SettingValues) return;

			a500.ScopeSetWaveformSize((uint)WaveformSizeEdit.Value, PSIMessageConcurrency.WaitForIdle,
				PrivoVan.PSI.Loops.PSIMessagePriority.Normal);
		}
	}
}
