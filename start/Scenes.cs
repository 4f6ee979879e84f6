using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start's short table of the scenes: which scripts each scene's root objects hold, by the names the code
/// passes to Application.LoadLevel. The engine stand-in fills each null serialized reference with a child
/// object named after its field; the tweaks set what a scene file would hold beyond that.
/// </summary>
public static partial class Scenes
{
	static readonly Dictionary<string, Type[][]> table = new Dictionary<string, Type[][]>
	{
		{ "ScreenInit", new[]
			{
				new[] { typeof(ScreenInit) },
				new[] { typeof(ULSGooglePlay) },
				new[] { typeof(SaveManager) },
				new[] { typeof(SoundManager) },
				new[] { typeof(MMSManager) },
				new[] { typeof(BlackBox), typeof(tk2dSlicedSprite), typeof(BoxCollider2D) },
				new[] { typeof(PMDebugger) },
				new[] { typeof(TooltipManager) },
				new[] { typeof(PMGoogleAnalytics) },
				new[] { typeof(CuriousFacebook) },
			}
		},
		{ "ScreenHome", Screen(typeof(ScreenHome)) },
		{ "ScreenMessages", Screen(typeof(ScreenMessages)) },
		{ "ScreenCredits", Screen(typeof(ScreenCredits)) },
		{ "ScreenMoreApps", new[] { new[] { typeof(MAAppManager), typeof(MAJsonDownloader), typeof(MAJParser), typeof(MAResManager) } }.Concat(Screen(typeof(ScreenMoreApps))).ToArray() },
		{ "GameHub", Screen(typeof(GameHub)) },
		{ "GameAtTheZoo", Screen(typeof(GameAtTheZoo), typeof(ZooLevelData)) },
		{ "GameKitchen", Screen(typeof(GameKitchen), typeof(KitchenLevelData)) },
		{ "GameBathTime", Screen(typeof(GameBathTime), typeof(BathTimeLevelData)) },
		{ "GameInTheGarden", Screen(typeof(GameInTheGarden), typeof(GardenLevelData)) },
		{ "GameGroceryStore", Screen(typeof(GameGroceryStore), typeof(GroceryStoreLevelData)) },
		{ "GameRestaurant", Screen(typeof(GameRestaurant), typeof(RestaurantLevelData)) },
		{ "GamePlayground", Screen(typeof(GamePlayground), typeof(PlaygroundLevelData)) },
		{ "GamePlayTime", Screen(typeof(GamePlaytime), typeof(PlaytimeLevelData)) },
		{ "GameAtAParty", Screen(typeof(GameAtAParty), typeof(AtAPartyLevelData)) },
		{ "GameLibrary", Screen(typeof(GameLibrary), typeof(LibraryLevelData), typeof(LibraryBookLevelData)) },
		{ "GameInTheCar", Screen(typeof(GameInTheCar), typeof(CarLevelData)) },
		{ "GameInTown", Screen(typeof(GameInTown), typeof(InTownLevelData)) },
		{ "GameOnABusOrTrain", Screen(typeof(GameOnABusOrTrain), typeof(OnABusOrTrainLevelData)) },
		{ "GameStickers", Screen(typeof(GameStickers)) },
	};

	public static IEnumerable<string> Names { get { return table.Keys; } }

	/// <summary>A screen or game: its controller with the tk2dUIManager the base class expects, and its level data.</summary>
	static Type[][] Screen(params Type[] scripts)
	{
		return new[] { new[] { scripts[0], typeof(tk2dUIManager) }.Concat(scripts.Skip(1)).ToArray() };
	}

	/// <summary>A component of the scene being built, on an active object or not.</summary>
	public static T Find<T>() where T : Component
	{
		foreach (GameObject root in built) 
		{
			T found = root.GetComponentsInChildren<T>(true).FirstOrDefault();
			if (found != null) return found;
		}
		return null;
	}

	static List<GameObject> built = new List<GameObject>();

	static void Call(string method, params object[] args)
	{
		MethodInfo m = typeof(Scenes).GetMethod(method, BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public);
		if (m != null) m.Invoke(null, m.GetParameters().Length == 0 ? null : args);
	}

	/// <summary>The engine's prefab builder: Prefab&lt;Name&gt;(GameObject), by the last part of the path without spaces.</summary>
	public static void BuildPrefab(string path, GameObject prefab)
	{
		Call("Prefab" + System.IO.Path.GetFileName(path).Replace(" ", string.Empty), prefab);
	}

	/// <summary>
	/// The engine's scene builder: the roots of the table. A scene's own file (Scenes.&lt;Scene&gt;.cs) may hold
	/// Prepare&lt;Scene&gt;, run before the build (types the engine must leave unfilled), and Tweak&lt;Scene&gt;, run once
	/// the references are filled and before Awake: what the scene file holds beyond that.
	/// </summary>
	public static void Build(string name)
	{
		Type[][] roots = table[name];
		Call("Prepare" + name);
		Engine.Build(() => { built = roots.Select(types => new GameObject(types[0].Name, types)).ToList(); }, () => Call("Tweak" + name));
	}
}
