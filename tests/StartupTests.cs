/*
 * Boots the player on a fresh device, with a local content server or none, and checks startup:
 * reaching the home screen with save and promo data written, reading a content index that has no
 * promos, skipping the welcome with a click, keeping a save slot across boots, and running a text
 * input script from home through the hub into a zoo round.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartupTests
{
	[Fact]
	public void StartUpReachesHomeScreenWithPromosSaved()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Harness.BootToHome();
		Assert.True(CryptoPlayerPrefs.HasKey("GameSaved"));
		Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "mms", "mms_data.txt")));
		Assert.True(Harness.Logged("welcome_1_"));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void AnIndexWithoutPromosIsStillRead()
	{
		// The server folder holds only a cached index; the trailing slash makes the file URI end
		// in that folder, so paths under it resolve inside it.
		string server = Path.Combine(Harness.NewDevice(), "server");
		Directory.CreateDirectory(Path.Combine(server, "cache"));
		File.WriteAllText(Path.Combine(server, "cache", "index.json"), "{\"index\": {\"message-english\": 23}}");
		System.Environment.SetEnvironmentVariable("CONTENT_SERVER_URL", new System.Uri(server + "/").AbsoluteUri);
		Player.Boot();
		Assert.True(Engine.RunUntil(() => MMSManager.idDictionaryTemp != null, 10));
		// The index's "message-english" entry is read as the "message" entry's English last id,
		// 23.
		Assert.Equal(23, MMSManager.idDictionaryTemp["message"].LAST_MESSAGE_ID_EN);
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 40));
	}

	[Fact]
	public void TapDuringWelcomeSkipsToHome()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Harness.Logged("welcome_1_"), 20));
		float welcomed = Time.time;
		Player.Command("click");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 2));
		// The click must bring home within 5 seconds of the first welcome line being logged.
		Assert.True(Time.time - welcomed < 5);
	}

	[Fact]
	public void SaveSlotIsCreatedThenLoadedAndChanged()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Harness.BootToHome();
		Assert.Single(SaveManager.PlayerSlots);
		SaveManager.Save(SaveManager.CurrentSlot, SaveManager.SAVE_CURRENT_LANGUAGE, "es");

		// A second boot on the same device loads the slot back, so the saved "es" shows in both
		// the slot and the current language.
		Harness.BootToHome();
		Assert.Equal("es", SaveManager.PlayerSlots[SaveManager.CurrentSlot].CurrentLanguage);
		Assert.Equal("es", PMGameData.CURRENT_LANGAUGE);
	}

	[Fact]
	public void AnInputScriptGoesFromHomeThroughTheHubAndPlaysAZooRoundByLookAndDrag()
	{
		Harness.NoServer();
		Harness.NewDevice();
		Player.Boot();
		string tips = "wait 3\ntap ScreenBtn\nwait 3\ntap ScreenBtn\nwait 3\ntap ScreenBtn\nwait 1\n";
		string script = "until-scene ScreenHome 40\n" + tips + "tap IconAtTheZoo\nuntil-scene GameHub 10\n" + tips + "tap PlayBtn\nuntil-scene GameAtTheZoo 10\nwait 3\nlook";
		Assert.All(script.Split('\n'), line => Assert.True(Player.Command(line), line));
		string[] seen;
		lock (Debug.Lines) seen = Debug.Lines.Where(l => l.Contains("look: GameAtTheZoo/")).ToArray();
		// Splitting on "look: " and " at " leaves the animal's path at index 1; it is the drop
		// target.
		string animal = seen.Single(l => l.Contains("/ZooAnimalContainers/") && l.Contains(" at ")).Split(new[] { "look: ", " at " }, System.StringSplitOptions.None)[1];
		int items = int.Parse(seen.Single(l => l.Contains("TxtNumItems")).Split('"')[1]);
		GameAtTheZoo game = Object.FindObjectOfType<GameAtTheZoo>();
		// The first quoted text of TxtNumItems is the item count; each drag from ZooCrate1
		// delivers one.
		for (int i = 0; i < items; i++) Assert.True(Player.Command("drag ZooCrate1 " + animal));
		Harness.RoundEnds(game);
		Assert.Equal(1, game.currentRound);
	}
}
