/*
 * Exercises the game hub as a home icon reaches it. OpenHub boots a fresh device with the server
 * up, sets the hub tips flag and calls Reopen, which writes the location into NEXT_SCENE_INDEX,
 * loads "GameHub" and runs 3 seconds for its start-up. Tests read the hub's views through
 * currentViewNum (1 page, 2 list, 3 full item, 4 parent tips) and check labels, badges, log lines
 * and saved flags. xUnit builds a new instance for each test and calls Dispose after it, which
 * resets statics that a later boot would otherwise inherit.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The game hub, reached as a home screen location icon reaches it: the location's index, then "GameHub".</summary>
public class HubTests : IDisposable
{
	/// <summary>What leaving the hub does (a new boot keeps the program's statics).</summary>
	public void Dispose()
	{
		PMGameData.AT_GAME_HUB_LOCATION = false;
		PMGameData.CURRENT_GAME_HUB_VIEW_TYPE = string.Empty;
		PMGameData.CURRENT_LANGAUGE = "en";
	}

	/// <summary>Boots to home, then opens the location's hub as the icon does; tipsSeen skips the first visit's tooltips.</summary>
	static GameHub OpenHub(int location, bool tipsSeen = true)
	{
		Harness.StartServer();
		Harness.NewDevice();
		Harness.BootToHome();
		// Set after the boot and before Reopen loads the hub; passing false lets the first-visit
		// tooltips run.
		PMGameData.GAME_HUB_TOOLTIPS_COMPLETE = tipsSeen;
		return Reopen(location);
	}

	static GameHub Reopen(int location)
	{
		PMGameData.NEXT_SCENE_INDEX = location;
		Application.LoadLevel("GameHub");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 1));
		// These three seconds let the index and list downloads be logged and the first-visit
		// tooltips begin before any test reads the hub.
		Engine.Run(3);
		return UnityEngine.Object.FindObjectOfType<GameHub>();
	}

	[Fact]
	public void PageShowsTheLocationsTextsAndIcon()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Assert.Equal("AT THE ZOO", hub.navBar.titleTextLabel.txt_label.text);
		Assert.Equal("Zoo Keeper", hub.gameContent.gameTitleTextLabel.txt_label.text);
		Assert.StartsWith("Feed each animal", hub.gameContent.gameBodyTextLabel.txt_label.text);
		Assert.Equal("game_hub_icon_at_the_zoo", hub.navBar.icon.sprite.GetCurrentSpriteDef().name);

		PMGameData.CURRENT_LANGAUGE = "es";
		// Changing the static alone is enough: one frame later the open hub shows the Spanish
		// texts without a reload.
		Engine.Step();
		Assert.Equal("EN EL ZOOLÓGICO", hub.navBar.titleTextLabel.txt_label.text);
		Assert.Equal("Cuidador del zoológico", hub.gameContent.gameTitleTextLabel.txt_label.text);
	}

	[Fact]
	public void NewerIndexDownloadsActivitiesAndResourcesAndShowsBadges()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Assert.True(Harness.Logged("cache/activity-zoo-english.json"));
		Assert.True(Harness.Logged("cache/resource-zoo-english.json"));
		Assert.True(hub.gameContent.newIconActivities.activeSelf);
		Assert.True(hub.gameContent.newIconResources.activeSelf);
		// 16 is the newest zoo activity id in the fetched index, and it matches the MessageItem16
		// row the list test opens.
		Assert.Equal(16, MMSManager.idDictionary["zoo"].LAST_ACTIVITY_ID_EN);
		Assert.Null(hub.loadingScreen);

		// Reopening the same location must not fetch the activity list again, so its log count
		// stays the same.
		int fetched = Harness.Count("activity-zoo-english.json");
		Reopen(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Assert.Equal(fetched, Harness.Count("activity-zoo-english.json"));
	}

	[Fact]
	public void PlayPlaysItsVoiceOverThenLoadsTheGame()
	{
		OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Player.Tap("PlayBtn");
		Assert.True(Harness.Logged("play_en"));
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameAtTheZoo", 3));
	}

	[Fact]
	public void ActivitiesListOpensAnItemAndBackGoesListThenPage()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Player.Tap("ActivitiesBtn");
		Engine.Run(1);
		Assert.Equal(2, hub.currentViewNum);
		Assert.Equal("ACTIVITIES", hub.navBar.titleTextLabel.txt_label.text);
		Assert.NotNull(GameObject.Find("MessageItem16"));

		// Rows are named by message id, and opening row 16 marks message "16" read in
		// PushNotificationManager's dictionary.
		Player.Tap("MessageItem16/ViewBtn");
		Engine.Run(1);
		Assert.Equal(3, hub.currentViewNum);
		Assert.Equal("Big and small", hub.fullMessageItem.txtTitle.text);
		Assert.True(PushNotificationManager.messagesDictionary["16"].READ);

		// BackBtn steps back one view at a time: from the full item to the list, then from the
		// list to the page with its content shown again.
		Player.Tap("BackBtn");
		Engine.Run(1);
		Assert.Equal(2, hub.currentViewNum);
		Player.Tap("BackBtn");
		Engine.Run(1);
		Assert.Equal(1, hub.currentViewNum);
		Assert.True(hub.gameContent.gameObject.activeSelf);
		Assert.False(hub.itemsScrollContainer.gameObject.activeSelf);
	}

	[Fact]
	public void ResourcesOfALocationWithNoneShowTheEmptyRow()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_KITCHEN);
		Assert.False(hub.gameContent.newIconResources.activeSelf);
		Player.Tap("ResourcesBtn");
		Engine.Run(1);
		Assert.Equal("RESOURCES", hub.navBar.titleTextLabel.txt_label.text);
		// Kitchen has no resources, so it shows no badge and its list holds the empty row.
		Assert.NotNull(GameObject.Find("MessageItemEmpty"));
	}

	[Fact]
	public void ParentTipsAreBuiltFromTheStringsFile()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Player.Tap("ParentTipsBtn");
		Engine.Run(1);
		Assert.Equal(4, hub.currentViewNum);
		Assert.Equal("PARENT TIPS", hub.navBar.titleTextLabel.txt_label.text);
		// Five rows are built. The fourth carries a bullet, and the second sits below the first,
		// with a smaller local y.
		ParentTipsText[] tips = hub.parentTips.bodyTextContainer.GetComponentsInChildren<ParentTipsText>();
		Assert.Equal(5, tips.Length);
		Assert.Equal("What your child practices", tips[0].txt1750.text);
		Assert.True(tips[3].hasBullet);
		Assert.Equal("Play together and talk about what you see.", tips[3].txt1700.text);
		Assert.True(tips[1].transform.localPosition.y < tips[0].transform.localPosition.y);
	}

	[Fact]
	public void FirstVisitShowsTooltipsFourToSixOnceAndSavesIt()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO, false);
		TooltipManager tips = UnityEngine.Object.FindObjectOfType<TooltipManager>();
		// The three hub tooltips focus parent tips, activities and resources in that order, and
		// each is dismissed with ScreenBtn followed by 2 seconds to bring up the next.
		foreach (tk2dUIItem focus in new[] { hub.gameContent.parentTipsBtn, hub.gameContent.activitiesBtn, hub.gameContent.resourcesBtn })
		{
			Assert.True(tips.isActive);
			Assert.Same(focus.gameObject, tips.focusedItem);
			Player.Tap("ScreenBtn");
			Engine.Run(2);
		}
		Assert.False(tips.isActive);
		Assert.True(PMGameData.GAME_HUB_TOOLTIPS_COMPLETE);
		Assert.True(SaveManager.PlayerSlots[SaveManager.CurrentSlot].GameHubTooltipsComplete);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);

		Reopen(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Assert.False(tips.isActive);
	}

	[Fact]
	public void EscapeGoesBackAndLeavesOneListenerThenReturnsHomeOnce()
	{
		GameHub hub = OpenHub(PMGameData.SCENE_INDEX_AT_THE_ZOO);
		Player.Tap("ParentTipsBtn");
		Engine.Run(1);
		Player.Command("key Escape");
		Engine.Run(1);
		Assert.Equal(1, hub.currentViewNum);
		Player.Tap("ActivitiesBtn");
		// After going back once, a single Activities tap must log its analytics label once, so the
		// earlier view left one listener and not two.
		Assert.Equal(1, Harness.Count("label=Activities"));
		Engine.Run(1);
		Player.Command("key Escape");
		Engine.Run(1);

		// Two Escapes from the page must load ScreenHome only once, so the logged load count rises
		// by one.
		int loads = Harness.Count("LoadLevel(\"ScreenHome\")");
		Player.Command("key Escape");
		Player.Command("key Escape");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 3));
		Engine.Run(1);
		Assert.Equal(loads + 1, Harness.Count("LoadLevel(\"ScreenHome\")"));
	}

	[Fact]
	public void BackBtnOnThePageReturnsHome()
	{
		OpenHub(PMGameData.SCENE_INDEX_BATH_TIME);
		Player.Tap("BackBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 3));
	}
}
