// Stand-in for the vendor's UI controls library (the weighted colour regions a viewer draws),
// which cannot be had here: only the members that src/ and its tests call. The drawing itself is
// not rebuilt; the Lab/LCh values and densities a region is given are for it, so they are not kept.
using System.Collections;
using System.Drawing;
using XRite.ColorEnumerations.ColorStructs;

namespace XRite.UI
{
	public class ColorLabCh
	{
		public ColorLabCh(double L, double a, double b, double C, double h)
		{
		}
	}
}

namespace XRite.UI.SeriesHolder.Data
{
	public interface IWeightedObjectArrayList
	{
		ArrayList GetArrayList();
	}
}

namespace XRite.UI.Scalable.Control.ColorRegion
{
	/// <summary>
	/// One region of the bar: its weight is its share of the drawn width.
	/// </summary>
	public class ColorRegionWeightedObject
	{
		private readonly double m_weight;
		private readonly Color m_displayColor;
		private readonly bool m_isDud;

		public ColorRegionWeightedObject(double weight, Color displayColor, bool isDud, ColorLabCh labCh, DENSITYSTRUCT_NS density)
		{
			m_weight = weight;
			m_displayColor = displayColor;
			m_isDud = isDud;
		}

		public double GetWeight()
		{
			return m_weight;
		}

		public Color DisplayColor
		{
			get { return m_displayColor; }
		}

		public bool IsDud
		{
			get { return m_isDud; }
		}
	}

	public class ColorRegionWeightedObjectArrayList : SeriesHolder.Data.IWeightedObjectArrayList
	{
		private readonly ArrayList m_items = new ArrayList();

		public void Add(ColorRegionWeightedObject item)
		{
			m_items.Add(item);
		}

		public ArrayList GetArrayList()
		{
			return m_items;
		}
	}
}
