/*
 * Lazily creates one shared resource bundle whose string lookups point at the ColorRegionViewer
 * strings resource. The private constructor leaves GetResourceBundle as the only way to get an
 * instance, and every later call returns the same one.
 */
using XRite.Localization;

namespace ATSIICore
{
	public class ResourceBundleColorRegionViewer : ResourceBundle
	{
		#region Instance Variables
		private static ResourceBundleColorRegionViewer m_resourceBundle;
		private const string RESX_LOCATION = "ColorRegionViewer.ColorRegionViewerStrings";
		#endregion

		#region Constructors
		private ResourceBundleColorRegionViewer()
		{ }
		#endregion

		#region Overridden Methods
		protected override string GetResXStringLocation()
		{
			return RESX_LOCATION;
		}
		#endregion

		#region Public Methods
		internal static ResourceBundle GetResourceBundle()
		{
			if (m_resourceBundle == null)
			{
				m_resourceBundle = new ResourceBundleColorRegionViewer();
			}
			return m_resourceBundle;
		}
		#endregion
	}
}
