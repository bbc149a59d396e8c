/*
 * Checks the dud finder over small region lists: whether any dud exists, stepping forward to the
 * next dud with wrap-around, and that replacing the list empties the one it held.
 */
using System.Drawing;
using NUnit.Framework;
using XRite.ColorEnumerations.ColorStructs;
using XRite.UI;
using XRite.UI.Scalable.Control.ColorRegion;

namespace ColorRegionViewer
{
	[TestFixture]
	public class ColorRegionViewerDudFinderModelTest
	{
		[Test]
		public void DoesDudExistOnlyWithAListHoldingADud()
		{
			ColorRegionViewerDudFinderModel noList = new ColorRegionViewerDudFinderModel();
			Assert.IsFalse(noList.DoesDudExist());
			// With no list, the index given back is the one passed in.
			Assert.AreEqual(2, noList.GetNextDudIndex(2));
			Assert.IsFalse(new ColorRegionViewerDudFinderModel(Regions(false, false)).DoesDudExist());
			Assert.IsTrue(new ColorRegionViewerDudFinderModel(Regions(false, true)).DoesDudExist());
		}

		[Test]
		public void GetNextDudIndexStepsForwardAndWrapsPastTheLastPatch()
		{
			ColorRegionViewerDudFinderModel finder = new ColorRegionViewerDudFinderModel(Regions(true, false, false, true, false));
			Assert.AreEqual(3, finder.GetNextDudIndex(0));
			// Past the last dud the search wraps to the first one; from 4 nothing lies ahead, so
			// the result is 0 again.
			Assert.AreEqual(0, finder.GetNextDudIndex(3));
			Assert.AreEqual(0, finder.GetNextDudIndex(4));
		}

		[Test]
		public void GetNextDudIndexStaysPutWhenNoOtherDudExists()
		{
			// The only dud is at the start index, so the search comes back to 1.
			Assert.AreEqual(1, new ColorRegionViewerDudFinderModel(Regions(false, true, false)).GetNextDudIndex(1));
		}

		[Test]
		public void UpdateMeasuredColorRegionObjectsEmptiesTheListItHeld()
		{
			ColorRegionWeightedObjectArrayList old = Regions(true);
			ColorRegionViewerDudFinderModel finder = new ColorRegionViewerDudFinderModel(old);
			finder.UpdateMeasuredColorRegionObjects(Regions(false, false));

			// The update empties the old list, so a caller must not keep using it.
			Assert.AreEqual(0, old.GetArrayList().Count);
			Assert.IsFalse(finder.DoesDudExist());

			ColorRegionWeightedObjectArrayList same = Regions(false, true);
			finder.UpdateMeasuredColorRegionObjects(same);
			// Giving the same list again does not empty it: it still holds both regions.
			finder.UpdateMeasuredColorRegionObjects(same);
			Assert.AreEqual(2, same.GetArrayList().Count);
			Assert.AreEqual(1, finder.GetNextDudIndex(0));
		}

		private static ColorRegionWeightedObjectArrayList Regions(params bool[] duds)
		{
			ColorRegionWeightedObjectArrayList regions = new ColorRegionWeightedObjectArrayList();
			foreach (bool dud in duds)
			{
				// Every region has width 1 and is white; only the dud flag differs.
				regions.Add(new ColorRegionWeightedObject(1, Color.White, dud, new ColorLabCh(100, 0, 0, 0, 0), new DENSITYSTRUCT_NS()));
			}
			return regions;
		}
	}
}
