// Stand-in for the vendor's colour bar library (expected and measured bars, patch lookups), which
// cannot be had here: only the members that src/ and its tests call, and a ColorBarSegment for
// callers to build an expected bar.
using System.Collections;
using ATSIICore;
using ATSIICore.Inks;
using XRite.ColorEnumerations;

namespace ColorBar
{
	public interface IColorBarSegment
	{
		ArrayList Patches { get; }
		int Count { get; }
	}

	public class ColorBarSegment : IColorBarSegment
	{
		private readonly ArrayList m_patches;

		public ColorBarSegment(params Patch[] patches)
		{
			m_patches = new ArrayList(patches);
		}

		public ArrayList Patches
		{
			get { return m_patches; }
		}

		public int Count
		{
			get { return m_patches.Count; }
		}
	}

	/// <summary>
	/// One expected patch; its number is 1-based along the bar.
	/// </summary>
	public class Patch
	{
		private readonly ColorData m_expectedColorData;
		private readonly double m_widthMM;
		private readonly int m_patchNumber;

		public Patch(string name, ColorData expectedColorData, double widthMM, double tint, EPatchType patchType, bool isPaper, int patchNumber)
		{
			m_expectedColorData = expectedColorData;
			m_widthMM = widthMM;
			m_patchNumber = patchNumber;
		}

		public ColorData ExpectedColorData
		{
			get { return m_expectedColorData; }
		}

		public double WidthMM
		{
			get { return m_widthMM; }
		}

		public int PatchNumber
		{
			get { return m_patchNumber; }
		}
	}

	public class PatchMeasured
	{
		private readonly Patch m_patch;
		private readonly ColorData m_measuredColorData;
		private readonly double m_start;
		private readonly double m_end;
		private readonly bool m_isDud;

		public PatchMeasured(Patch patch, ColorData measuredColorData, double start, double end, bool isDud)
		{
			m_patch = patch;
			m_measuredColorData = measuredColorData;
			m_start = start;
			m_end = end;
			m_isDud = isDud;
		}

		public int PatchNumber
		{
			get { return m_patch.PatchNumber; }
		}

		public ColorData MeasuredColorData
		{
			get { return m_measuredColorData; }
		}

		public bool IsDud
		{
			get { return m_isDud; }
		}

		/// <summary>
		/// The same patch, place and dud flag with other colour data.
		/// </summary>
		public PatchMeasured Clone(ColorData measuredColorData)
		{
			return new PatchMeasured(m_patch, measuredColorData, m_start, m_end, m_isDud);
		}
	}

	public interface IMeasuredColorBarSegment
	{
		int Count { get; }
		PatchMeasured this[int position] { get; }
		bool DoesPatchMeasuredExist(int position);
		MeasuredColorBarSegment GetMeasuredColorBarSegment(int start, int count);
		void Sort(IComparer comparer);
	}

	public class MeasuredColorBarSegment : IMeasuredColorBarSegment
	{
		private readonly ArrayList m_patches = new ArrayList();

		public int Count
		{
			get { return m_patches.Count; }
		}

		public PatchMeasured this[int position]
		{
			get { return (PatchMeasured)m_patches[position]; }
		}

		public void AddPatchMeasured(PatchMeasured patchMeasured)
		{
			m_patches.Add(patchMeasured);
		}

		public bool DoesPatchMeasuredExist(int position)
		{
			return position >= 0 && position < m_patches.Count;
		}

		/// <summary>
		/// A new segment holding count patches from start on; this one is left as it is.
		/// </summary>
		public MeasuredColorBarSegment GetMeasuredColorBarSegment(int start, int count)
		{
			MeasuredColorBarSegment segment = new MeasuredColorBarSegment();
			segment.m_patches.AddRange(m_patches.GetRange(start, count));
			return segment;
		}

		public void Sort(IComparer comparer)
		{
			m_patches.Sort(comparer);
		}
	}

	public class MeasuredPatchComparerByPatchNumber : IComparer
	{
		public int Compare(object x, object y)
		{
			return ((PatchMeasured)x).PatchNumber.CompareTo(((PatchMeasured)y).PatchNumber);
		}
	}

	public interface IPatchUtility
	{
		ColorData GetPatchColorData(Patch patch, InkWellsInterface inkWells, ColorData paper, EIllumObs illumObs, EDensityStatus status, ECalSpaceType calSpace);
	}

	/// <summary>
	/// A plain stand-in for the vendor's ink model: the patch's expected colour data, or the paper
	/// where the patch has none.
	/// </summary>
	public class PatchUtility : IPatchUtility
	{
		public ColorData GetPatchColorData(Patch patch, InkWellsInterface inkWells, ColorData paper, EIllumObs illumObs, EDensityStatus status, ECalSpaceType calSpace)
		{
			return patch.ExpectedColorData ?? paper;
		}
	}
}
