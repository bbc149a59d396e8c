/*
 * Holds the expected and measured region lists that derived models fill and exposes them through
 * the viewer model interface. Both getters throw until a load has assigned the lists. Derived
 * classes call FireColorBarsLoaded once both lists are set.
 */
using System;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility;

namespace ColorRegionViewer
{
	public abstract class ColorBarRegionViewerModelBase : IColorRegionViewerModel
	{
		#region Instance Variables
		protected ColorRegionWeightedObjectArrayList m_expectedColors;
		protected ColorRegionWeightedObjectArrayList m_measuredColors;
		#endregion
		#region Events
		public event GenericEventHandler eColorBarsLoaded;
		public event GenericEventHandler eColorBarsForceRefresh;
		#endregion
		#region Accessors (to fit the interface)
		public ColorRegionWeightedObjectArrayList GetExpectedColors()
		{
			if (m_expectedColors == null)
			{
				throw new ApplicationException("No Color Region has been loaded");
			}
			return m_expectedColors;
		}
		public ColorRegionWeightedObjectArrayList GetMeasuredColors()
		{
			if (m_measuredColors == null)
			{
				throw new ApplicationException("No Color Region has been loaded");
			}
			return m_measuredColors;
		}
		#endregion
		#region Protected Methods
		protected void FireColorBarsLoaded()
		{
			// Copies the delegate to a local before the null check, so a handler that unsubscribes
			// between the check and the call cannot leave a null to invoke.
			GenericEventHandler eHandler = eColorBarsLoaded;
			if (eHandler != null)
			{
				eHandler();
			}
		}
		#endregion
	}
}
