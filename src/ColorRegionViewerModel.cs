/*
 * Loads a color bar for display in a fixed order. It first corrects the measured segment,
 * converting densities to Lab when densityOnly is set, and then sorts it by patch number. Next it
 * builds the expected regions, then the measured regions, which need the expected ones for their
 * gap widths, and finally raises the loaded event.
 */
using ATSIICore;
using ATSIICore.Inks;
using ColorBar;
using XRite.ColorEnumerations;

namespace ColorRegionViewer {
    public class ColorRegionViewerModel : ColorBarRegionViewerModelBase {
        private readonly IColorCorrection m_colorCorrection;
        private readonly IColorRegionViewerHelper m_helper;
        private readonly MeasuredPatchComparerByPatchNumber m_measuredPatchComparerByPatchNumber;

        public ColorRegionViewerModel(IColorCorrection colorCorrection, IColorRegionViewerHelper helper) {
            m_colorCorrection = colorCorrection;
            m_helper = helper;
            m_measuredPatchComparerByPatchNumber = new MeasuredPatchComparerByPatchNumber();
        }

        public virtual void LoadSegments(IColorBarSegment cbSegmentExpected, InkWellsInterface inkWells, ColorData cdExpectedPaper,
            EIllumObs illumObs, EDensityStatus densityStatus, ECalSpaceType calSpaceType, IMeasuredColorBarSegment cbSegmentMeasured, bool densityOnly) {
            cbSegmentMeasured = m_colorCorrection.CorrectColorData(cbSegmentMeasured, cdExpectedPaper, illumObs, densityStatus, densityOnly);
            // Building the measured regions walks patches in index order and treats a jump in
            // patch number as a gap, so unsorted input would produce false gaps.
            cbSegmentMeasured.Sort(m_measuredPatchComparerByPatchNumber);
            m_expectedColors = m_helper.ConvertExpectedToColorRegionWeightedObjectArrayList(cbSegmentExpected, inkWells, cdExpectedPaper, illumObs, densityStatus, calSpaceType);
            // The expected paper color is also used to fill the regions where no patch was
            // measured.
            m_measuredColors = m_helper.ConvertMeasuredToColorRegionWeightedObjectArrayList(cbSegmentExpected, cbSegmentMeasured, cdExpectedPaper, m_expectedColors);
            FireColorBarsLoaded();
        }
    }
}
