/*
 * Contract for turning a measured segment into display-ready color data, optionally deriving Lab
 * values from densities.
 */
using ATSIICore;
using ColorBar;
using XRite.ColorEnumerations;

namespace ColorRegionViewer {
    public interface IColorCorrection {
        #region Public Methods

        MeasuredColorBarSegment CorrectColorData(IMeasuredColorBarSegment measuredSegment, ColorData expectedPaper, EIllumObs illumObs, EDensityStatus status, bool bDensityOnly);

        #endregion
    }
}
