/*
 * Prepares a measured segment for display. When only densities were measured, it converts the
 * densities of all patches to Lab in one batch call and clones each patch with its converted
 * color. Otherwise it hands back the segment's full range, from 0 through Count, without
 * conversion.
 */
using ATSIICore;
using ColorBar;
using XRite.ColorEnumerations;

namespace ColorRegionViewer
{
	public class ColorCorrection : IColorCorrection
	{
		private readonly IDensityToLabBuilder m_labBuilder;

		public ColorCorrection(IDensityToLabBuilder labBuilder)
		{
			m_labBuilder = labBuilder;
		}

		public MeasuredColorBarSegment CorrectColorData(IMeasuredColorBarSegment measuredSegment, ColorData expectedPaper, EIllumObs illumObs, EDensityStatus status, bool bDensityOnly)
		{
			if (!bDensityOnly)
			{
				return measuredSegment.GetMeasuredColorBarSegment(0, measuredSegment.Count);
			}
			MeasuredColorBarSegment cbsPressSheetMeasured = new MeasuredColorBarSegment();
			ColorData[] measuredDensities = new ColorData[measuredSegment.Count];
			for (int index = 0; index < measuredDensities.Length; ++index)
			{
				measuredDensities[index] = measuredSegment[index].MeasuredColorData;
			}
			// The builder gets the whole array at once, and its result is read by the same index,
			// so entry i must belong to patch i.
			var measuredLabDensity = m_labBuilder.Build(measuredDensities, expectedPaper, illumObs, status);
			for (int index = 0; index < measuredDensities.Length; ++index)
			{
				cbsPressSheetMeasured.AddPatchMeasured(measuredSegment[index].Clone(measuredLabDensity[index]));
			}
			return cbsPressSheetMeasured;
		}
	}
}
