// Stand-in for the vendor's core colour library (colour data, density to Lab, ink wells), which
// cannot be had here: only the members that src/ and its tests call.
using System;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;

namespace ATSIICore
{
	/// <summary>
	/// One reading: its Lab value and its five densities, given back as they were built.
	/// </summary>
	public class ColorData
	{
		private readonly CIELABCOORD m_lab;
		private readonly DENSITYSTRUCT_NS m_density;

		public ColorData(double cyan, double magenta, double yellow, double black, double visual, EDensityStatus status, ECalSpaceType calSpace)
		{
			m_density = new DENSITYSTRUCT_NS { Cyan = cyan, Magenta = magenta, Yellow = yellow, Black = black, Visual = visual };
		}

		public ColorData(CIELABCOORD lab, double cyan, double magenta, double yellow, double black, double visual, EIllumObs illumObs, EDensityStatus status, ECalSpaceType calSpace, DeviceMeasurementCondition lightCondition, DeviceMeasurementCondition filterCondition)
			: this(cyan, magenta, yellow, black, visual, status, calSpace)
		{
			m_lab = lab;
		}

		public CIELABCOORD GetLab()
		{
			return m_lab;
		}

		public DENSITYSTRUCT_NS GetDensity()
		{
			return m_density;
		}
	}

	public interface IDensityToLabBuilder
	{
		/// <summary>
		/// Gives one Lab reading for each density reading, in the same order.
		/// </summary>
		ColorData[] Build(ColorData[] densities, ColorData paper, EIllumObs illumObs, EDensityStatus status);
	}

	/// <summary>
	/// A plain stand-in for the vendor's spectral model: the cyan, magenta and yellow densities less
	/// the paper's give red, green and blue reflectances 10^-D, read as linear sRGB and turned into
	/// Lab under D65. Each result keeps the densities it came from.
	/// </summary>
	public class DensityToLabBuilder : IDensityToLabBuilder
	{
		public ColorData[] Build(ColorData[] densities, ColorData paper, EIllumObs illumObs, EDensityStatus status)
		{
			DENSITYSTRUCT_NS paperDensity = paper.GetDensity();
			ColorData[] result = new ColorData[densities.Length];
			for (int index = 0; index < densities.Length; index++)
			{
				DENSITYSTRUCT_NS d = densities[index].GetDensity();
				double r = Math.Pow(10, paperDensity.Cyan - d.Cyan);
				double g = Math.Pow(10, paperDensity.Magenta - d.Magenta);
				double b = Math.Pow(10, paperDensity.Yellow - d.Yellow);
				double fx = LabF((0.4124 * r + 0.3576 * g + 0.1805 * b) / 0.95047);
				double fy = LabF(0.2126 * r + 0.7152 * g + 0.0722 * b);
				double fz = LabF((0.0193 * r + 0.1192 * g + 0.9505 * b) / 1.08883);
				CIELABCOORD lab = new CIELABCOORD(116 * fy - 16, 500 * (fx - fy), 200 * (fy - fz));
				result[index] = new ColorData(lab, d.Cyan, d.Magenta, d.Yellow, d.Black, d.Visual, illumObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			}
			return result;
		}

		private static double LabF(double t)
		{
			const double delta = 6.0 / 29;
			return t > delta * delta * delta ? Math.Cbrt(t) : t / (3 * delta * delta) + 4.0 / 29;
		}
	}
}

namespace ATSIICore.Inks
{
	/// <summary>
	/// The press's ink wells; nothing here reads them, they are only passed on.
	/// </summary>
	public class InkWellsInterface
	{
	}
}
