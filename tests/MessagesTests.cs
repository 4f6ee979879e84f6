/*
 * Drives the messages feature end to end against the test server on a fresh device: booting to
 * home downloads the feed, then taps on the home and messages screens change it. OpenMessages
 * fixes the sort to newest, closes a promo if one shows, and waits for CAN_USE_BACK_BTN before
 * each screen change. Saved reloads the feed from disk through PushNotificationManager, so
 * assertions on it check what was persisted rather than what a screen shows. Shown reads the list
 * order from the rows' heights on screen.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MessagesTests
{
	/// <summary>Home as a returning user sees it (tips done), its promo closed, then MessagesBtn: the messages screen ready for taps.</summary>
	static ScreenMessages OpenMessages()
	{
		Harness.StartServer();
		Harness.NewDevice();
		// The sort choice is a static, so it is reset here to keep a choice from another test from
		// changing the first order, 23, 3, 2, 1.
		PMGameData.MESSAGES_SORTING_VALUE = "newest";
		Harness.BootToHome();
		PMGameData.HOME_TOOLTIPS_COMPLETE = true;
		// Either the ready flag or a promo's CloseBtn can come first; a promo is closed and
		// readiness awaited again, so MessagesBtn is tapped only on a ready home.
		Assert.True(Engine.RunUntil(() => PMGameData.CAN_USE_BACK_BTN || GameObject.Find("CloseBtn") != null, 10));
		if (GameObject.Find("CloseBtn") != null) Player.Tap("CloseBtn");
		Assert.True(Engine.RunUntil(() => PMGameData.CAN_USE_BACK_BTN, 5));
		Player.Tap("MessagesBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenMessages" && PMGameData.CAN_USE_BACK_BTN, 10));
		return Object.FindObjectOfType<ScreenMessages>();
	}

	/// <summary>The IDs of the listed rows, top to bottom.</summary>
	static int[] Shown()
	{
		// Only ids above zero count as listed rows; a higher localPosition.y is nearer the top,
		// hence the descending order.
		return Object.FindObjectsOfType<MessageItem>().Where(i => i.id > 0).OrderByDescending(i => i.transform.localPosition.y).Select(i => i.id).ToArray();
	}

	/// <summary>The saved news feed, as a new start reads it.</summary>
	static Dictionary<string, MessageData> Saved()
	{
		PushNotificationManager.loadCurrentMessages(PMGameData.SCREEN_MESSAGES, string.Empty);
		return PushNotificationManager.messagesDictionary;
	}

	/// <summary>
	/// The badge holds the unread count as text, so "4" means four unread.
	/// </summary>
	static string Unread(ScreenHome home) { return home.messagesBtn.GetComponent<MessagesBtn>().txtNumNotifications.text; }

	[Fact]
	public void NewMessagesArriveAndAreCountedOnHome()
	{
		Harness.StartServer();
		Harness.NewDevice();
		ScreenHome home = Harness.BootToHome();
		// The download runs over several frames, so the badge is polled for up to 6 s until all
		// four new messages count as unread.
		Assert.True(Engine.RunUntil(() => Unread(home) == "4", 6));
		Assert.Equal(new[] { 23, 3, 2, 1 }, Saved().Values.Select(m => m.ID));
		// The highest id received, 23, becomes the last English message id, both in memory and in
		// the "message" line of mms_data.txt.
		Assert.Equal(23, MMSManager.idDictionary["message"].LAST_MESSAGE_ID_EN);
		Assert.Contains("message|23|0|", File.ReadAllText(Path.Combine(Application.persistentDataPath, "mms", "mms_data.txt")));
	}

	[Fact]
	public void ReadingAMessageOpensItMarksItReadAndLowersTheCount()
	{
		ScreenMessages screen = OpenMessages();
		Assert.Equal(new[] { 23, 3, 2, 1 }, Shown());
		// Row names carry the message id, so MessageItem3 is message 3 wherever it sits in the
		// list.
		Player.Tap("MessageItem3/ViewBtn");
		Engine.Run(1);
		FullMessageItem full = screen.fullMessageItem;
		Assert.Equal("Visit the zoo", full.txtTitle.text);
		Assert.Equal(4, full.imageBox.spriteTexture.texture.width);
		// Opening the full view is enough to mark the message read on disk.
		Assert.True(Saved()["3"].READ);
		Player.Tap("BackBtn");
		Engine.Run(1);
		Assert.False(full.gameObject.activeSelf);
		// The first Back only closes the full view; this second one leaves the screen.
		Player.Tap("BackBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 5));
		ScreenHome home = Object.FindObjectOfType<ScreenHome>();
		// Home rebuilds the badge after loading, so it is polled until it drops from 4 to 3.
		Assert.True(Engine.RunUntil(() => Unread(home) == "3", 6));
	}

	[Fact]
	public void UrlMessagesOpenTheirLinkAndAudioMessagesPlay()
	{
		ScreenMessages screen = OpenMessages();
		Player.Tap("MessageItem2/ViewBtn");
		Engine.Run(1);
		Player.Tap("TXT_URL");
		Assert.True(Harness.Logged("Application.OpenURL: https://www.example.org/bath-time-tips"));
		Player.Tap("BackBtn");
		Engine.Run(1);
		Player.Tap("MessageItem23/ViewBtn");
		Engine.Run(1);
		FullMessageAudioPlayer player = screen.fullMessageItem.audioPlayer;
		// An audio message hides the share button in the navigation bar.
		Assert.False(screen.navBar.sortBar.facebookBtn.gameObject.activeSelf);
		Assert.Equal(0.1f, player.audioClip.length, 3);
		Player.Tap("PlayPauseBtn");
		Assert.True(player.audioSource.isPlaying);
		// After 0.5 s, well past the 0.1 s clip, the player reports paused.
		Engine.Run(0.5f);
		Assert.True(player.isPaused);
	}

	[Fact]
	public void MessagesAreKeptSharedAndTrashedAndStaySoOnANewStart()
	{
		ScreenMessages screen = OpenMessages();
		Player.Tap("MessageItem1/ViewBtn");
		Engine.Run(1);
		Player.Tap("FavoriteBtn");
		Assert.True(screen.fullMessageItem.heartIcon.gameObject.activeSelf);
		Player.Tap("FacebookBtn");
		Assert.True(Harness.Logged("caption=Welcome!"));
		Player.Tap("BackBtn");
		Engine.Run(1);

		GameObject content = GameObject.Find("MessageItem2/Content");
		// A swipe is built from both sides: the mouse is moved 200 px left with the button held
		// while the row's tk2dUIItem gets Press and Release, which is what brings out BigTrashBtn.
		Vector3 at = Camera.main.WorldToScreenPoint(content.transform.position);
		Input.SetMouse(at, true);
		Engine.Step();
		content.GetComponent<tk2dUIItem>().Press();
		Input.SetMouse(at + new Vector3(-200, 0, 0), true);
		Engine.Step();
		Input.SetMouse(at + new Vector3(-200, 0, 0), false);
		Engine.Step();
		content.GetComponent<tk2dUIItem>().Release();
		Engine.Run(0.5f);
		Player.Tap("MessageItem2/BigTrashBtn");
		Engine.Run(1);
		Assert.Equal(new[] { 23, 3, 1 }, Shown());

		// Trash-all asks first; YesBtn confirms, and the list is then empty.
		Player.Tap("TrashBtn");
		Player.Tap("YesBtn");
		Engine.Run(1);
		Assert.Empty(Shown());
		Player.Tap("UnreadBtn");
		// With nothing left, the Unread sort shows only the empty placeholder row.
		Assert.Single(Object.FindObjectsOfType<MessageItem>(), i => i.name == "MessageItemEmpty");

		Dictionary<string, MessageData> saved = Saved();
		Assert.True(saved["1"].FAVORITED);
		// Trash-all marks every message both trashed and read, and the favourite flag set earlier
		// survives it.
		Assert.All(saved.Values, m => Assert.True(m.TRASHED && m.READ));
	}

	[Fact]
	public void SortButtonsRebuildTheListInTheirOrderAndTheChoiceIsKept()
	{
		OpenMessages();
		Player.Tap("MessageItem2/ViewBtn");
		Engine.Run(1);
		Player.Tap("FavoriteBtn");
		Player.Tap("BackBtn");
		Engine.Run(1);
		Player.Tap("UnreadBtn");
		// Unread puts read messages last: message 2 was opened, so it drops to the end behind 23,
		// 3 and 1.
		Assert.Equal(new[] { 23, 3, 1, 2 }, Shown());
		Player.Tap("HeartBtn");
		Assert.Equal(new[] { 2, 23, 3, 1 }, Shown());
		// The sort choice is kept in the static, which is why the list comes back in favourites
		// order after a trip home.
		Assert.Equal("favorites", PMGameData.MESSAGES_SORTING_VALUE);

		Player.Tap("BackBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 5));
		Assert.True(Engine.RunUntil(() => PMGameData.CAN_USE_BACK_BTN, 6));
		Player.Tap("MessagesBtn");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenMessages" && PMGameData.CAN_USE_BACK_BTN, 10));
		Assert.Equal(new[] { 2, 23, 3, 1 }, Shown());
		Player.Tap("NewestBtn");
		Assert.Equal(new[] { 23, 3, 2, 1 }, Shown());
	}

	[Fact]
	public void DownloadsMergeWithoutDuplicatesAndCountPerLanguage()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Harness.BootToHome();
		Dictionary<string, MessageData> saved = Saved();
		MessageData read = saved["1"];
		// Each entry is read, changed and stored back into the dictionary before the feed is
		// saved.
		read.READ = true;
		saved["1"] = read;
		MessageData trashed = saved["2"];
		trashed.TRASHED = true;
		saved["2"] = trashed;
		PushNotificationManager.saveMessages();

		PMGameData.CURRENT_LANGAUGE = "es";
		PushNotificationManager.downloadNewMessages(PMGameData.SCREEN_MESSAGES, string.Empty);
		// Downloading twice must not add anything twice: Spanish ids 4, 5 and 6 join the English
		// ones once, and message 1 stays read.
		PushNotificationManager.downloadNewMessages(PMGameData.SCREEN_MESSAGES, string.Empty);
		Engine.Run(0.5f);
		Assert.Equal(new[] { 23, 6, 5, 4, 3, 2, 1 }, Saved().Values.Select(m => m.ID));
		Assert.True(Saved()["1"].READ);
		Assert.Equal(6, MMSManager.idDictionary["message"].LAST_MESSAGE_ID_ES);
		// Unread counts are per language: Spanish gives 3 (ids 4, 5, 6); English gives 2, since 23
		// and 3 are unread, 1 is read and 2 is trashed.
		Assert.Equal(3, PushNotificationManager.getNumUnreadMessages());
		PMGameData.CURRENT_LANGAUGE = "en";
		Assert.Equal(2, PushNotificationManager.getNumUnreadMessages());
	}

	[Fact]
	public void AFailedDownloadLeavesSavedMessagesAndIdsAsTheyWere()
	{
		Harness.StartServer();
		Harness.NewDevice();
		ScreenHome home = Harness.BootToHome();
		// Removing 23 and rolling the English id back to 3 means a working download would bring 23
		// back and move the id.
		Saved().Remove("23");
		PushNotificationManager.saveMessages();
		string file = Path.Combine(Application.persistentDataPath, "mms", "messages.txt");
		string before = File.ReadAllText(file);
		IDData ids = MMSManager.idDictionary["message"];
		ids.LAST_MESSAGE_ID_EN = 3;
		MMSManager.idDictionary["message"] = ids;

		// The cache URL points to a folder the server lacks, so the download fails.
		PMGameData.MMS_URL_CACHE = PMGameData.MMS_URL_UPLOADS + "missing/";
		home.CreateLoadingScreen();
		PushNotificationManager.downloadNewMessages(PMGameData.SCREEN_MESSAGES, string.Empty);
		// The download has finished (or failed) when the loading screen is gone or reports
		// complete, which must happen within 1 s.
		Assert.True(Engine.RunUntil(() => home.loadingScreen == null || home.loadingScreen.loadingComplete, 1));
		// Failing leaves the file text as it was before and the id still at 3.
		Assert.Equal(before, File.ReadAllText(file));
		Assert.Equal(3, MMSManager.idDictionary["message"].LAST_MESSAGE_ID_EN);
	}
}
