/*
 * Checks the more-apps screen: downloading the catalogue, its cached copy for offline use, icon
 * caching, store links and leaving the screen. Open boots to home, starts the same move the button
 * makes, waits 2 s for the layout, and fails on any error whose stack trace runs through MA code,
 * ScreenMoreApps or GameData. OpenWithSaved puts a catalogue and the bus icon in the cache folder
 * with no server, so the screen is built from that text alone. The returned layout is the first
 * tablet one, whose items every test reads.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class MoreAppsTests
{
	/// <summary>Boots to home (a fresh device unless kept) and leaves it as the MoreAppsBtn handler does: next scene 18, the black box's fade out.</summary>
	static MALayoutMgr Open(bool newDevice = true)
	{
		if (newDevice) Harness.NewDevice();
		// The log is cleared before boot, so later counts cover this boot and visit only; it is
		// used under a lock wherever it is touched.
		lock (Debug.Lines) Debug.Lines.Clear();
		Harness.BootToHome();
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_MORE_APPS;
		Object.FindObjectOfType<BlackBox>().show();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenMoreApps", 5));
		Engine.Run(2);
		// Errors from other code are tolerated, and a missing stack trace is matched as empty.
		Assert.DoesNotContain(Engine.Errors, e => Regex.IsMatch(e.StackTrace ?? string.Empty, @"at (MA|ScreenMoreApps|GameData)"));
		return MAAppManager.instance.guiTabletMgr[0];
	}

	static string[] Titles(MALayoutMgr layout)
	{
		return layout.parentNormalItem.GetComponentsInChildren<MASmallIconItem>(true).Select(i => i.title.text).ToArray();
	}

	static string CacheFolder { get { return Path.Combine(Application.persistentDataPath, "imagecache"); } }

	/// <summary>Offline, with this catalogue saved as the last one and the bus icon in the cache folder.</summary>
	static MALayoutMgr OpenWithSaved(string catalogue)
	{
		Harness.NoServer();
		Harness.NewDevice();
		Directory.CreateDirectory(CacheFolder);
		File.WriteAllText(Path.Combine(CacheFolder, "jsoncachefile.txt"), catalogue);
		// Only the bus icon is placed in the cache, matching the catalogues the offline tests
		// plant.
		File.Copy(Path.Combine(Harness.ServerFolder, "moreapps", "icons", "bus.png"), Path.Combine(CacheFolder, "bus.png"));
		return Open(false);
	}

	[Fact]
	public void CatalogueFillsTheTabletLayoutWithCardsIconsAndDots()
	{
		Harness.StartServer();
		MALayoutMgr layout = Open();
		MAAppManager app = MAAppManager.instance;
		Assert.Equal(TYPE_STATUS.Finished, app.status);
		Assert.True(app.bTablet);
		Assert.True(layout.gameObject.activeSelf);
		Assert.False(app.guiTabletMgr[1].gameObject.activeSelf);
		// A finished load hides the loading circle, and only the first tablet layout is active.
		Assert.False(layout.loadingCircle.activeSelf);

		Assert.Equal(1, layout.parentFeaturedItem.transform.childCount);
		MAFeaturedItem[] cards = layout.parentFeaturedItem.GetComponentsInChildren<MAFeaturedItem>();
		Assert.Equal(new[] { "Garden Friends", "Bath Bubbles" }, cards.Select(c => c.title.text));
		// The expected description is the first 39 characters followed by three dots.
		Assert.Equal("Plant seeds, water them and watch the g...", cards[0].desc.text);
		// Only active buttons are listed; "None" is one of their labels.
		Assert.Equal(new[] { "android", "android_tablet", "None" }, cards[0].buttons.Where(b => b.gameObject.activeSelf).Select(b => b.GetComponentInChildren<UILabel>().text));
		Assert.Equal(new[] { "Garden Friends", "Garden Friends", "Bus Ride", "Bath Bubbles" }, Titles(layout));
		// The inactive second layout is filled with the same items in the same order.
		Assert.Equal(Titles(layout), Titles(app.guiTabletMgr[1]));
		MADotBar dots = layout.transform.Find("HzDotBar").GetComponent<MADotBar>();
		Assert.Equal(1, dots.transform.Cast<Transform>().Count(t => t.name == "PrefabDotBG(Clone)"));
		Assert.Equal("PrefabDotFG(Clone)", dots.transFrontDot.name);
		// The downloaded catalogue is written unchanged to the cache file the offline path reads.
		Assert.Equal(File.ReadAllText(Path.Combine(Harness.ServerFolder, "moreapps", "catalogue.json")), File.ReadAllText(Path.Combine(CacheFolder, "jsoncachefile.txt")));
	}

	[Fact]
	public void OfflineTheLastSavedCatalogueIsUsed()
	{
		Harness.StartServer();
		Open();
		Harness.NoServer();
		// Keeping the device keeps the cache folder, so the log shows the download error followed
		// by the load from cache.
		MALayoutMgr layout = Open(false);
		Assert.True(Harness.Logged("Json Download Error"));
		Assert.True(Harness.Logged("JSON Loaded From Cache"));
		Assert.Equal(TYPE_STATUS.Finished, MAAppManager.instance.status);
		Assert.Equal(4, Titles(layout).Length);
		Assert.Equal(512, ((Texture2D)layout.parentNormalItem.GetComponentsInChildren<MASmallIconItem>()[3].pic.mainTexture).width);
	}

	[Fact]
	public void IconsAreDownloadedScaledSavedAsPngAndThenReadFromTheCache()
	{
		Harness.StartServer();
		MALayoutMgr layout = Open();
		Texture2D saved = new Texture2D(2, 2);
		Assert.True(saved.LoadImage(File.ReadAllBytes(Path.Combine(CacheFolder, "bath.png"))));
		// Icons are saved as PNG, and bath.png decodes at 512 x 512.
		Assert.Equal(new[] { 512, 512 }, new[] { saved.width, saved.height });
		Assert.True(File.Exists(Path.Combine(CacheFolder, "garden.png")) && File.Exists(Path.Combine(CacheFolder, "bus.png")));

		MASmallIconItem[] icons = layout.parentNormalItem.GetComponentsInChildren<MASmallIconItem>();
		// The first three small icons hold 64 px textures; the fourth holds the 512 px one read
		// from the cache.
		Assert.Equal(new[] { 64, 64, 64, 512 }, icons.Select(i => ((Texture2D)i.pic.mainTexture).width));
		Assert.Equal(512, layout.parentFeaturedItem.GetComponentsInChildren<MAFeaturedItem>()[1].icon.mainTexture.width);
		Assert.True(Harness.Logged("Texture loaded from Cache 512 x 512"), "the second Bath Bubbles entry reads the saved icon");
	}

	[Fact]
	public void StoreLinksOpenForThePlatform()
	{
		Harness.StartServer();
		Open();
		// Taps go by object name: 0fit is the first featured card, and 0nit and 2nit are small
		// icons whose links match Garden Friends and Bus Ride.
		Assert.True(Player.Tap("0fit/DefaultUrl"));
		Assert.True(Harness.Logged("Application.OpenURL: https://play.example/store/apps/details?id=org.example.garden.hd"));
		Assert.True(Player.Tap("0fit/Button2"));
		Assert.True(Harness.Logged("Application.OpenURL: https://apps.example/app/garden-friends"));
		Assert.True(Player.Tap("0nit"));
		Assert.True(Harness.Logged("Application.OpenURL: https://play.example/store/apps/details?id=org.example.garden"));
		Assert.True(Player.Tap("2nit"));
		Assert.True(Harness.Logged("Application.OpenURL: https://play.example/store/apps/details?id=org.example.bus"));
	}

	/// <summary>A second close (a double tap, or Escape again) during the fade out leaves the screen only once.</summary>
	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void CloseOrEscapeReturnsHomeOnce(bool escape)
	{
		Harness.StartServer();
		Open();
		// Two closes 0.1 s apart both fall inside the fade out.
		for (int i = 0; i < 2; i++)
		{
			if (escape) Input.PressKey(KeyCode.Escape);
			else Assert.True(Player.Tap("CloseButton"));
			Engine.Run(0.1f);
		}
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 2));
		Engine.Run(3);
		// One load of ScreenHome comes from booting, since the log was cleared before it, so
		// exactly two lines means the two closes loaded home only once.
		lock (Debug.Lines) Assert.Equal(2, Debug.Lines.Count(l => l.Contains("Application.LoadLevel(\"ScreenHome\")")));
		Assert.Equal("ScreenHome", Application.loadedLevelName);
	}

	[Fact]
	public void EntriesWithoutANameAreSkipped()
	{
		// The first popular entry has only an image, so it is skipped with "Name not found" and
		// only Bus Ride is listed.
		MALayoutMgr layout = OpenWithSaved("[{\"popular\": [{\"image\": \"images.catalog.example/bus.png\"}, {\"name\": \"Bus Ride\", \"image\": \"images.catalog.example/bus.png\"}], \"featured\": [], \"all\": []}]");
		Assert.True(Harness.Logged("Name not found"));
		Assert.Equal(new[] { "Bus Ride" }, Titles(layout));
		Assert.Equal(0, layout.parentFeaturedItem.transform.childCount);
		Assert.False(layout.transform.Find("HzDotBar").gameObject.activeSelf);
		// With no featured cards the dot bar is hidden and the list moves up to
		// transNoFeaturedItem's height.
		Assert.Equal(layout.transNoFeaturedItem.localPosition.y, layout.parentNormalItem.localPosition.y);
	}

	[Fact]
	public void PlatformNamesAreMatchedExactlyAndTheFirstOfATypeWins()
	{
		string platforms = "\"platforms\": [{\"platform\": \"Android\", \"url\": \"u1\"}, {\"platform\": \"ios\", \"url\": \"u2\"}, {\"platform\": \"android_tablet\", \"url\": \"u3\"}, {\"platform\": \"android_tablet\", \"url\": \"u4\"}]";
		string entry = "{\"name\": \"Bus Ride\", \"image\": \"images.catalog.example/bus.png\", \"description\": \"d\", " + platforms + "}";
		MALayoutMgr layout = OpenWithSaved("[{\"popular\": [], \"featured\": [" + entry + "], \"all\": [" + entry + "]}]");
		MAFeaturedItem card = layout.parentFeaturedItem.GetComponentInChildren<MAFeaturedItem>();
		// "Android" with a capital is not matched as android, so u1 gets the "None" label; of the
		// two android_tablet entries only the first, u3, gets a button.
		Assert.Equal(new[] { "None", "android_tablet" }, card.buttons.Where(b => b.gameObject.activeSelf).Select(b => b.GetComponentInChildren<UILabel>().text));
		Assert.Equal(new[] { "u1", "u3" }, card.buttons.Where(b => b.gameObject.activeSelf).Select(b => b.url));
		Assert.Equal("u3", card.defaultUrl.url);
		// The small icon takes the first platform's link, u1, while the card's default link is the
		// matched u3.
		Assert.Equal("u1", layout.parentNormalItem.GetComponentInChildren<MASmallIconItem>().url);
	}
}
