/*
 * Drives ColorRegionViewerModel through LoadSegments and checks the regions it builds. Measured
 * regions are laid out by patch number, with gaps and the tail filled by the paper reading.
 * Density-only readings are turned into Lab on a copy, other readings pass through unchanged, and
 * a measurement larger than the bar is refused. AssertRegion judges each region by width, display
 * colour and dud flag. SetUp builds fresh state for every test, and the event counter shows
 * whether a load completed.
 */
using System;
using System.Collections;
using ATSIICore;
using ATSIICore.Inks;
using ColorBar;
using NUnit.Framework;
using Util;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer
{
	/// <summary>
	/// Loads bar pairs through the model joined as a viewer joins it; the expected bar has four
	/// patches numbered 1 to 4 whose widths are 1 to 4.
	/// </summary>
	[TestFixture]
	public class ColorRegionViewerModelTest
	{
		private ColorRegionViewerModel model;
		private int loadedCount;
		private ColorData paper;
		private Patch[] patches;

		[SetUp]
		public void SetUp()
		{
			model = new ColorRegionViewerModel(new ColorCorrection(new DensityToLabBuilder()), new ColorRegionViewerHelper(new PatchUtility(), new ColorUtility()));
			loadedCount = 0;
			// Counts loaded events; a refused load leaves the count at 0.
			model.eColorBarsLoaded += delegate { loadedCount++; };
			paper = Reading(95, 0, -2);
			patches = new Patch[4];
			for (int index = 0; index < patches.Length; index++)
			{
				// Patch i gets number and width i+1 and expected Lab (60, 10i, -10), so each
				// expected colour differs.
				patches[index] = new Patch(null, Reading(60, 10 * index, -10), index + 1, 100, EPatchType.E_SOLID, false, index + 1);
			}
		}

		[Test]
		public void LoadSegmentsLaysOutMeasuredRegionsInPatchOrderAndFillsTheGapWithPaper()
		{
			ColorData[] readings = { Reading(20, 10, -10), Reading(40, 10, -10), Reading(80, 10, -10) };
			// The patches are given out of order (4, 1, 2) with patch 3 missing, and only patch 1
			// is a dud.
			Load(Measure(new PatchMeasured(patches[3], readings[2], 6, 10, false), new PatchMeasured(patches[0], readings[0], 0, 1, true), new PatchMeasured(patches[1], readings[1], 1, 3, false)), false);

			Assert.AreEqual(1, loadedCount);
			ArrayList regions = model.GetMeasuredColors().GetArrayList();
			Assert.AreEqual(4, regions.Count);
			AssertRegion(regions[0], 1, readings[0], true);
			AssertRegion(regions[1], 2, readings[1], false);
			// Patch 3 was not measured, so its region shows the paper passed to LoadSegments.
			AssertRegion(regions[2], 3, paper, false);
			AssertRegion(regions[3], 4, readings[2], false);
			// On the expected side, the same slot keeps the patch's own colour.
			AssertRegion(model.GetExpectedColors().GetArrayList()[2], 3, patches[2].ExpectedColorData, false);
		}

		[Test]
		public void LoadSegmentsFillsThePatchesAfterTheLastMeasuredOneWithPaper()
		{
			ColorData reading = Reading(20, 10, -10);
			Load(Measure(new PatchMeasured(patches[0], reading, 0, 1, false)), false);

			ArrayList regions = model.GetMeasuredColors().GetArrayList();
			Assert.AreEqual(4, regions.Count);
			AssertRegion(regions[0], 1, reading, false);
			AssertRegion(regions[1], 2, paper, false);
			// Patches 2 to 4 all fall after the last measured one, so they take the paper colour.
			AssertRegion(regions[3], 4, paper, false);
		}

		[Test]
		public void DensityOnlyReadingsAreCorrectedToLabAndTheSegmentPassedInIsLeftAlone()
		{
			// Built from densities only, with no Lab value set.
			ColorData cyan = new ColorData(1.3, 0.5, 0.1, 0, 0.6, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD);
			ColorData red = new ColorData(0.1, 1.4, 1.2, 0, 1.0, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD);
			MeasuredColorBarSegment measured = Measure(new PatchMeasured(patches[1], red, 1, 3, false), new PatchMeasured(patches[0], cyan, 0, 1, false));
			Load(measured, true);

			// Running the builder on the same readings and paper gives the Lab the model should
			// show: patch 1 is cyan, patch 2 red.
			ColorData[] lab = new DensityToLabBuilder().Build(new ColorData[] { cyan, red }, paper, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED);
			ArrayList regions = model.GetMeasuredColors().GetArrayList();
			AssertRegion(regions[0], 1, lab[0], false);
			AssertRegion(regions[1], 2, lab[1], false);
			// The segment passed in keeps its order and its objects, so correction works on a
			// copy.
			Assert.AreSame(red, measured[0].MeasuredColorData);
			Assert.AreSame(cyan, measured[1].MeasuredColorData);
		}

		[Test]
		public void ReadingsThatAreNotDensityOnlyAreCopiedAsTheyWere()
		{
			MeasuredColorBarSegment measured = Measure(new PatchMeasured(patches[1], Reading(40, 0, 0), 1, 3, false), new PatchMeasured(patches[0], Reading(20, 0, 0), 0, 1, false));
			// With densityOnly false, the result is a new segment holding the very same patch
			// objects in the order given, not sorted.
			MeasuredColorBarSegment copy = new ColorCorrection(new DensityToLabBuilder()).CorrectColorData(measured, paper, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED, false);

			Assert.AreNotSame(measured, copy);
			Assert.AreEqual(2, copy.Count);
			Assert.AreSame(measured[0], copy[0]);
			Assert.AreSame(measured[1], copy[1]);
		}

		[Test]
		public void MeasurementWithMorePatchesThanExpectedIsRefused()
		{
			// One expected patch set against two measured ones.
			patches = new Patch[] { patches[0] };
			MeasuredColorBarSegment measured = Measure(new PatchMeasured(patches[0], paper, 0, 1, false), new PatchMeasured(patches[0], paper, 1, 2, false));

			ApplicationException refusal = Assert.Throws<ApplicationException>(() => Load(measured, false));
			Assert.AreEqual("There were more measured patches then expected.", refusal.Message);
			// A refused load raises no loaded event.
			Assert.AreEqual(0, loadedCount);
		}

		[Test]
		public void RegionsCannotBeReadBeforeALoad()
		{
			// Neither list exists until LoadSegments has succeeded.
			Assert.Throws<ApplicationException>(() => model.GetExpectedColors());
			Assert.Throws<ApplicationException>(() => model.GetMeasuredColors());
		}

		private void Load(IMeasuredColorBarSegment measured, bool densityOnly)
		{
			// Uses the patches field as it stands, so a test that replaces it shrinks the expected
			// bar.
			model.LoadSegments(new ColorBarSegment(patches), new InkWellsInterface(), paper, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD, measured, densityOnly);
		}

		private static MeasuredColorBarSegment Measure(params PatchMeasured[] patchesMeasured)
		{
			MeasuredColorBarSegment measured = new MeasuredColorBarSegment();
			foreach (PatchMeasured patchMeasured in patchesMeasured)
			{
				measured.AddPatchMeasured(patchMeasured);
			}
			return measured;
		}

		private static ColorData Reading(double L, double a, double b)
		{
			return new ColorData(new CIELABCOORD(L, a, b), 0, 0, 0, 0, 0, EIllumObs.E_D50_2, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
		}

		private static void AssertRegion(object region, double width, ColorData reading, bool isDud)
		{
			ColorRegionWeightedObject cwo = (ColorRegionWeightedObject)region;
			Assert.AreEqual(width, cwo.GetWeight());
			// Colours are compared through the display conversion, so a region matches any reading
			// with the same Lab.
			Assert.AreEqual(new ColorUtility().GetDisplayColor(reading), cwo.DisplayColor);
			Assert.AreEqual(isDud, cwo.IsDud);
		}
	}
}
