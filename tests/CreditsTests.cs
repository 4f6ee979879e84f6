/*
 * Tests the credits screen and the kids' guide beside it. OpenCredits starts a fresh server and
 * device, boots to home and leaves for the credits scene, so every test calls it first to begin
 * from a known language and a freshly filled guide. The tests then act through Drag, which feeds
 * the pointer frame by frame as a press, a move and a release, through Player.Tap on named
 * objects, and by reading the screen's fields. Items lists the guide's entries, hidden ones
 * included.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CreditsTests
{
	/// <summary>Boots to home and leaves it as the InfoBtn handler does: next scene 19, the black box's fade out.</summary>
	static ScreenCredits OpenCredits(string language = "en")
	{
		Harness.StartServer();
		Harness.NewDevice();
		Harness.BootToHome();
		// Set before the scene switch, because the Spanish test expects the freshly loaded screen
		// to show its Spanish content already.
		PMGameData.CURRENT_LANGAUGE = language;
		KidsGuideContent.kidsGuideDictionary = null; // as in a fresh process: only the scene's own Start order fills it in time
		PMGameData.NEXT_SCENE_INDEX = PMGameData.SCREEN_CREDITS;
		// NEXT_SCENE_INDEX is set before show(), since the fade ends in loading that scene;
		// RunUntil allows five seconds for the fade and the load.
		Object.FindObjectOfType<BlackBox>().show();
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenCredits", 5));
		Engine.Run(1);
		// Only errors whose stack trace mentions Credits or KidsGuide fail here, and a null trace
		// counts as empty; other errors from booting are tolerated.
		Assert.DoesNotContain(Engine.Errors, e => (e.StackTrace ?? string.Empty).Contains("Credits") || (e.StackTrace ?? string.Empty).Contains("KidsGuide"));
		return Object.FindObjectOfType<ScreenCredits>();
	}

	/// <summary>A drag up the screen by dy pixels in ten frames, then a release (a fling of the last frame's move).</summary>
	static void Drag(float dy)
	{
		// i runs from 0 to 10, so the button is held for eleven frames. With dy = 300 the pointer
		// moves 30 pixels a frame, from y 500 to y 800.
		for (int i = 0; i <= 10; i++)
		{
			Input.SetMouse(new Vector3(1024, 500 + dy * i / 10, 0), true);
			Engine.Step();
		}
		// The release happens at the last held point, so it adds no movement of its own.
		Input.SetMouse(new Vector3(1024, 500 + dy, 0), false);
		Engine.Step();
	}

	static KidsGuideItem[] Items(ScreenCredits screen)
	{
		// Passing true includes inactive children, so hidden entries are counted too.
		return screen.kidsGuide.kidsGuideScroller.textContainer.GetComponentsInChildren<KidsGuideItem>(true);
	}

	[Fact]
	public void CreditsShowInEnglishScrollAndOpenALink()
	{
		ScreenCredits screen = OpenCredits();
		CreditsScrollContainer credits = screen.creditsScrollContainer;
		Assert.True(credits.contentEN.activeSelf);
		Assert.False(credits.contentES.activeSelf);

		float y = credits.transform.localPosition.y;
		Drag(300);
		Assert.True(credits.transform.localPosition.y > y + 300, "the drag, then the fling");

		Assert.True(Player.Tap("ScreenCredits/ScreenContent/CreditsScrollContainer/ContentEN/CreditsLink"));
		Assert.True(Harness.Logged("Application.OpenURL: https://www.example.org/credits"));
	}

	[Fact]
	public void ViewBtnSlidesToTheGuideWithAllShowsAndLinks()
	{
		ScreenCredits screen = OpenCredits();
		Assert.True(Player.Tap("ViewBtn"));
		Engine.Run(1);
		Assert.Equal(1, screen.currentViewNum);
		// A precision of 1 compares to one decimal place, which lets the slide's tween end
		// slightly off 2500.
		Assert.Equal(2500f, screen.screenContent.transform.localPosition.x, 1);
		Assert.False(screen.creditsScrollContainer.gameObject.activeSelf);

		KidsGuideItem[] items = Items(screen);
		Assert.Equal(13, items.Length);
		Assert.Equal("Target age:", items[0].targetAgeTitleTXT.text);
		Assert.Equal(KidsGuideContent.kidsGuideDictionary[12].TITLE_TITLE_EN, items[12].titleTitleTXT.text);
		// Nine of the thirteen entries show an app link; entry 5 is one without.
		Assert.Equal(9, items.Count(i => i.appURL.gameObject.activeSelf));
		Assert.False(items[5].appURL.gameObject.activeSelf);
		Assert.False(items[12].blackLine.activeSelf);
		Assert.True(items[0].websiteURL.GetComponent<BoxCollider2D>().size.x > 60);

		float y = screen.kidsGuide.transform.localPosition.y;
		Drag(400);
		Assert.True(screen.kidsGuide.transform.localPosition.y > y + 400);

		items[0].websiteURL.GetComponent<tk2dUIItem>().Tap();
		items[0].appURL.GetComponent<tk2dUIItem>().Tap();
		Assert.True(Harness.Logged("Application.OpenURL: " + items[0].KGD.WEBSITE_URL_EN));
		Assert.True(Harness.Logged("Application.OpenURL: " + items[0].KGD.APP_URL_ANDROID));
	}

	[Fact]
	public void BackReturnsFromTheGuideToCreditsThenHome()
	{
		ScreenCredits screen = OpenCredits();
		Player.Tap("ViewBtn");
		Engine.Run(1);
		Assert.True(Player.Tap("ScreenCredits/NavBar/BackBtn"));
		Engine.Run(1);
		Assert.Equal(0, screen.currentViewNum);
		Assert.Equal(0f, screen.screenContent.transform.localPosition.x, 1);
		Assert.False(screen.kidsGuide.gameObject.activeSelf);
		Assert.True(screen.creditsScrollContainer.canScroll);

		Player.Tap("ScreenCredits/NavBar/BackBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 3));
	}

	[Fact]
	public void SpanishShowsSpanishCreditsAndGuide()
	{
		ScreenCredits screen = OpenCredits("es");
		Assert.False(screen.creditsScrollContainer.contentEN.activeSelf);
		Assert.True(screen.creditsScrollContainer.contentES.activeSelf);
		KidsGuideItem first = Items(screen)[0];
		Assert.Equal("Edad objetivo:", first.targetAgeTitleTXT.text);
		Assert.Equal(first.KGD.TITLE_BODY_ES, first.titleBodyTXT.text);
		Assert.Equal(first.KGD.WEBSITE_URL_ES, first.websiteURL.URL);
	}

	[Fact]
	public void ScrollingStopsAtTheTopAndTheBottom()
	{
		ScreenCredits screen = OpenCredits();
		Drag(-1000);
		Engine.Run(1);
		// The top bound after dragging down is -410.
		Assert.Equal(-410f, screen.creditsScrollContainer.transform.localPosition.y, 1);
		Drag(1000);
		// Three drags of 1000 go past the bottom bound, so the result is the bound itself: 3210
		// minus the screen height.
		Drag(1000);
		Drag(1000);
		Engine.Run(1);
		Assert.Equal(870f + 2240f - PMGameData.SCREEN_RESOLUTION.y + 100f, screen.creditsScrollContainer.transform.localPosition.y, 1);
	}
}
