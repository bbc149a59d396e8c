/*
 * Builds the viewer model from the same concrete parts the tests use, loads a five-patch expected
 * bar with a four-patch measurement taken out of order, and prints both region lists from the
 * loaded event. It then hands the measured regions to a dud finder and prints three steps. The
 * handler must be attached before LoadSegments, because the regions can only be read after a load.
 */
using System;
using ATSIICore;
using ATSIICore.Inks;
using ColorBar;
using ColorRegionViewer;
using Util;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI.Scalable.Control.ColorRegion;

namespace Example
{
	/// <summary>
	/// Joins the library's classes as a viewer would, loads a small bar and its measurement, and
	/// prints the regions and the steps from one dud to the next.
	/// </summary>
	public static class Program
	{
		public static void Main()
		{
			ColorRegionViewerModel model = new ColorRegionViewerModel(new ColorCorrection(new DensityToLabBuilder()), new ColorRegionViewerHelper(new PatchUtility(), new ColorUtility()));
			// Reading regions before a load throws, so printing waits for this event, which a
			// successful load raises once.
			model.eColorBarsLoaded += delegate
			{
				Print("Expected", model.GetExpectedColors());
				Print("Measured", model.GetMeasuredColors());
			};

			ColorData paper = Reading(95, 0, -2);
			// Yellow is never measured, so its measured region takes the paper reading. Paper has
			// no expected data, so its expected region shows the paper colour too.
			Patch[] patches =
			{
				new Patch("Cyan", Reading(55, -37, -50), 6, 100, EPatchType.E_SOLID, false, 1),
				new Patch("Magenta", Reading(48, 74, -3), 6, 100, EPatchType.E_SOLID, false, 2),
				new Patch("Yellow", Reading(89, -5, 93), 6, 100, EPatchType.E_SOLID, false, 3),
				new Patch("Black", Reading(16, 0, 0), 6, 100, EPatchType.E_SOLID, false, 4),
				new Patch("Paper", null, 4, 0, EPatchType.E_SOLID, true, 5),
			};
			// Out of patch-number order, yellow not measured, magenta and paper duds.
			MeasuredColorBarSegment measured = new MeasuredColorBarSegment();
			measured.AddPatchMeasured(new PatchMeasured(patches[4], Reading(80, 3, 12), 24, 28, true));
			measured.AddPatchMeasured(new PatchMeasured(patches[0], Reading(56, -36, -48), 0, 6, false));
			measured.AddPatchMeasured(new PatchMeasured(patches[3], Reading(18, 1, 1), 18, 24, false));
			measured.AddPatchMeasured(new PatchMeasured(patches[1], Reading(52, 60, -8), 6, 12, true));

			// With densityOnly false, the readings' Lab values are used as given rather than
			// rebuilt from densities.
			model.LoadSegments(new ColorBarSegment(patches), new InkWellsInterface(), paper, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD, measured, false);

			ColorRegionViewerDudFinderModel dudFinder = new ColorRegionViewerDudFinderModel(model.GetMeasuredColors());
			Console.Write("Dud steps from index 0:");
			int index = 0;
			// Measured regions run in patch order with duds at 1 and 4, so from 0 the steps go to
			// 1, then 4, then wrap back to 1.
			for (int step = 0; step < 3; step++)
			{
				index = dudFinder.GetNextDudIndex(index);
				Console.Write(" " + index);
			}
			Console.WriteLine();
		}

		private static ColorData Reading(double L, double a, double b)
		{
			return new ColorData(new CIELABCOORD(L, a, b), 0, 0, 0, 0, 0, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
		}

		private static void Print(string title, ColorRegionWeightedObjectArrayList regions)
		{
			Console.WriteLine(title + " regions:");
			foreach (ColorRegionWeightedObject region in regions.GetArrayList())
			{
				Console.WriteLine("  width {0,3} mm  colour #{1:X2}{2:X2}{3:X2}{4}", region.GetWeight(), region.DisplayColor.R, region.DisplayColor.G, region.DisplayColor.B, region.IsDud ? "  dud" : "");
			}
		}
	}
}
