/*
 * One display segment: an embedded image plus the byte and bit in LcdData.lcdBits that switch it
 * on, drawn stretched over a target rectangle while that bit is set.
 */
using System.Drawing;
using System.Reflection;
using System.IO;


namespace lib5100
{
	public class LcdElement
	{
		private Rectangle _target;
		private Bitmap bmp;
		private int _lcdDataByte;
		private int _lcdDataBit;

		private bool _visible = false;

		public LcdElement(Assembly assy, string fname, Rectangle target, int lcdDataByte, int lcdDataBit)
		{
			_target = target;
			_lcdDataByte = lcdDataByte;
			_lcdDataBit = lcdDataBit;
		
			Stream fullpathFile = assy.GetManifestResourceStream("lib5100.images." + fname);
			bmp = new Bitmap(Image.FromStream(fullpathFile));
			fullpathFile.Close();
			bmp.MakeTransparent(bmp.GetPixel(2,2));
		}
		
		public void Retarget(Rectangle target) 
		{
			_target = target;
		}

		public bool Update(LcdData lcdData)
		{
			bool currentVisibility = _visible;

			// With byte 0, bit 2 the mask is 0x04, so lcdBits[0] = 0x05 lights the segment and
			// 0x03 does not. The byte index must lie within lcdBits.
			if ((lcdData.lcdBits[_lcdDataByte] & (0x01 << _lcdDataBit)) != 0)
			{
				_visible = true;
			}
			else
			{
				_visible = false;
			}

			// Reports a change of state since the last call, not the state itself.
			if (_visible != currentVisibility)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public void PaintLCD(Graphics g)
		{
			if (_visible)
			{
				g.DrawImage(bmp, _target);
			}
		}
	}
}
