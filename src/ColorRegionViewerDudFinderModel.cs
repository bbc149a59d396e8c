/*
 * Answers dud queries over a list of measured color regions: whether any region is flagged as a
 * dud, and which dud comes next after a given index, wrapping past the end. While no list is held,
 * neither query finds a dud.
 */
using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer
{
	public class ColorRegionViewerDudFinderModel : IDudFinderModel
	{
		#region Instance Variables
		private ColorRegionWeightedObjectArrayList m_measuredColorRegionObjects;
		#endregion

		#region Constructor
		/// <summary>
		/// Leaves the list null, so DoesDudExist returns false until
		/// UpdateMeasuredColorRegionObjects supplies a list.
		/// </summary>
		public ColorRegionViewerDudFinderModel()
		{
		}

		public ColorRegionViewerDudFinderModel(ColorRegionWeightedObjectArrayList measuredColorRegionObjects)
		{
			if (measuredColorRegionObjects == null)
			{
				throw new System.ArgumentNullException("measuredColorRegionObjects");
			}
			m_measuredColorRegionObjects = measuredColorRegionObjects;
		}
		#endregion

		#region IDudFinderModel
		public bool DoesDudExist()
		{
			if (DoesHaveMeasuredColorRegion() == false)
			{
				return false;
			}
			foreach (ColorRegionWeightedObject cwoItem in m_measuredColorRegionObjects.GetArrayList())
			{
				if (cwoItem.IsDud)
				{
					return true;
				}
			}
			return false;
		}
		public int GetNextDudIndex(int iCurrentIndex)
		{
			if (DoesDudExist())
			{
				int iMaxPatchNumber = m_measuredColorRegionObjects.GetArrayList().Count - 1;
				int iAlteredCurrentIndex;
				// Starts one past the current index and wraps to 0 from the last one. With a
				// single item, both are 0, so the loop never runs and 0 is returned.
				if (iCurrentIndex == iMaxPatchNumber)
				{
					iAlteredCurrentIndex = 0;
				}
				else
				{
					iAlteredCurrentIndex = iCurrentIndex + 1;
				}
				// Circular scan that stops just before the start. With 5 items and a current index
				// of 3, it checks 4, then sets i to -1 so that the increment gives 0, then checks
				// 1 and 2. If no other dud is found, it falls through and returns the current
				// index unchanged.
				for (int i = iAlteredCurrentIndex; i != iCurrentIndex; i++)
				{
					if (((ColorRegionWeightedObject)m_measuredColorRegionObjects.GetArrayList()[i]).IsDud)
					{
						return i;
					}
					else if (iMaxPatchNumber == i)
					{
						i = -1;
					}
				}
			}
			return iCurrentIndex;
		}
		#endregion

		#region Public Methods (not part of test)
		public void UpdateMeasuredColorRegionObjects(ColorRegionWeightedObjectArrayList arrayObj)
		{
			// Clears the list it held before taking a different one, so anyone still holding that old
			// list sees it emptied; the same list handed in again is kept as it is.
			if ((m_measuredColorRegionObjects != null) && (m_measuredColorRegionObjects != arrayObj) && (m_measuredColorRegionObjects.GetArrayList() != null))
			{
				m_measuredColorRegionObjects.GetArrayList().Clear();
			}
			m_measuredColorRegionObjects = arrayObj;
		}
		#endregion

		#region Private Methods
		private bool DoesHaveMeasuredColorRegion()
		{
			return m_measuredColorRegionObjects != null;
		}
		#endregion
	}
}
