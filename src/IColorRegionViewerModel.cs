using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer {
    /// <summary>
    /// A Model based interface for the ColorRegion Viewer.
    /// </summary>
    public interface IColorRegionViewerModel {
        
        /// <summary>
        /// Returns the Expected Color Region.
        /// </summary>
        ColorRegionWeightedObjectArrayList GetExpectedColors();
        
        /// <summary>
        /// Returns the Measured Color Region.
        /// </summary>
        ColorRegionWeightedObjectArrayList GetMeasuredColors();
    }
}
