using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The grabbed item is the code's own (set on a press); the table's items are made in the tweak.</summary>
	static void PrepareGameKitchen()
	{
		Engine.NotFilled.Add(typeof(KitchenItem));
	}

	/// <summary>
	/// The kitchen: camera at the origin, the table along the bottom with the fifteen items (named as the rounds'
	/// option lists name them), the blender in the middle with its zones as trigger boxes. Dropped items rest where
	/// they land above the blender (the stand-in moves no rigid bodies), so the blend zone reaches up to there,
	/// and so does the overflow zone at its top: an item at rest there fills the blender.
	/// </summary>
	static void TweakGameKitchen()
	{
		GameKitchen game = Find<GameKitchen>();
		KitchenItemsContainer container = game.kitchenItemsContainer;
		container.transform.localPosition = new Vector3(0, -768, -20);
		FieldInfo[] fields = typeof(KitchenItemsContainer).GetFields().Where(f => f.FieldType == typeof(KitchenItem)).ToArray();
		KitchenItem[] items = new KitchenItem[fields.Length];
		Engine.Build(() =>
		{
			for (int i = 0; i < fields.Length; i++)
			{
				GameObject go = new GameObject(fields[i].Name.TrimEnd('1', '2', '3'), typeof(KitchenItem));
				go.transform.SetParent(container.transform, false);
				items[i] = go.GetComponent<KitchenItem>();
			}
		});
		for (int i = 0; i < fields.Length; i++)
		{
			fields[i].SetValue(container, items[i]);
			items[i].posStart = new Vector3((i < 8 ? -950 : 440) + (i % 4) * 170, i % 8 < 4 ? 200 : 380, 0);
			items[i].transform.localPosition = items[i].posStart;
			items[i].scaleSize = 0.6f;
			items[i].grabCollider.enabled = false;
			items[i].physicsCollider.enabled = false;
		}
		KitchenBlender blender = game.kitchenBlender;
		Zone(blender.dropZone, 0, 200, 600, 1000);
		Zone(blender.blendZone, 0, 200, 500, 900);
		Zone(blender.tableZone, 0, -534, 2048, 468);
		Zone(HomeChild<PolygonCollider2D>(blender, "OverflowZone"), 0, 550, 500, 200);
		Zone(HomeChild<PolygonCollider2D>(blender, "PhysicsBox"), 0, 200, 500, 900);
		Object.DestroyImmediate(blender.blenderContent.blenderSplatters.gameObject);
		blender.blenderContent.blenderSplatters = blender.blenderSplatters;
		FateSequenceData blend = new FateSequenceData { name = "Blend", length = 1 };
		blend.triggers.Add(new FateTriggerData { name = "Splatter", time = 0.5f });
		blender.blenderContent.fateAnimator.sequences.Add(blend);
		blender.colorGreen = game.arrowsContainer.arrowLeft.colorGreen = game.arrowsContainer.arrowRight.colorGreen = new Color(0.4f, 0.8f, 0.2f);
		blender.colorRed = game.arrowsContainer.arrowLeft.colorRed = game.arrowsContainer.arrowRight.colorRed = new Color(0.9f, 0.2f, 0.2f);
		blender.colorOrange = game.arrowsContainer.arrowLeft.colorOrange = game.arrowsContainer.arrowRight.colorOrange = new Color(1f, 0.6f, 0.1f);
		blender.colorYellow = game.arrowsContainer.arrowLeft.colorYellow = game.arrowsContainer.arrowRight.colorYellow = new Color(1f, 0.9f, 0.2f);
		game.arrowsContainer.arrowLeft.colorWhite = game.arrowsContainer.arrowRight.colorWhite = Color.white;
	}

	/// <summary>A trigger box of the blender, centred at (x, y) in world units.</summary>
	static void Zone(PolygonCollider2D zone, float x, float y, float width, float height)
	{
		zone.transform.position = new Vector3(x, y, 0);
		zone.points = new[] { new Vector2(-width / 2, -height / 2), new Vector2(width / 2, -height / 2), new Vector2(width / 2, height / 2), new Vector2(-width / 2, height / 2) };
		zone.isTrigger = true;
	}
}
