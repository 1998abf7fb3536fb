/*
 * Drives the menu screens end to end through Player commands, checking the draw list of the last
 * repaint, PlayerPrefs, and the output lines written by calls to external services. Each test sets
 * any PlayerPrefs it needs before the scene is created, because the start reads them when it
 * loads.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void LoadingGivesWayToHomeWithItsButtons()
	{
		// EffectsVolume is set before CreateScene because the new menu reads it into its
		// AudioSource before any frame runs.
		PlayerPrefs.SetFloat("EffectsVolume", 0.25f);
		MerabiglieStart menu = Player.CreateScene();
		Assert.Equal(0.25f, menu.audio.volume);
		Run("frames 1");
		Assert.True(Shown("SD/Loading/sfondo"));
		// The bar's x is checked again ten frames later to show that it moves while loading.
		float bar = First("SD/Loading/caricamento").rect.x;
		Run("frames 10");
		Assert.NotEqual(bar, First("SD/Loading/caricamento").rect.x);
		// After 4 s the loading screen has been replaced by the home screen.
		Run("wait 4");
		Assert.False(Shown("SD/Loading/sfondo"));
		Assert.True(Shown("SD/Loading/logo"));
		Assert.All(new[] { "btnGioca", "btnClassifiche", "btnFB", "btnTW", "btnInfo", "btnSettings" }, b => Assert.True(Shown(b), b));
	}

	[Fact]
	public void MarbleCarouselStepsAndGoesBackHome()
	{
		Home();
		Run("click btnGioca", "wait 2");
		Assert.True(Shown("btnSceltaBiglia0"));
		// The coin box shows only on the marble screen and leaves with it when Back is pressed.
		Assert.True(Shown("SD/box_monete"));
		Run("click btnFrecciaDxSmall", "wait 1.2");
		Assert.True(Shown("btnSceltaBigliaBlocco1"));
		Assert.False(Shown("btnSceltaBiglia0"));
		Run("click btnFrecciaSxSmall", "wait 1.2");
		Assert.True(Shown("btnSceltaBiglia0"));
		Run("click btnBack", "wait 2");
		Assert.True(Shown("btnGioca"));
		Assert.False(Shown("btnSceltaBiglia0"));
		Assert.False(Shown("btnBack"));
		Assert.False(Shown("SD/box_monete"));
	}

	[Fact]
	public void LockedMarbleIsBoughtWithCoins()
	{
		PlayerPrefs.SetInt("Monete", 500);
		Home();
		Run("click btnGioca", "wait 2", "click btnFrecciaDxSmall", "wait 1.2");
		// Next to locked marble 1 the digits start with its price, 200.
		Assert.StartsWith("200", Digits());
		Run("click btnSceltaBigliaBlocco1", "frames 1");
		// 500 - 200 = 300 coins remain, and Biglie_1 now reads "True".
		Assert.Equal(300, PlayerPrefs.GetInt("Monete"));
		Assert.Equal("True", PlayerPrefs.GetString("Biglie_1"));
		Assert.True(Shown("SD/info_icon", 0));
		Assert.True(Shown("SD/SceltaBiglia/alert_sblocco_merabiglia_msg", 0));
		Run("wait 0.7", "click 10 10", "wait 0.5");
		Assert.False(Shown("SD/sfondo_alert"));
		Assert.True(Shown("btnSceltaBiglia1"));
		// Once the marble is unlocked its price is no longer drawn, so the digits on screen are
		// only the coin count.
		Assert.Equal("300", Digits());
	}

	[Fact]
	public void ChosenMarbleOpensTheWorldCarouselWithScores()
	{
		// Biglie_1 "True" opens marble 1, and "open|4321" makes world 2 open with a saved score of
		// 4321, the number after the bar.
		PlayerPrefs.SetString("Biglie_1", "True");
		PlayerPrefs.SetString("Mondi_2", "open|4321");
		Home();
		Run("click btnGioca", "wait 2", "click btnFrecciaDxSmall", "wait 1.2");
		WorldScreen("btnSceltaBiglia1");
		// Choosing marble slot 1 selects CONI.
		Assert.Equal(CustomTypes.Biglie.CONI, SelectionsClass.bigliaScelta);
		Assert.True(Shown("btnSceltaMondo1"));
		Run("click btnFrecciaDxSmall", "wait 1.2");
		Assert.True(Shown("btnSceltaMondo2"));
		Assert.False(Shown("btnSceltaMondo1"));
		Assert.StartsWith("4321", Digits());
	}

	[Fact]
	public void PlayingAWorldPlaysItsVideoAndLoadsItsScene()
	{
		MerabiglieStart menu = Home();
		WorldScreen();
		// World 2 is STECCHI: clicking it writes a line for its video and one for loading its
		// scene, both caught in Output.
		Run("click btnFrecciaDxSmall", "wait 1.2", "click btnSceltaMondo2", "frames 1");
		Assert.Equal(CustomTypes.Mondi.STECCHI, SelectionsClass.mondoScelto);
		Assert.Contains("Handheld.PlayFullScreenMovie video2.mp4", Output);
		Assert.Contains("Application.LoadLevelAsync ScenaStecchi", Output);
		Assert.True(Shown("SD/SceltaMondo/logo_small"));
		Assert.Equal(Today, PlayerPrefs.GetString("LastSblocco"));
		// Starting the world stamps LastSblocco with today's date and stores world 2 as "open|0".
		Assert.Equal("open|0", PlayerPrefs.GetString("Mondi_2"));
		// The video-done message loads the scene a second time, which the count of two load lines
		// confirms.
		menu.SendMessage("VideoDonePlaying", "done");
		Assert.Equal(2, Output.Split("LoadLevelAsync ScenaStecchi").Length - 1);
	}

	[Fact]
	public void LockedWorldIsBoughtWithCoins()
	{
		PlayerPrefs.SetInt("Monete", 2000);
		HomeBeforeTotalUnlock();
		WorldScreen();
		// Locked world 1 shows its price of 1500 before the coin count.
		Assert.StartsWith("1500", Digits());
		Run("click btnSceltaMondoBlocco1", "frames 1");
		// 2000 - 1500 = 500; a bought world becomes "qrcode|0", so it still needs its code and
		// shows a QR button after the alert closes.
		Assert.Equal(500, PlayerPrefs.GetInt("Monete"));
		Assert.Equal("qrcode|0", PlayerPrefs.GetString("Mondi_1"));
		Assert.True(Shown("SD/SceltaMondo/alert_acquisto_mondo_msg", 0));
		Run("wait 0.7", "click 10 10", "wait 0.5");
		Assert.True(Shown("btnSceltaMondoQR1"));
	}

	[Fact]
	public void RightWorldCodeOpensTheWorld()
	{
		PlayerPrefs.SetString("Mondi_1", "qrcode|0");
		PlayerPrefs.SetString("Mondi_2", "open|1234");
		PlayerPrefs.SetString("Mondi_3", "qrcode|77");
		HomeBeforeTotalUnlock();
		WorldScreen();
		Run("click btnSceltaMondoQR1");
		Assert.Contains("EasyCodeScanner.launchScanner Sblocco mondo coni...", Output);
		// The accepted code opens world 1 with score 0.
		Run("scan 0247 mondo coni", "frames 1");
		Assert.Equal("open|0", PlayerPrefs.GetString("Mondi_1"));
		Assert.Equal("open|1234", PlayerPrefs.GetString("Mondi_2"));
		// Open world 2 keeps its score; worlds 3 and 4 come out as "locked|0", and world 3 loses
		// its "qrcode|77".
		Assert.Equal("locked|0", PlayerPrefs.GetString("Mondi_3"));
		Assert.Equal("locked|0", PlayerPrefs.GetString("Mondi_4"));
		Assert.Equal(Today, PlayerPrefs.GetString("LastSblocco"));
		Assert.True(Shown("SD/SceltaMondo/alert_sblocco_mondo_msg", 0));
		Run("wait 0.7", "click 10 10", "wait 0.5");
		Assert.True(Shown("btnSceltaMondo1"));
	}

	[Fact]
	public void AfterTheTotalUnlockDateEveryWorldIsOpenAndResumeChecksAgain()
	{
		// This stored LastSblocco makes the start switch SBLOCCO_TOTALE on, as the assert after
		// Home checks.
		PlayerPrefs.SetString("LastSblocco", "20130701");
		PlayerPrefs.SetString("Mondi_1", "open|10");
		Home();
		Assert.True(MerabiglieStart.SBLOCCO_TOTALE);
		WorldScreen();
		for(int mondo = 1; mondo <= 4; mondo++)
		{
			Assert.True(Shown("btnSceltaMondo" + mondo));
			Run("click btnFrecciaDxSmall", "wait 1.2");
		}
		MerabiglieStart.SBLOCCO_TOTALE = false;
		// Pause and resume evaluate the total unlock again, turning the cleared flag back on.
		Run("pause", "resume");
		Assert.True(MerabiglieStart.SBLOCCO_TOTALE);
	}

	[Fact]
	public void SlidersSaveTheVolumesThatTheNextStartReads()
	{
		MerabiglieStart menu = Home();
		Run("click btnSettings", "wait 1.5");
		Assert.True(Shown("SD/Settings/settings"));
		Drawn effetti = First("btnThumbSlider");
		// Dragging to x = 1000 passes the right end, so the value is clamped to 1.
		Run($"press {effetti.rect.x + 20} {effetti.rect.y + 20}", $"drag 1000 {effetti.rect.y + 20}", "release");
		Assert.Equal(1f, PlayerPrefs.GetFloat("EffectsVolume"));
		Assert.Equal(1f, menu.audio.volume);
		// The save is written to PlayerPrefs.txt at once, without waiting for the game to quit.
		Assert.Contains("EffectsVolume=1", File.ReadAllText("PlayerPrefs.txt"));
		Object.Destroy(menu.gameObject);
		Run("frames 1");
		// A scene created after the old menu is destroyed starts with the saved effects volume.
		Assert.Equal(1f, Player.CreateScene().audio.volume);
	}

	[Fact]
	public void HowToPlayPagesStepWithTheirAnimations()
	{
		Home();
		Run("click btnInfo", "wait 2");
		Assert.True(Shown("SD/ComeSiGioca/testo_step_1"));
		float mano = First("SD/ComeSiGioca/hand").rect.y;
		Run("wait 0.5");
		// Half a second later the hand on page 1 has moved, showing that its animation runs.
		Assert.NotEqual(mano, First("SD/ComeSiGioca/hand").rect.y);
		Run("click btnFrecciaDx", "wait 1.6");
		Assert.True(Shown("SD/ComeSiGioca/testo_step_2"));
		// The three stars on page 2, like the coins on page 3, are gone 1.2 s later.
		Assert.Equal(3, Count("SD/ComeSiGioca/stellina"));
		Run("wait 1.2");
		Assert.Equal(0, Count("SD/ComeSiGioca/stellina"));
		Run("click btnFrecciaDx", "wait 1.6");
		Assert.True(Shown("SD/ComeSiGioca/testo_step_3"));
		Assert.Equal(3, Count("SD/ComeSiGioca/moneta"));
		Run("wait 1.2");
		Assert.Equal(0, Count("SD/ComeSiGioca/moneta"));
		Run("click btnFrecciaSx", "wait 1.6");
		Assert.True(Shown("SD/ComeSiGioca/testo_step_2"));
	}

	[Fact]
	public void LeaderboardsAndSocialLinks()
	{
		Home();
		// Each button writes a line naming its call, which the asserts then find in Output.
		Run("click btnClassifiche", "click btnFB", "click btnTW");
		Assert.Contains("HeyzapLib.showLeaderboards", Output);
		Assert.Contains("Application.OpenURL http://facebook.com/examplebrand", Output);
		Assert.Contains("Application.OpenURL https://twitter.com/examplebrand", Output);
	}

	[Fact]
	public void HoldingTheLogoScansTheAppCodeThatUnlocksAll()
	{
		// World 2 is "qrcode|99", to show that the app code opens it while keeping its score.
		PlayerPrefs.SetString("Mondi_2", "qrcode|99");
		Home();
		Drawn logo = First("button");
		Run($"press {logo.rect.x + 200} {logo.rect.y + 100}", "frames 101", "release");
		Assert.Contains("EasyCodeScanner.launchScanner Sblocco app...", Output);
		Run("scan FenveRex", "frames 1");
		Assert.Equal("open|99", PlayerPrefs.GetString("Mondi_2"));
		// The app code unlocks all four marbles and the credits, and the credits button appears.
		Assert.All(new[] { 1, 2, 3, 4 }, i => Assert.Equal("True", PlayerPrefs.GetString("Biglie_" + i)));
		Assert.Equal("True", PlayerPrefs.GetString("Credits"));
		Assert.True(Shown("btnCredits"));
	}

	[Fact]
	public void CreditsOpenEachStudioAndCloseOutside()
	{
		PlayerPrefs.SetString("Credits", "True");
		Home();
		Run("click btnCredits", "wait 0.7");
		Assert.True(Shown("SD/panel_credits"));
		// The logos are hit where they are drawn: below one, inside the panel, nothing opens; its top edge opens it.
		Drawn fenverex = First("SD/logo_fenverex");
		float x = fenverex.rect.x + fenverex.rect.width / 2;
		// The click lands 20 px below the logo's bottom edge, inside the panel, so no link opens.
		Run($"click {x} {fenverex.rect.y + fenverex.rect.height + 20}");
		Assert.DoesNotContain("OpenURL", Output);
		// The click lands 5 px inside the logo's top edge, which opens its link.
		Run($"click {x} {fenverex.rect.y + 5}");
		Assert.Contains("Application.OpenURL http://www.studio-one.example", Output);
		// Clicking each logo by name opens its own link, and the panel stays open.
		Run("click SD/logo_fenverex", "click SD/logo_cyletro", "click SD/logo_bottega");
		Assert.Contains("Application.OpenURL http://www.studio-one.example", Output);
		Assert.Contains("Application.OpenURL http://www.agency-two.example", Output);
		Assert.Contains("Application.OpenURL http://www.illustrator-three.example", Output);
		Assert.True(Shown("SD/panel_credits"));
		// A click outside the panel closes it.
		Run("click 10 10", "wait 0.5");
		Assert.False(Shown("SD/panel_credits"));
	}

	[Fact]
	public void AnalyticsSessionFromStartToQuit()
	{
		Player.CreateScene();
		Run("frames 1");
		// The session start, the opening event and the page view are logged in this order during
		// the first frame, with no session end.
		Assert.Contains("FlurryAgent.onStartSession YOUR_FLURRY_API_KEY\nFlurryAgent.logEvent Application is opened\nFlurryAgent.onPageView", Output);
		Assert.DoesNotContain("onEndSession", Output);
		// The session ends only when the engine quits.
		EngineHost.Quit();
		Assert.Contains("FlurryAgent.onEndSession", Output);
	}
}
