/*
 * Renders a meter display by stacking bitmap overlays, one per segment, into one off-screen bitmap
 * that the panel paints. LoadImages must run first. It builds the segment list, mapping each
 * embedded image to a byte and bit of LcdData.lcdBits, and it loads the test pattern. Update then
 * draws every lit segment into a fresh bitmap sized to the current client area. LoadTestPattern
 * instead fills that bitmap with the test pattern. OnPaint only copies whichever bitmap was built
 * last, and neither builder invalidates the panel, so the caller triggers the repaint.
 */
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Collections;
using System.Windows.Forms;

namespace lib5100
{
	public class LCD : System.Windows.Forms.Panel
	{
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Holds the LcdElement objects. It stays null until LoadImages runs, so calling Update
		/// before then fails.
		/// </summary>
		private ArrayList _segments;
		private Assembly _execAssy;
		/// <summary>
		/// Off-screen frame that OnPaint draws. Each Update or LoadTestPattern call replaces it
		/// with a new blank bitmap rather than clearing it.
		/// </summary>
		private Bitmap _lcdImage;
		private Size _previousSize;
		private Bitmap _testpattern = null;
		private bool _dummyMode = false;

		public LCD()
		{
			InitializeComponent();
			// the segment images are embedded in this assembly
			_execAssy = Assembly.GetExecutingAssembly();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
			// Nothing is drawn until Update or LoadTestPattern has built a frame.
			if (_lcdImage != null)
				pe.Graphics.DrawImage(_lcdImage, 0, 0);
		}
		
		public void LoadImages()
		{
			// Each entry pairs an image with a byte index and a bit in lcdBits. For example,
			// ac.jpg at byte 0, bit 2 is lit when lcdBits[0] & 0x04 is non-zero, the same bit
			// MeterComm.isAcSet reads. Across all entries bytes 0 to 12 are used, matching the
			// 13-element array, and bit 3 is never used.
			_segments = new ArrayList();
		
			// digit 0 is decimal place
			_addSegment("dc.jpg", 0, 0);
			_addSegment("ac.jpg", 0, 2);
			_addSegment("minus.jpg", 0, 1);
			_addSegment("d1f.jpg", 0, 4);
			_addSegment("d1e.jpg", 0, 5);

			// digit 1
			_addSegment("d1a.jpg", 1, 0);
			_addSegment("d1g.jpg", 1, 1);
			_addSegment("d1d.jpg", 1, 2);
			_addSegment("d1b.jpg", 1, 4);
			_addSegment("d1c.jpg", 1, 5);
			_addSegment("dp1.jpg", 1, 6);

			// digit 2
			_addSegment("d2f.jpg", 2, 0);
			_addSegment("d2e.jpg", 2, 1);
			_addSegment("d2a.jpg", 2, 4);
			_addSegment("d2g.jpg", 2, 5);
			_addSegment("d2d.jpg", 2, 6);

			// digit 3
			_addSegment("d2b.jpg", 3, 0);
			_addSegment("d2c.jpg", 3, 1);
			_addSegment("dp2.jpg", 3, 2);
			_addSegment("d3f.jpg", 3, 4);
			_addSegment("d3e.jpg", 3, 5);

			// digit 4
			_addSegment("d3a.jpg", 4, 0);
			_addSegment("d3g.jpg", 4, 1);
			_addSegment("d3d.jpg", 4, 2);
			_addSegment("d3b.jpg", 4, 4);
			_addSegment("d3c.jpg", 4, 5);
			_addSegment("dp3.jpg", 4, 6);

			// digit 5
			_addSegment("d4f.jpg", 5, 0);
			_addSegment("d4e.jpg", 5, 1);
			_addSegment("d4a.jpg", 5, 4);
			_addSegment("d4g.jpg", 5, 5);
			_addSegment("d4d.jpg", 5, 6);

			// digit 6
			_addSegment("d4b.jpg", 6, 0);
			_addSegment("d4c.jpg", 6, 1);
			_addSegment("k_am.jpg", 6, 4);
			_addSegment("a_am.jpg", 6, 5);
			_addSegment("m_am.jpg", 6, 6);

			// digit 7
			_addSegment("u_t.jpg", 7, 4);
			_addSegment("m_t.jpg", 7, 5);
			_addSegment("t_t.jpg", 7, 6);

			// digit 8
			_addSegment("m_g.jpg", 8, 0);
			_addSegment("k_g.jpg", 8, 1);
			_addSegment("g_g.jpg", 8, 2);

			// digit 9
			_addSegment("hi.jpg", 9, 4);
			// digit 10
			_addSegment("lo.jpg", 10, 4);
			// digit 9
			_addSegment("holdrt.jpg", 9, 5);
			// digit 10
			_addSegment("holdlf.jpg", 10, 5);
			// digit 9
			_addSegment("peak.jpg", 9, 6);
			// digit 10
			_addSegment("max.jpg", 10, 1);
			// digit 11
			_addSegment("min.jpg", 11, 1);
			// digit 10
			_addSegment("off.jpg", 10, 2);
			// digit 10
			_addSegment("on.jpg", 10, 6);

			_addSegment("analg.jpg", 11, 2);
			_addSegment("range.jpg", 11, 4);
			_addSegment("bat.jpg", 11, 5);
			_addSegment("probe.jpg", 11, 6);
			_addSegment("auto.jpg", 12, 0);
			_addSegment("rel.jpg", 12, 1);
			_addSegment("zero.jpg", 12, 2);
			
			// The test pattern is loaded here, so LoadTestPattern depends on LoadImages having
			// run.
			Stream testPatternStream = _execAssy.GetManifestResourceStream("lib5100.images.lcd-test.jpg");
			_testpattern = new Bitmap(Image.FromStream(testPatternStream));
			testPatternStream.Close();
			// The colour at pixel (2,2) becomes transparent, so only the drawn shape shows when
			// layered.
			_testpattern.MakeTransparent(_testpattern.GetPixel(2,2));
		}

		public void LoadTestPattern() 
		{
			_dummyMode = true;
			// Sized to the client area at call time, with the pattern stretched to fill it.
			_lcdImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			Graphics g = Graphics.FromImage(_lcdImage);
			g.DrawImage(_testpattern, ClientRectangle);
		}

		/// <summary>
		/// Segments get the client rectangle as it is at load time. Update retargets them before
		/// each paint, so a resized panel is still filled.
		/// </summary>
		private void _addSegment(string fname, int index, int bit) 
		{
			_segments.Add(new LcdElement(_execAssy, fname, ClientRectangle, index, bit));
		}

		/// <summary>
		/// Returns true when at least one segment's visibility changed since the previous Update,
		/// because LcdElement.Update reports changes rather than visibility. The frame is rebuilt
		/// either way.
		/// </summary>
		public bool Update(LcdData lcdData)
		{
			bool lcdHasVisibleElement = false;

			// clear the LCD
			_lcdImage = new Bitmap(ClientRectangle.Width, ClientRectangle.Height);
			Graphics gBuf = Graphics.FromImage(_lcdImage);

			IEnumerator elemutator = _segments.GetEnumerator();
			while (elemutator.MoveNext()) 
			{
				// Visibility is refreshed before painting, so each segment draws according to this
				// snapshot.
				if (((LcdElement) elemutator.Current).Update(lcdData))
					lcdHasVisibleElement = true;
				((LcdElement) elemutator.Current).Retarget(ClientRectangle);
				((LcdElement) elemutator.Current).PaintLCD(gBuf);
			}

			return lcdHasVisibleElement;
		}
	}
}
