// Stand-in for the vendor's colour math library, which cannot be had here: the one conversion
// that src/ calls.
using System;
using XRite.ColorEnumerations.ColorStructs;

namespace XRite.ColorMath
{
	public static class ColorLib
	{
		/// <summary>
		/// Lab to LCh: chroma is the length of (a, b), hue its angle in degrees from 0 to 360.
		/// </summary>
		public static CIELCHCOORD CIELabToCIELCh(ref CIELABCOORD lab)
		{
			double h = Math.Atan2(lab.b, lab.a) * 180 / Math.PI;
			return new CIELCHCOORD { L = lab.L, C = Math.Sqrt(lab.a * lab.a + lab.b * lab.b), h = h < 0 ? h + 360 : h };
		}
	}
}
