/*
 * NUnit tests that drive ColorRegionViewerHelper against dynamic mocks of the patch utility, the
 * color utility and the color bar segments. Each test records the calls it expects, with their
 * arguments and return values, runs one helper method and checks the display color and width of
 * each resulting region. Tear down verifies the patch utility, color utility and measured segment
 * mocks, so any expected call on them that never happened fails the test.
 */
using System.Collections;
using System.Drawing;
using ATSIICore.Inks;
using ColorBar;
using NUnit.Framework;
using XRite.ColorEnumerations;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI;
using XRite.UI.Scalable.Control.ColorRegion;
using XRite.Utility.NMock;

namespace ColorRegionViewer
{
	[TestFixture]
	public class ColorRegionViewerHelperTest
	{
		#region Instance Variables
		private ColorRegionViewerHelper target;

		private XRiteDynamicMock expectedMock;
		private InkWellsInterface inkWells;
		private ATSIICore.ColorData paper;
		private EIllumObs illObs;
		private EDensityStatus status;
		private XRiteDynamicMock patchUtilityMock;
		private XRiteDynamicMock colorUtilityMock;
		private XRiteDynamicMock measuredMock;
		#endregion
		#region Test Set Up
		/// <summary>
		/// Runs before each test, so every test gets a fresh target and fresh mocks and recorded
		/// expectations cannot carry over between tests.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			expectedMock = new XRiteDynamicMock(typeof(IColorBarSegment));
			inkWells = new InkWellsInterface();
			paper = new ATSIICore.ColorData(20, 30, 40, 50, 60, EDensityStatus.E_UNSPECIFIED, ECalSpaceType.E_STANDARD);
			illObs = EIllumObs.E_D50_2;
			status = EDensityStatus.E_UNSPECIFIED;
			patchUtilityMock = new XRiteDynamicMock(typeof(IPatchUtility));
			colorUtilityMock = new XRiteDynamicMock(typeof(Util.IColorUtility));
			target = new ColorRegionViewerHelper((IPatchUtility)patchUtilityMock.MockInstance, (Util.IColorUtility) colorUtilityMock.MockInstance);
			measuredMock = new XRiteDynamicMock(typeof(IMeasuredColorBarSegment));
		}
		#endregion
		#region Test Tear Down
		[TearDown]
		public void Teardown()
		{
			// expectedMock is not verified here, so its recorded Patches and Count calls are not
			// checked when a test ends.
			patchUtilityMock.Verify();
			colorUtilityMock.Verify();
			measuredMock.Verify();
		}
		#endregion
		#region Tests
		[Test]
		public void TestConvertExpectedToColorRegionWeightedObjectArrayList()
		{
			// The third Patch argument becomes the region width, 10 and 20 here, which is what the
			// weights below are asserted against.
			Patch patch1 = new Patch(null, null, 10, 0, EPatchType.E_SOLID, false, 0);
			Patch patch2 = new Patch(null, null, 20, 0, EPatchType.E_SOLID, false, 1);
			ArrayList patches = new ArrayList(new Patch[] { patch1, patch2 });
			ATSIICore.ColorData colorData1 = new ATSIICore.ColorData(new CIELABCOORD(10, 20, 30), 10, 20, 30, 40, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			ATSIICore.ColorData colorData2 = new ATSIICore.ColorData(new CIELABCOORD(15, 30, 45), 15, 30, 45, 60, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			expectedMock.ExpectAndReturn("Patches", patches);
			// The recorded arguments must equal what the helper passes on, including E_INTERNAL
			// from the call below rather than the E_STANDARD held by paper.
			patchUtilityMock.ExpectAndReturn("GetPatchColorData", colorData1, patch1, inkWells, paper, illObs, status, ECalSpaceType.E_INTERNAL);
			// The helper takes only the display color from the color utility, and returning a
			// different color for each patch lets the asserts tell the two regions apart.
			colorUtilityMock.ExpectAndReturn("GetDisplayColor", Color.Red, colorData1);
			patchUtilityMock.ExpectAndReturn("GetPatchColorData", colorData2, patch2, inkWells, paper, illObs, status, ECalSpaceType.E_INTERNAL);
			colorUtilityMock.ExpectAndReturn("GetDisplayColor", Color.Blue, colorData2);
			ColorRegionWeightedObjectArrayList list = target.ConvertExpectedToColorRegionWeightedObjectArrayList((IColorBarSegment)expectedMock.MockInstance, inkWells, paper, illObs, status, ECalSpaceType.E_INTERNAL);
			Assert.IsNotNull(list);
			ArrayList weightedObjects = list.GetArrayList();
			Assert.AreEqual(2, weightedObjects.Count);
			ColorRegionWeightedObject cwo1 = weightedObjects[0] as ColorRegionWeightedObject;
			ColorRegionWeightedObject cwo2 = weightedObjects[1] as ColorRegionWeightedObject;
			Assert.IsNotNull(cwo1);
			Assert.IsNotNull(cwo2);
			Assert.AreEqual(Color.Red, cwo1.DisplayColor);
			Assert.AreEqual(10, cwo1.GetWeight());
			Assert.AreEqual(Color.Blue, cwo2.DisplayColor);
			Assert.AreEqual(20, cwo2.GetWeight());
		}
		[Test]
		public void TestConvertMeasuredToColorRegionWeightedObjectArrayList()
		{
			// Non Dud Patch
			Patch patch1 = new Patch(null, null, 10, 0, EPatchType.E_SOLID, false, 1);
			// The measured patches below have consecutive patch numbers, so no gap arises. No
			// empty-space region is expected, and only two GetDisplayColor calls are recorded.
			Patch patch2 = new Patch(null, null, 20, 0, EPatchType.E_SOLID, false, 2);
			ArrayList patches = new ArrayList(new Patch[] { patch1, patch2 });
			// Empty Space Color Data
			ATSIICore.ColorData emptySpaceColorData = new ATSIICore.ColorData(new CIELABCOORD(10, 20, 30), 10, 20, 30, 40, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			// The measured regions take their weights from this expected list, 10 and 20, rather
			// than from the measured patches themselves.
			ColorRegionWeightedObjectArrayList expectedColors = new ColorRegionWeightedObjectArrayList();
			ColorRegionWeightedObject cwo1 = new ColorRegionWeightedObject(10, Color.Red, false, new ColorLabCh(5, 10, 20, 15, 25), new DENSITYSTRUCT_NS());
			ColorRegionWeightedObject cwo2 = new ColorRegionWeightedObject(20, Color.Blue, false, new ColorLabCh(30, 35, 40, 45, 50), new DENSITYSTRUCT_NS());
			expectedColors.Add(cwo1);
			expectedColors.Add(cwo2);
			// Non Dud Color Data
			ATSIICore.ColorData colorData1 = new ATSIICore.ColorData(new CIELABCOORD(10, 20, 30), 10, 20, 30, 40, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			ATSIICore.ColorData colorData2 = new ATSIICore.ColorData(new CIELABCOORD(15, 30, 45), 15, 30, 45, 60, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			// Non Dud Patch Measured
			PatchMeasured pm1 = new PatchMeasured(patch1, colorData1, 0, 10, false);
			PatchMeasured pm2 = new PatchMeasured(patch2, colorData2, 10, 20, false);
			// Count is recorded on both segments for the helper's up-front size check. Equal
			// counts pass that check.
			measuredMock.ExpectAndReturn("Count", 2);
			expectedMock.ExpectAndReturn("Count", 2);
			expectedMock.ExpectAndReturn("Patches", patches);
			// Recorded per index in the order in which the helper makes the calls: existence
			// check, indexer read, then display color lookup.
			measuredMock.ExpectAndReturn("DoesPatchMeasuredExist", true, 0);
			// The indexer is recorded under the name Item, with the index as its argument.
			measuredMock.ExpectAndReturn("Item", pm1, 0);
			colorUtilityMock.ExpectAndReturn("GetDisplayColor", Color.Red, colorData1);
			measuredMock.ExpectAndReturn("DoesPatchMeasuredExist", true, 1);
			measuredMock.ExpectAndReturn("Item", pm2, 1);
			colorUtilityMock.ExpectAndReturn("GetDisplayColor", Color.Blue, colorData2);

			ColorRegionWeightedObjectArrayList list = target.ConvertMeasuredToColorRegionWeightedObjectArrayList((IColorBarSegment)expectedMock.MockInstance, (IMeasuredColorBarSegment)measuredMock.MockInstance, emptySpaceColorData, expectedColors);
			Assert.IsNotNull(list);
			ArrayList weightedObjects = list.GetArrayList();
			Assert.AreEqual(2, weightedObjects.Count);
			ColorRegionWeightedObject cwoActual1 = weightedObjects[0] as ColorRegionWeightedObject;
			ColorRegionWeightedObject cwoActual2 = weightedObjects[1] as ColorRegionWeightedObject;
			Assert.IsNotNull(cwoActual1);
			Assert.IsNotNull(cwoActual2);
			Assert.AreEqual(Color.Red, cwoActual1.DisplayColor);
			Assert.AreEqual(10, cwoActual1.GetWeight());
			Assert.AreEqual(Color.Blue, cwoActual2.DisplayColor);
			Assert.AreEqual(20, cwoActual2.GetWeight());
		}
		[Test]
		public void TestCreateEmptySpaceColorRegionWeightedObject()
		{
			ATSIICore.ColorData colorData = new ATSIICore.ColorData(new CIELABCOORD(10, 20, 30), 10, 20, 30, 40, 50, illObs, status, ECalSpaceType.E_STANDARD, DeviceMeasurementCondition.E_UNDEFINED, DeviceMeasurementCondition.E_UNDEFINED);
			Color color = Color.Blue;
			colorUtilityMock.ExpectAndReturn("GetDisplayColor", color, colorData);
			// A width of 5 should pass straight through as the weight, and an empty-space region
			// is never flagged as a dud.
			ColorRegionWeightedObject cwo = target.CreateEmptySpaceColorRegionWeightedObject(colorData, 5);
			Assert.AreEqual(color, cwo.DisplayColor);
			Assert.AreEqual(5, cwo.GetWeight());
			Assert.IsFalse(cwo.IsDud);
		}
		#endregion
	}
}
