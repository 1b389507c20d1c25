/*
 * These tests build small object hierarchies and single values, pass them through the static
 * helpers, and check the results. They cover recursive hierarchy walks, component helpers applied
 * with and without the component present, a list shuffle, range checks with each bound rule, bit
 * operations on a byte, color conversion and the screen aspect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The utility helpers, through the engine stand-in.
/// </summary>
public class ZUtilsTests
{
	[Fact]
	public void HierarchyHelpersReachEveryChild()
	{
		GameObject root = new GameObject("root");
		GameObject child = new GameObject("child");
		GameObject grandChild = new GameObject("grandChild");
		GameObject second = new GameObject("second");
		child.transform.SetParent(root.transform);
		grandChild.transform.SetParent(child.transform);
		second.transform.SetParent(root.transform);

		// In the expected order, a child's descendants come before the child itself, and one
		// branch finishes before the next sibling starts.
		Assert.Equal(new[] { grandChild.transform, child.transform, second.transform }, ZUtils.GetChildren(root.transform));
		ZUtils.SetActiveRecursively(root, false);
		ZUtils.SetLayerRecursively(root, 5);
		// The loop checks the root as well as every descendant, so both recursive calls must
		// include the object passed in.
		foreach(GameObject obj in new[] { root, child, grandChild, second })
		{
			Assert.False(obj.activeSelf);
			Assert.Equal(5, obj.layer);
		}
	}

	[Fact]
	public void ComponentHelpersActOnlyWhereTheComponentIs()
	{
		GameObject with = new GameObject("with");
		SpriteCollider collider = with.AddComponent<SpriteCollider>();
		GameObject without = new GameObject("without");

		ZUtils.EnableComponentIfExists<SpriteCollider>(with, false);
		// An object without the component must be skipped without throwing.
		ZUtils.EnableComponentIfExists<SpriteCollider>(without, false);
		Assert.False(collider.enabled);
		ZUtils.DestroyComponentIfExists<SpriteCollider>(with);
		ZUtils.DestroyComponentIfExists<SpriteCollider>(without);
		Assert.Null(with.GetComponent<SpriteCollider>());
	}

	[Fact]
	public void ListAndNumberHelpers()
	{
		List<int> items = Enumerable.Range(0, 20).ToList();
		ZUtils.RandomizeList(ref items);
		// Sorting the shuffled list back to 0..19 shows that no item was lost or duplicated.
		Assert.Equal(Enumerable.Range(0, 20), items.OrderBy(i => i));

		// 5 sits on the lower bound, so it counts only under MIN_INCLUSIVE and BOTH_INCLUSIVE. 10
		// sits on the upper bound, which MIN_INCLUSIVE excludes.
		Assert.True(ZUtils.IsValueInBetween(5, 5, 10, ZUtils.COMPARISION_TYPES.MIN_INCLUSIVE));
		Assert.True(ZUtils.IsValueInBetween(5, 5, 10, ZUtils.COMPARISION_TYPES.BOTH_INCLUSIVE));
		Assert.False(ZUtils.IsValueInBetween(5, 5, 10, ZUtils.COMPARISION_TYPES.MAX_INCLUSIVE));
		Assert.False(ZUtils.IsValueInBetween(10f, 5f, 10f, ZUtils.COMPARISION_TYPES.MIN_INCLUSIVE));

		byte bits = 0;
		// Setting bit 3 gives 1 << 3 = 8.
		ZUtils.SetBit(ref bits, 3);
		Assert.Equal(8, bits);
		Assert.True(ZUtils.IsBitSet(ref bits, 3));
		// Filling gives 255, and clearing bit 0 then leaves 254.
		ZUtils.FillByte(ref bits);
		ZUtils.ClearBit(ref bits, 0);
		Assert.Equal(254, bits);
		ZUtils.ClearByte(ref bits);
		Assert.True(ZUtils.IsByteEmpty(ref bits));

		// Channels given in 0–255 become 0–1: 255 → 1 and 128 → 128/255 ≈ 0.502. Alpha comes out
		// as 1.
		Color color = ZUtils.GetRGBColor(255, 128, 0);
		Assert.Equal(1f, color.r);
		Assert.Equal(0.502f, color.g, 3);
		Assert.Equal(1f, color.a);

		// The stand-in's screen is 1920x1080.
		Assert.Equal(16f / 9f, ZUtils.screenAspect(), 3);
	}
}
