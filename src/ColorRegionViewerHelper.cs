/*
 * Builds the region lists drawn for a color bar. The expected list has one region per expected
 * patch, sized by the patch's width and colored through the patch utility. In the measured list,
 * any gaps in the measured patch numbers are filled with empty-space regions that take the width
 * of the matching expected region. Every region carries Lab and LCh values, density, a display
 * color from the color utility, and a dud flag.
 */
using System.Collections;
using ATSIICore;
using ATSIICore.Inks;
using ColorBar;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.ColorMath;
using XRite.UI;
using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer
{
	public class ColorRegionViewerHelper : IColorRegionViewerHelper
	{
		private readonly IPatchUtility m_patchUtility;
		private readonly Util.IColorUtility m_colorUtility;

		public ColorRegionViewerHelper(IPatchUtility patchUtility, Util.IColorUtility colorUtility)
		{
			m_patchUtility = patchUtility;
			m_colorUtility = colorUtility;
		}

		#region IColorRegionViewerHelper
		public ColorRegionWeightedObjectArrayList ConvertExpectedToColorRegionWeightedObjectArrayList(IColorBarSegment expected, InkWellsInterface wells, ColorData paper, EIllumObs obs, EDensityStatus status, ECalSpaceType calSpace)
		{
			ColorRegionWeightedObjectArrayList regions = new ColorRegionWeightedObjectArrayList();
			ArrayList expectedPatches = expected.Patches;
			for (int index = 0; index < expectedPatches.Count; index++)
			{
				Patch expectedPatch = (Patch)expectedPatches[index];
				ColorData colorData = m_patchUtility.GetPatchColorData(expectedPatch, wells, paper, obs, status, calSpace);
				regions.Add(CreateColorRegionWeightedObject(colorData, expectedPatch.WidthMM, false));
			}
			return regions;
		}
		public ColorRegionWeightedObjectArrayList ConvertMeasuredToColorRegionWeightedObjectArrayList(IColorBarSegment expected, IMeasuredColorBarSegment measured, ColorData cdEmptySpace, ColorRegionWeightedObjectArrayList expectedColors)
		{
			// Only more measured than expected patches is rejected. A smaller count is allowed,
			// and the tail is padded with empty space.
			if (measured.Count > expected.Count)
			{
				throw new System.ApplicationException(ResourceBundleColorRegionViewer.GetResourceBundle().GetString("There were more measured patches then expected."));
			}
			ColorRegionWeightedObjectArrayList regions = new ColorRegionWeightedObjectArrayList();
			ArrayList expectedPatches = expected.Patches;
			// Patch numbers are handled as 1-based: widths are read at PatchNumber - 1, and 0 here
			// means that no patch has been measured yet.
			int iLastMeasuredPatchNumber = 0;
			for (int index = 0; index < expectedPatches.Count; index++)
			{
				if (measured.DoesPatchMeasuredExist(index))
				{
					PatchMeasured patchMeasured = measured[index];
					// A gap shows as a jump in patch numbers. If the last measured number was 2
					// and this one is 5, filling starts at the PatchNumber of the expected patch
					// at index 2 and stops before 5. With expected patches numbered 1 to n in
					// order, that adds regions for 3 and 4.
					if (iLastMeasuredPatchNumber + 1 < patchMeasured.PatchNumber)
					{
						Patch expectedPatch = expectedPatches[iLastMeasuredPatchNumber] as Patch;
						if (expectedPatch != null)  // Just a cast protector.
						{
							AddWhiteSpace(regions, expectedPatch.PatchNumber, patchMeasured.PatchNumber, cdEmptySpace, expectedColors);
						}
					}
					regions.Add(CreateColorRegionWeightedObject(patchMeasured.MeasuredColorData, GetExpectedPatchWidth(expectedColors, patchMeasured.PatchNumber), patchMeasured.IsDud));
					iLastMeasuredPatchNumber = patchMeasured.PatchNumber;
				}
				else
				{
					// This assumes that there are still expected items, and can just fill the rest of the space because, we've verified the Count at the beginning of the method
					AddWhiteSpace(regions, iLastMeasuredPatchNumber + 1, expectedPatches.Count + 1, cdEmptySpace, expectedColors);
					// Stops at the first index with no measured patch. Before stopping, it pads
					// from the last measured number through the final expected patch: with 4
					// expected patches and patch 2 the last measured, it adds regions for 3 and 4.
					break;
				}
			}
			return regions;
		}
		private void AddWhiteSpace(ColorRegionWeightedObjectArrayList al, int iFirstEmptyPatchNumber, int iNextMeasuredPatchNumber, ColorData cdEmptySpace, ColorRegionWeightedObjectArrayList expectedColors)
		{
			// The upper bound is exclusive, so the measured patch itself gets no filler region.
			for (int index = iFirstEmptyPatchNumber; index < iNextMeasuredPatchNumber; index++)
			{
				AddWhiteSpaceForPatchNumber(al, index, cdEmptySpace, expectedColors);
			}
		}
		private void AddWhiteSpaceForPatchNumber(ColorRegionWeightedObjectArrayList al, int iPatchNumber, ColorData cdEmptySpace, ColorRegionWeightedObjectArrayList expectedColors)
		{
			double dWidth = GetExpectedPatchWidth(expectedColors, iPatchNumber);
			al.Add(CreateEmptySpaceColorRegionWeightedObject(cdEmptySpace, dWidth));
		}
		public ColorRegionWeightedObject CreateEmptySpaceColorRegionWeightedObject(ColorData cdEmptySpace, double expectedPatchWidth)
		{
			return CreateColorRegionWeightedObject(cdEmptySpace, expectedPatchWidth, false);
		}
		#endregion
		#region Private Helpers
		private ColorRegionWeightedObject CreateColorRegionWeightedObject(ColorData cd, double dWidth, bool bIsDud)
		{
			CIELABCOORD cielab = cd.GetLab();
			// Converts through a separate variable passed by ref, so the region's Lab values come
			// from cielab as read from cd.
			CIELABCOORD cielabTemp = cielab;
			CIELCHCOORD cielch = ColorLib.CIELabToCIELCh(ref cielabTemp);
			DENSITYSTRUCT_NS density = cd.GetDensity();
			return new ColorRegionWeightedObject(dWidth, m_colorUtility.GetDisplayColor(cd), bIsDud, new ColorLabCh(cielab.L, cielab.a, cielab.b, cielch.C, cielch.h), density);
		}
		private static double GetExpectedPatchWidth(XRite.UI.SeriesHolder.Data.IWeightedObjectArrayList expectedColors, int iPatchNumber)
		{
			// Reads the expected region for a 1-based patch number, so patch 1 reads index 0. An
			// entry that is not a ColorRegionWeightedObject gives width 0.
			ColorRegionWeightedObject cwoItem = expectedColors.GetArrayList()[iPatchNumber - 1] as ColorRegionWeightedObject;
			if (cwoItem != null)
			{
				return cwoItem.GetWeight();
			}
			return 0;
		}
		#endregion

	}
}
