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
	public void TapDuringWelcomeSkipsToHome()
	{
		Harness.StartServer();
		Harness.NewDevice();
		Player.Boot();
		Assert.True(Engine.RunUntil(() => Harness.Logged("welcome_1_"), 20));
		float welcomed = Time.time;
		Player.Command("click");
		Assert.True(Engine.RunUntil(() => Application.loadedLevelName == "ScreenHome", 2));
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

		Harness.BootToHome();
		Assert.Equal("es", SaveManager.PlayerSlots[SaveManager.CurrentSlot].CurrentLanguage);
		Assert.Equal("es", PMGameData.CURRENT_LANGAUGE);
	}
}
