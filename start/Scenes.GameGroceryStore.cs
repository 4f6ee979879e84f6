using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The hard rounds' items and the letter the child taps on each (the prefabs hold one letter object per occurrence).</summary>
	static readonly string[] groceryLetters = { "noodles O", "cheese E", "apple_sauce A", "peanut_butter T", "pineapple P", "graham_crackers R" };

	/// <summary>The items are prefabs (the code sets the belt's current, old and grabbed item itself); the belt, register and bag reach each other.</summary>
	static readonly System.Type[] groceryNotFilled = { typeof(GroceryStoreItem), typeof(GroceryStoreBelt), typeof(GroceryStoreRegister), typeof(GroceryStoreGroceryBag) };

	static void PrepareGameGroceryStore()
	{
		Engine.NotFilled.UnionWith(groceryNotFilled);
	}

	/// <summary>
	/// The Grocery Store: the belt at the lower right corner (its items sit 220 up, its pieces run left from 0, and
	/// a held item is placed at the pointer less half the screen), the register and counter above it, the bag and
	/// table off to the right at the centre; the bag's button, named GroceryBag as the items' trigger looks for it,
	/// is the drop zone on the bag's front. The belt piece and the thirteen items are prefabs.
	/// </summary>
	static void TweakGameGroceryStore()
	{
		GameGroceryStore game = Find<GameGroceryStore>();
		Engine.Build(() =>
		{
			new GameObject("Belt", typeof(GroceryStoreBelt)).transform.SetParent(game.transform, false);
			new GameObject("Register", typeof(GroceryStoreRegister)).transform.SetParent(game.transform, false);
			new GameObject("GroceryStoreGroceryBag", typeof(GroceryStoreGroceryBag)).transform.SetParent(game.transform, false);
		});
		GroceryStoreBelt belt = game.belt = game.GetComponentInChildren<GroceryStoreBelt>();
		GroceryStoreRegister register = game.register = game.GetComponentInChildren<GroceryStoreRegister>();
		GroceryStoreGroceryBag bag = game.groceryBag = game.GetComponentInChildren<GroceryStoreGroceryBag>();
		belt.register = bag.register = register;
		belt.groceryBag = register.groceryBag = bag;
		register.belt = bag.belt = belt;
		belt.transform.localPosition = new Vector3(1024, -768, 0);
		register.transform.localPosition = new Vector3(-580, 0, 0);
		game.gameCounter.transform.localPosition = new Vector3(0, 600, 0);
		// The belt reads its round's data from the first frame: the scene holds it serialized, all zero.
		belt.currentGroceryStoreData = new GroceryStoreData();

		bag.groceryBagBtn.name = "GroceryBag";
		bag.groceryBagBtn.transform.SetParent(bag.bagFront.transform, false);
		BoxCollider2D drop = bag.groceryBagBtn.gameObject.AddComponent<BoxCollider2D>();
		drop.size = new Vector2(500, 500);
		drop.isTrigger = true;

		belt.groceryStoreBeltPiece = Resources.Load("GroceryStore/GroceryStoreBeltPiece", typeof(GroceryStoreBeltPiece)) as GroceryStoreBeltPiece;
		Transform items = ((GameObject)Resources.Load("GroceryStore/GroceryStoreItems", typeof(GameObject))).transform;
		foreach (FieldInfo f in ItemFields()) f.SetValue(belt, items.Find(SnakeCase(f.Name)).GetComponent<GroceryStoreItem>());
		Engine.NotFilled.ExceptWith(groceryNotFilled);
	}

	/// <summary>The belt's thirteen item prefabs (all its item fields but the current and the old one).</summary>
	static FieldInfo[] ItemFields()
	{
		return typeof(GroceryStoreBelt).GetFields().Where(f => f.FieldType == typeof(GroceryStoreItem) && f.Name != "currentItem" && f.Name != "oldItem").ToArray();
	}

	/// <summary>"chickenNoodleSoup" -> "chicken_noodle_soup", the names the level data gives the items.</summary>
	static string SnakeCase(string field)
	{
		return string.Concat(field.Select(c => char.IsUpper(c) ? "_" + char.ToLowerInvariant(c) : c.ToString()));
	}

	/// <summary>A belt tile: grey, light or dark.</summary>
	static void PrefabGroceryStoreBeltPiece(GameObject prefab)
	{
		GroceryStoreBeltPiece piece = prefab.GetComponent<GroceryStoreBeltPiece>();
		piece.colorLightGrey = new Color(0.8f, 0.8f, 0.8f);
		piece.colorDarkGrey = new Color(0.6f, 0.6f, 0.6f);
	}

	/// <summary>
	/// The item prefabs, one child each, named as the level data names them: a trigger the bag's zone meets, a
	/// word object per word of its name, and, on a hard round's item, a letter object named after the letter for
	/// each time it is in the words, with a mask box over it.
	/// </summary>
	static void PrefabGroceryStoreItems(GameObject prefab)
	{
		foreach (FieldInfo f in ItemFields())
		{
			string name = SnakeCase(f.Name);
			GroceryStoreItem item = null;
			Engine.Build(() =>
			{
				GameObject go = new GameObject(name, typeof(GroceryStoreItem), typeof(Rigidbody2D));
				go.transform.SetParent(prefab.transform, false);
				item = go.GetComponent<GroceryStoreItem>();
			});
			Object.DestroyImmediate(item.GetComponent<BoxCollider2D>());
			item.GetComponent<Rigidbody2D>().isKinematic = true;
			PolygonCollider2D body = item.gameObject.AddComponent<PolygonCollider2D>();
			body.points = new[] { new Vector2(-150, -150), new Vector2(150, -150), new Vector2(150, 150), new Vector2(-150, 150) };
			body.isTrigger = true;
			item.textColorBase = Color.black;
			item.textColorActive = new Color(0.2f, 0.6f, 0.2f);

			string[] words = name.ToUpperInvariant().Split('_');
			string letter = groceryLetters.Where(l => l.StartsWith(name + " ")).Select(l => l.Substring(name.Length + 1)).FirstOrDefault();
			int letters = letter == null ? 0 : string.Concat(words).Count(c => c.ToString() == letter);
			item.textItemsArray = TextItems(item, words.Select((w, i) => new { w, i }).ToDictionary(x => x.w + "|" + x.i, x => new Vector3(0, 100 - 80 * x.i, -1)));
			item.letterItemsArray = TextItems(item, Enumerable.Range(0, letters).ToDictionary(i => letter + "|" + i, i => new Vector3(-100 + 60 * i, 100, -2)));
			item.letterMaskBoxArray = item.letterItemsArray.Select(l =>
			{
				tk2dSlicedSprite mask = new GameObject("LetterMask").AddComponent<tk2dSlicedSprite>();
				mask.transform.SetParent(item.transform, false);
				mask.transform.localPosition = l.transform.localPosition + new Vector3(0, 0, 0.5f);
				return mask;
			}).ToArray();
		}
	}

	/// <summary>Tappable text objects of an item, by "name|n" and place.</summary>
	static GroceryStoreTextItem[] TextItems(GroceryStoreItem item, System.Collections.Generic.Dictionary<string, Vector3> places)
	{
		GroceryStoreTextItem[] made = new GroceryStoreTextItem[places.Count];
		Engine.Build(() =>
		{
			int i = 0;
			foreach (var place in places)
			{
				GameObject go = new GameObject(place.Key.Split('|')[0], typeof(GroceryStoreTextItem), typeof(BoxCollider2D));
				go.transform.SetParent(item.transform, false);
				go.transform.localPosition = place.Value;
				made[i++] = go.GetComponent<GroceryStoreTextItem>();
			}
		});
		return made;
	}
}
