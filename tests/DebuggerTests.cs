/*
 * Tests the debug panel, the handling of a received push and the loading of the Android expansion
 * file. BootIntoParty writes debugParams.txt on a new device before Player.Boot, so the panel
 * reads its jump and mute lines at startup. It then waits until GameAtAParty is loaded and the
 * panel reports canDebug. LoggedSince looks only at log lines after the static mark, so a test
 * sets mark before the event it checks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Parse;
using UnityEngine;
using Xunit;

/// <summary>The debug panel (PMDebugger, PMRadioBtn), push notifications (PushBehaviour) and the expansion file (ULSGooglePlay).</summary>
public class DebuggerTests
{
	static int mark;

	/// <summary>
	/// The list is read under a lock on itself, and Skip(mark) passes over every line logged before
	/// mark was set.
	/// </summary>
	static bool LoggedSince(string text) { lock (Debug.Lines) return Debug.Lines.Skip(mark).Any(l => l.Contains(text)); }

	/// <summary>A new device whose debugParams.txt holds these lines; boots and runs until the panel's game can debug.</summary>
	static GameAtAParty BootIntoParty(params string[] parameters)
	{
		Harness.StartServer();
		Harness.NewDevice();
		// A new device may lack the data folder, so it is created before the file is written.
		Directory.CreateDirectory(Application.dataPath);
		File.WriteAllLines(Path.Combine(Application.dataPath, "debugParams.txt"), parameters);
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameAtAParty" && Object.FindObjectOfType<PMDebugger>().canDebug, 40), "the jump did not reach a game ready to debug");
		return Object.FindObjectOfType<GameAtAParty>();
	}

	[Fact]
	public void HardButtonReloadsTheGameOnHard()
	{
		GameAtAParty game = BootIntoParty("jumpTo=GameAtAParty", "mute=true");
		PMDebugger debugger = Object.FindObjectOfType<PMDebugger>();
		Assert.True(AudioListener.pause);
		Assert.Equal(1, game.currentDifficulty);

		Assert.True(Player.Tap("ShowHideRadioBtn"));
		Assert.True(debugger.content.activeSelf);
		Assert.True(Player.Tap("HardRadioBtn"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 5));
		Engine.Run(1);
		// The Hard button leaves the game for the hub, keeping the chosen difficulty and the party
		// game as the next scene.
		Assert.Equal(PMGameData.DIFFICULTY_HARD, debugger.difficultyToLoad);
		Assert.Equal(PMGameData.GAME_AT_A_PARTY, PMGameData.NEXT_SCENE_INDEX);

		// The hub's Play ends in its LoadNextScene, which loads the location's game.
		Object.FindObjectOfType<GameHub>().LoadNextScene();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameAtAParty", 5));
		// The Step lets the new scene start before the wait for canDebug.
		Engine.Step();
		Assert.True(Engine.RunUntil(() => debugger.canDebug, 5));
		game = Object.FindObjectOfType<GameAtAParty>();
		Assert.Equal(2, game.currentDifficulty);
		// Loading on hard starts with a streak of three, and the panel clears difficultyToLoad
		// once it has been used.
		Assert.Equal(3, game.numCorrectRounds);
		Assert.Equal(0, debugger.difficultyToLoad);
	}

	[Fact]
	public void RoundButtonStartsThatRound()
	{
		GameAtAParty game = BootIntoParty("jumpTo=GameAtAParty");
		PMDebugger debugger = Object.FindObjectOfType<PMDebugger>();
		Player.Tap("ShowHideRadioBtn");
		string label = debugger.hardRound3Btn.currentBtnText;
		Assert.NotEqual(string.Empty, label);

		Assert.True(Player.Tap("HardRound3Btn"));
		Assert.Equal(2, game.currentDifficulty);
		// Rounds are counted from zero, so the third round is index 2.
		Assert.Equal(2, game.currentRound);
		Assert.Equal(label, game.currentPartyData.DEBUG_BTN_NAME);
		Assert.False(debugger.content.activeSelf);
	}

	[Fact]
	public void CommentedParamsKeepHomeAndSound()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Directory.CreateDirectory(Application.dataPath);
		File.WriteAllText(Path.Combine(Application.dataPath, "debugParams.txt"), "//jumpTo=GameAtAParty\n//mute=true\n");
		// Audio is paused here so the test can show that a commented-out mute line leaves sound
		// on.
		AudioListener.pause = true;
		Harness.BootToHome();
		Engine.Run(1);
		Assert.Equal("ScreenHome", Application.loadedLevelName);
		Assert.Equal(string.Empty, Object.FindObjectOfType<PMDebugger>().jumpToGame);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void ReceivedPushReachesTheAndroidHelper()
	{
		Harness.NoServer();
		Harness.NewDevice();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<MMSManager>() != null, 10));
		// mark is set once MMSManager exists, so the lines logged during boot cannot match.
		mark = Debug.Lines.Count;

		ParsePush.SimulateReceived(new Dictionary<string, object> { { "alert", "New activities" } });
		Assert.True(LoggedSince("AndroidJavaClass com.parse.ParsePushUnityHelper.CallStatic(handleParsePushNotificationReceived, com.unity3d.player.UnityPlayer.currentActivity, {\"alert\":\"New activities\"})"));
	}

	[Fact]
	public void OnAndroidTheExpansionFileIsLoaded()
	{
		Harness.NoServer();
		Harness.NewDevice();
		string main = Path.Combine(Application.persistentDataPath, "obb", "main.1.obb");
		Directory.CreateDirectory(Path.GetDirectoryName(main));
		File.WriteAllText(main, "expansion file");
		RuntimePlatform was = Application.platform;
		Application.platform = RuntimePlatform.Android;
		try
		{
			Player.Boot();
			// Zero searches the whole log, as the expansion file may be read during Boot itself.
			mark = 0;
			ULSGooglePlay googlePlay = Object.FindObjectOfType<ULSGooglePlay>();
			Assert.True(Engine.RunUntil(() => googlePlay.objectsToEnable.All(o => o.activeSelf), 10), "the managers were not enabled");
			Assert.True(LoggedSince("WWW file://" + main + " -> "));
			Assert.False(googlePlay.loading.activeSelf);
			Assert.False(LoggedSince("Use GooglePlayDownloader only on Android device!"));
		}
		finally
		{
			// The platform is restored so later tests do not run as Android.
			Application.platform = was;
		}
	}
}
