/*
 * Contract for building the expected and measured region lists and single empty-space regions. The
 * measured conversion takes the expected list so that gap regions can borrow widths from it.
 */
using ATSIICore;
using ATSIICore.Inks;
using ColorBar;
using XRite.ColorEnumerations;
using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer {
    public interface IColorRegionViewerHelper {
        #region Public Methods

        ColorRegionWeightedObjectArrayList ConvertExpectedToColorRegionWeightedObjectArrayList(IColorBarSegment expected, InkWellsInterface wells, ColorData paper, EIllumObs obs, EDensityStatus status, ECalSpaceType calSpace);
        ColorRegionWeightedObjectArrayList ConvertMeasuredToColorRegionWeightedObjectArrayList(IColorBarSegment expected, IMeasuredColorBarSegment measured, ColorData cdEmptySpace, ColorRegionWeightedObjectArrayList expectedColors);
        ColorRegionWeightedObject CreateEmptySpaceColorRegionWeightedObject(ColorData cdEmptySpace, double expectedPatchWidth);

        #endregion
    }
}
