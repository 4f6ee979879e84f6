/*
 * Drives the home screen from a real boot: each test starts on fresh device folders, taps controls
 * by name through Player, steps the engine and checks scene changes, saved state and the shared
 * log. FirstStart gives the state with the server up and the unread promo showing, and Ready goes
 * on to close the promo and dismiss the three tips so that taps reach the screen. Tests that boot
 * a second time on the same folders check what was saved, and statics that carry over between
 * boots are set back by hand.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The home screen as start-up reaches it: locations, language, navigation, promo pop-up, first-run tips.</summary>
public class HomeTests
{
	/// <summary>A first start on a new device, with a log of its own, until the unread promo shows.</summary>
	static ScreenHome FirstStart()
	{
		// The server setting and the empty folders must both be in place before the boot, since
		// the promo this start waits for comes from the server.
		Harness.StartServer();
		Harness.NewDevice();
		lock (Debug.Lines) Debug.Lines.Clear();
		ScreenHome home = Harness.BootToHome();
		// Waits up to 5 seconds after home is reached; WithoutServerNoPromoShowsButTheTipsDo shows
		// that a start without the server never gets past this point.
		Assert.True(Engine.RunUntil(() => home.promoPopUp.gameObject.activeSelf, 5), "the promo did not show");
		Engine.Run(0.5f);
		return home;
	}

	/// <summary>Closes the promo and the three tips: the screen then takes input.</summary>
	static ScreenHome Ready()
	{
		ScreenHome home = FirstStart();
		// The promo is closed first, and the three tips then follow it.
		Player.Tap("CloseBtn");
		// Each of the three tips appears within 3 seconds of the last and is dismissed with
		// ScreenBtn, the same sequence FirstStartShowsThreeTipsInTurnThenSavesThemDone checks in
		// detail.
		for (int i = 0; i < 3; i++)
		{
			Engine.Run(3);
			Player.Tap("ScreenBtn");
		}
		Engine.Run(1);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);
		return home;
	}

	static HomeScrollItem Icon(string name) { return Object.FindObjectsOfType<HomeScrollItem>().Single(i => i.name == name); }

	[Fact]
	public void LocationIconPlaysItsVoiceOverThenLoadsItsGameHub()
	{
		Ready();
		Assert.Equal(14, Object.FindObjectsOfType<HomeScrollItem>().Length);
		// On a new device with the server up, the zoo icon carries the new badge with "!" while
		// the kitchen icon has none.
		Assert.True(Icon("IconAtTheZoo").newIcon.activeSelf);
		Assert.Equal("!", Icon("IconAtTheZoo").textCount.text);
		Assert.False(Icon("IconKitchen").newIcon.activeSelf);
		Assert.Equal("KITCHEN", Icon("IconKitchen").txtLabel.text);
		Assert.Empty(Engine.Errors);

		Player.Tap("IconAtTheZoo");
		Assert.True(Harness.Logged("at_the_zoo_en"));
		// The voice-over is logged at the tap itself, the scene change follows within 3 seconds,
		// and NEXT_SCENE_INDEX tells the hub which location to show.
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "GameHub", 3));
		Assert.Equal(PMGameData.GAME_AT_THE_ZOO, PMGameData.NEXT_SCENE_INDEX);
	}

	[Fact]
	public void DragScrollsTheStripAndIsNoTap()
	{
		Ready();
		float before = PMGameData.CURRENT_HOME_SCROLL_X_POS;
		tk2dUIItem icon = Icon("IconAtTheZoo").GetComponent<tk2dUIItem>();
		Vector3 at = Camera.main.WorldToScreenPoint(icon.transform.position);
		// Same order as Harness.Hold: the pointer is down for one frame before the item is
		// pressed, and then it moves 300 pixels left within 0.1 seconds.
		Input.SetMouse(at, true);
		Engine.Step();
		icon.Press();
		Input.SetMouse(at + new Vector3(-300, 0, 0), true);
		Engine.Run(0.1f);
		Input.SetMouse(at + new Vector3(-300, 0, 0), false);
		Engine.Step();
		icon.Release();
		Engine.Run(1);
		// The strip must have moved at least the full 300 pixels while NEXT_SCENE_INDEX and the
		// loaded scene stay on home, so the release did not count as a tap.
		Assert.True(PMGameData.CURRENT_HOME_SCROLL_X_POS <= before - 300);
		Assert.Equal(PMGameData.SCREEN_HOME, PMGameData.NEXT_SCENE_INDEX);
		Assert.Equal("ScreenHome", Application.loadedLevelName);
	}

	[Fact]
	public void LanguageBtnSwitchesSavesAndIsReadBackOnTheNextStart()
	{
		ScreenHome home = Ready();
		Player.Tap("LanguageBtn");
		Assert.Equal("es", PMGameData.CURRENT_LANGAUGE);
		Assert.True(Harness.Logged("VO/Home/spanish"));
		Assert.Equal("es", SaveManager.PlayerSlots[SaveManager.CurrentSlot].CurrentLanguage);
		Engine.Step();
		Assert.Equal("COCINA", Icon("IconKitchen").txtLabel.text);
		// The Spanish promo is unread too: it shows, without a link button (its body has none).
		Assert.True(home.promoPopUp.gameObject.activeSelf);
		Assert.Equal("Diversión de verano", home.promoPopUp.txtTitle.text);
		Assert.False(home.promoPopUp.URLBtn.gameObject.activeSelf);

		// A second boot on the same folders must read "es" back from the save slot written above.
		Harness.BootToHome();
		Assert.Equal("es", PMGameData.CURRENT_LANGAUGE);
		PMGameData.CURRENT_LANGAUGE = "en";
	}

	[Theory]
	[InlineData("InfoBtn", "ScreenCredits", "Information")]
	[InlineData("MessagesBtn", "ScreenMessages", "Mail")]
	[InlineData("MoreAppsBtn", "ScreenMoreApps", "More Apps")]
	public void ButtonLoadsItsScreenAfterTheFade(string button, string scene, string analyticsLabel)
	{
		ScreenHome home = Ready();
		Assert.Equal(PushNotificationManager.getNumUnreadMessages().ToString(), home.messagesBtn.GetComponent<MessagesBtn>().txtNumNotifications.text);
		Player.Tap(button);
		Assert.True(Harness.Logged("label=" + analyticsLabel));
		Assert.Equal("ScreenHome", Application.loadedLevelName);
		// Right after the tap the analytics line is logged but home is still loaded; the new scene
		// arrives within 2 seconds, after the fade.
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == scene, 2));
	}

	[Fact]
	public void LinkButtonsOpenTheirLinksAndEscapeQuits()
	{
		Ready();
		Player.Tap("TVTimesBtn");
		Assert.Single(Debug.Lines, l => l.StartsWith("Application.OpenURL: http"));
		Player.Tap("PBSParentsLogoBtn");
		Assert.Equal(2, Debug.Lines.Count(l => l.StartsWith("Application.OpenURL: http")));
		Player.Command("key Escape");
		Assert.True(Engine.QuitRequested);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HiddenButtonsTappedTESTEnableTheDebugger()
	{
		ScreenHome home = Ready();
		// T appears twice, so the taps go T, E, S, T. Each step checks that the button to tap is
		// the only visible one of the three, so the T button shows again for the last letter, and
		// the correct sound plays once, after the fourth tap.
		foreach (tk2dUIItem button in new[] { home.hiddenDebuggerBtnT, home.hiddenDebuggerBtnE, home.hiddenDebuggerBtnS, home.hiddenDebuggerBtnT })
		{
			Assert.Equal(new[] { button }, new[] { home.hiddenDebuggerBtnT, home.hiddenDebuggerBtnE, home.hiddenDebuggerBtnS }.Where(b => b.gameObject.activeSelf));
			Assert.Equal(0, Harness.Said("SFX/Shared/correct"));
			Assert.True(Player.Tap(button.name));
		}
		Assert.Equal(1, Harness.Said("SFX/Shared/correct"));
		Assert.False(home.hiddenDebuggerBtnT.gameObject.activeSelf);
		// After the sequence the debugger content is still inactive in the hierarchy, and
		// EasyRadioBtn cannot be tapped because Tap returns false.
		Assert.False(Object.FindObjectOfType<PMDebugger>().content.activeInHierarchy);
		Assert.False(Player.Tap("EasyRadioBtn"));
	}

	[Fact]
	public void PromoShowsOpensItsLinkSharesAndCloseMarksItRead()
	{
		ScreenHome home = FirstStart();
		PromoPopUp promo = home.promoPopUp;
		Assert.Equal("Summer fun", promo.txtTitle.text);
		Assert.StartsWith("New activities for summer", promo.txtBody.text);
		Assert.True(Harness.Logged("uploads/promo_blank.png"));
		Assert.True(promo.spriteFromTexture.gameObject.activeSelf);

		Player.Tap("URLBtn");
		Assert.True(Harness.Logged("Application.OpenURL: https://www.example.org/summer"));
		Player.Tap("FacebookBtn");
		Assert.True(Harness.Logged("FB.Feed(link=" + PMGameData.FACEBOOK_SHARE_GOOGLE_PLAY_STORE_URL + ", name="));
		Assert.True(Harness.Logged(", caption=Summer fun"));
		Assert.True(Harness.Logged("Success Share!"));

		Player.Tap("CloseBtn");
		Engine.Run(1);
		Assert.False(promo.gameObject.activeSelf);
		// Closing writes a line holding "promo_en|1|True|" to mms_data.txt, and the second boot
		// below must then not show the promo.
		Assert.Contains("promo_en|1|True|", File.ReadAllText(Path.Combine(Application.persistentDataPath, "mms", "mms_data.txt")));

		home = Harness.BootToHome();
		Engine.Run(2);
		Assert.False(home.promoPopUp.gameObject.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void FirstStartShowsThreeTipsInTurnThenSavesThemDone()
	{
		ScreenHome home = FirstStart();
		Player.Tap("CloseBtn");
		TooltipManager tips = Object.FindObjectOfType<TooltipManager>();
		string[] texts = { "See messages", "Learn about other apps", "Read and listen in Spanish" };
		tk2dUIItem[] focused = { home.messagesBtn, home.moreAppsBtn, home.languageBtn };
		for (int i = 0; i < 3; i++)
		{
			Engine.Run(3);
			Assert.True(tips.isActive);
			Assert.Same(focused[i].gameObject, tips.focusedItem);
			Assert.StartsWith(texts[i], tips.tooltip.tooltipText.txt_label.text);
			// Tapping InfoBtn while a tip is up must leave home loaded, while ScreenBtn moves on
			// to the next tip.
			Player.Tap("InfoBtn");
			Assert.Equal("ScreenHome", Application.loadedLevelName);
			Player.Tap("ScreenBtn");
		}
		Engine.Run(1);
		Assert.False(tips.isActive);
		Assert.True(PMGameData.HOME_TOOLTIPS_COMPLETE);
		Assert.True(SaveManager.PlayerSlots[SaveManager.CurrentSlot].HomeTooltipsComplete);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);

		Harness.BootToHome();
		Engine.Run(3);
		Assert.False(Object.FindObjectOfType<TooltipManager>().isActive);
		Assert.True(PMGameData.CAN_USE_BACK_BTN);
	}

	[Fact]
	public void WithoutServerNoPromoShowsButTheTipsDo()
	{
		Harness.NoServer();
		Harness.NewDevice();
		MMSManager.idDictionaryTemp = null; // as in a new process: no index was ever fetched
		ScreenHome home = Harness.BootToHome();
		Engine.Run(3);
		Assert.False(home.promoPopUp.gameObject.activeSelf);
		Assert.True(Object.FindObjectOfType<TooltipManager>().isActive);
		Assert.Equal(14, Object.FindObjectsOfType<HomeScrollItem>().Count(i => !i.newIcon.activeSelf));
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void HomeStartsWithoutTheDebugger()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 40));
		// Booted directly instead of through BootToHome, so the debugger object can be destroyed
		// once home is loaded; the promo must still show, with no errors.
		Object.DestroyImmediate(Object.FindObjectOfType<PMDebugger>().gameObject);
		Assert.True(Engine.RunUntil(() => Object.FindObjectOfType<ScreenHome>().promoPopUp.gameObject.activeSelf, 5));
		Assert.Empty(Engine.Errors);
	}
}
