// Stand-in for the vendor's colour utility library, which cannot be had here: the display colour
// lookup that src/ calls.
using System;
using System.Drawing;
using ATSIICore;
using XRite.ColorEnumerations.ColorStructs;

namespace Util
{
	public interface IColorUtility
	{
		Color GetDisplayColor(ColorData colorData);
	}

	/// <summary>
	/// Turns the reading's Lab value (D65 white) into sRGB, each channel clipped to 0..255.
	/// </summary>
	public class ColorUtility : IColorUtility
	{
		public Color GetDisplayColor(ColorData colorData)
		{
			CIELABCOORD lab = colorData.GetLab();
			double fy = (lab.L + 16) / 116;
			double x = 0.95047 * LabFInverse(fy + lab.a / 500);
			double y = LabFInverse(fy);
			double z = 1.08883 * LabFInverse(fy - lab.b / 200);
			return Color.FromArgb(
				ToByte(3.2406 * x - 1.5372 * y - 0.4986 * z),
				ToByte(-0.9689 * x + 1.8758 * y + 0.0415 * z),
				ToByte(0.0557 * x - 0.2040 * y + 1.0570 * z));
		}

		private static double LabFInverse(double t)
		{
			const double delta = 6.0 / 29;
			return t > delta ? t * t * t : 3 * delta * delta * (t - 4.0 / 29);
		}

		private static int ToByte(double linear)
		{
			double encoded = linear <= 0.0031308 ? 12.92 * linear : 1.055 * Math.Pow(linear, 1 / 2.4) - 0.055;
			return (int)Math.Round(Math.Clamp(encoded, 0, 1) * 255);
		}
	}
}
