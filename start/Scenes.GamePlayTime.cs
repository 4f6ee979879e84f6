using System.Linq;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>The grabbed toy is the code's own (set on a press); the rounds' toys are made in the tweak.</summary>
	static void PrepareGamePlayTime()
	{
		Engine.NotFilled.Add(typeof(PlaytimeBinItem));
	}

	/// <summary>
	/// Playtime: the two bins at the bottom, each with a trigger sensor over it, its icon and walls hidden; one hidden
	/// child of the rounds container per round of the level data, named after its NAME, holding its toys in a row at
	/// the top, each named as the round's lists name it. The level data fills its table in Start, run here to read it.
	/// </summary>
	static void TweakGamePlayTime()
	{
		typeof(PlaytimeLevelData).GetMethod("Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Find<PlaytimeLevelData>(), null);
		PlaytimeRoundsContainer container = Find<PlaytimeRoundsContainer>();
		PlaytimeBin[] bins = { container.playtimeBinLeft, container.playtimeBinRight };
		for (int i = 0; i < bins.Length; i++)
		{
			bins[i].transform.position = new Vector3(i == 0 ? -500 : 500, -450, 0);
			BoxCollider2D sensor = bins[i].binSensor.AddComponent<BoxCollider2D>();
			sensor.isTrigger = true;
			sensor.size = new Vector2(600, 400);
			bins[i].binSensor.AddComponent<Rigidbody2D>().isKinematic = true;
			bins[i].colorDefaultFront = bins[i].colorDefaultBack = Color.white;
			bins[i].binIcon.gameObject.SetActive(false);
			bins[i].binWallSmall.SetActive(false);
			bins[i].binWallLarge.SetActive(false);
		}
		foreach (PlaytimeData data in PlaytimeLevelData.playtimeDictionary.Values)
		{
			GameObject round = new GameObject(data.NAME, typeof(PlaytimeRound));
			round.transform.SetParent(container.transform, false);
			string[] toys = data.BIN_ITEMS_LEFT.Concat(data.BIN_ITEMS_RIGHT).ToArray();
			for (int i = 0; i < toys.Length; i++)
			{
				GameObject toy = new GameObject(toys[i], typeof(PlaytimeBinItem), typeof(tk2dUIItem), typeof(BoxCollider2D));
				toy.transform.SetParent(round.transform, false);
				toy.transform.localPosition = new Vector3(-750 + 300 * i, 300, 0);
				toy.GetComponent<BoxCollider2D>().size = new Vector2(150, 150);
			}
			round.SetActive(false);
		}
	}
}
