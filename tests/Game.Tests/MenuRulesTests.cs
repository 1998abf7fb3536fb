/*
 * Drives the menu into its refusal and limit cases and checks what PlayerPrefs holds afterwards:
 * too few coins, wrong codes, carousels stopped at each end, back navigation, and slider bounds.
 * An alert is first drawn at alpha 0 the frame it opens, and CloseAlert must dismiss it before the
 * screen under it answers clicks again.
 */
using UnityEngine;
using Xunit;

public class MenuRulesTests : GameTest
{
	/// <summary>
	/// Waits 0.7 s for the alert to finish appearing, clicks at (10, 10) outside it to dismiss it,
	/// then waits 0.5 s for it to go.
	/// </summary>
	private static void CloseAlert()
	{
		Run("wait 0.7", "click 10 10", "wait 0.5");
	}

	[Fact]
	public void TooFewCoinsWarnAndSaveNothing()
	{
		// 199 is one coin short of the 200 the first locked marble costs, as the price check in
		// MenuTests shows.
		PlayerPrefs.SetInt("Monete", 199);
		HomeBeforeTotalUnlock();
		// HomeBeforeTotalUnlock keeps the worlds locked, so the world step later in this test
		// still has a locked world to try.
		Run("click btnGioca", "wait 2", "click btnFrecciaDxSmall", "wait 1.2", "click btnSceltaBigliaBlocco1", "frames 1");
		Assert.True(Shown("SD/warning_icon", 0));
		Assert.True(Shown("SD/alert_no_monete_msg", 0));
		CloseAlert();
		Assert.True(Shown("btnSceltaBigliaBlocco1"));
		Run("click btnFrecciaSxSmall", "wait 1.2", "click btnSceltaBiglia0", "wait 2", "click btnSceltaMondoBlocco1", "frames 1");
		Assert.True(Shown("SD/alert_no_monete_msg", 0));
		// Both refusals leave the coins, the marble flag and the world entry exactly as they were
		// before.
		Assert.Equal(199, PlayerPrefs.GetInt("Monete"));
		Assert.Equal("False", PlayerPrefs.GetString("Biglie_1", "False"));
		Assert.Equal("none", PlayerPrefs.GetString("Mondi_1", "none"));
	}

	[Fact]
	public void WrongCodesShowTheirErrorsAndOpenNothing()
	{
		// The "qrcode|0" state gives world 1 a QR button, which is clicked further down.
		PlayerPrefs.SetString("Mondi_1", "qrcode|0");
		HomeBeforeTotalUnlock();
		Drawn logo = First("button");
		// Holding 101 frames on a point inside the logo, then releasing, launches the app-code
		// scanner.
		Run($"press {logo.rect.x + 200} {logo.rect.y + 100}", "frames 101", "release", "scan FenveRe", "frames 1");
		Assert.True(Shown("SD/alert_qrcode_app_error_msg", 0));
		Assert.Equal("none", PlayerPrefs.GetString("Credits", "none"));
		CloseAlert();
		WorldScreen();
		Run("click btnSceltaMondoQR1", "scan 0158 mondo stecchi", "frames 1");
		Assert.True(Shown("SD/warning_icon", 0));
		Assert.True(Shown("SD/SceltaMondo/alert_qrcode_error_msg", 0));
		// A rejected world code leaves the world's state and score unchanged and never records
		// LastSblocco.
		Assert.Equal("qrcode|0", PlayerPrefs.GetString("Mondi_1"));
		Assert.Equal("none", PlayerPrefs.GetString("LastSblocco", "none"));
	}

	[Fact]
	public void CarouselsStopAtTheirEnds()
	{
		Home();
		Run("click btnGioca", "wait 2");
		// At the first item the left arrow is only an image drawn at alpha 0.6, with no button, so
		// it cannot be clicked.
		Assert.True(Shown("SD/freccia_sx_small_up", 0.6f));
		Assert.False(Shown("btnFrecciaSxSmall"));
		// Four steps to the right reach the last marble, locked slot 4, where the right arrow dims
		// in the same way.
		for(int i = 0; i < 4; i++)
		{
			Run("click btnFrecciaDxSmall", "wait 1.2");
		}
		Assert.True(Shown("btnSceltaBigliaBlocco4"));
		Assert.True(Shown("SD/freccia_dx_small_up", 0.6f));
		Assert.False(Shown("btnFrecciaDxSmall"));
		Run("click btnFrecciaSxSmall", "wait 1.2", "click btnFrecciaSxSmall", "wait 1.2", "click btnFrecciaSxSmall", "wait 1.2", "click btnFrecciaSxSmall", "wait 1.2", "click btnSceltaBiglia0", "wait 2");
		Assert.True(Shown("SD/freccia_sx_small_up", 0.6f));
		// The world carousel needs only three steps to reach world 4.
		for(int i = 0; i < 3; i++)
		{
			Run("click btnFrecciaDxSmall", "wait 1.2");
		}
		Assert.True(Shown("btnSceltaMondo4"));
		Assert.True(Shown("SD/freccia_dx_small_up", 0.6f));
		Assert.False(Shown("btnFrecciaDxSmall"));
		Run("click btnBack", "wait 2", "click btnBack", "wait 2", "click btnInfo", "wait 2");
		Assert.True(Shown("SD/freccia_sx_up", 0.6f));
		Assert.False(Shown("btnFrecciaSx"));
		// Five steps from the first how-to-play page reach page 6, the last one.
		for(int i = 0; i < 5; i++)
		{
			Run("click btnFrecciaDx", "wait 1.6");
		}
		Assert.True(Shown("SD/ComeSiGioca/testo_step_6"));
		Assert.True(Shown("SD/freccia_dx_up", 0.6f));
		Assert.False(Shown("btnFrecciaDx"));
	}

	[Fact]
	public void BackReturnsThroughEachScreen()
	{
		Home();
		WorldScreen();
		Assert.True(Shown("btnSceltaMondo1"));
		Run("click btnBack", "wait 2");
		Assert.True(Shown("btnSceltaBiglia0"));
		Assert.True(Shown("btnBack"));
		Assert.False(Shown("btnSceltaMondo1"));
		Run("click btnBack", "wait 2");
		Assert.True(Shown("btnGioca"));
		Assert.False(Shown("btnBack"));
	}

	[Fact]
	public void SlidersAreClampedAndSavedFromZeroToOne()
	{
		MerabiglieStart menu = Home();
		Run("click btnSettings", "wait 1.5");
		Drawn musica = EngineHost.LastRepaint.FindLast(d => d.name == "btnThumbSlider");
		// Dragging to x = 0 puts the thumb past its left end, so the value is clamped to 0.
		Run($"press {musica.rect.x + 20} {musica.rect.y + 20}", $"drag 0 {musica.rect.y + 20}", "release");
		Assert.Equal(0f, PlayerPrefs.GetFloat("MusicVolume"));
		// The music slider saves MusicVolume and leaves the menu's own AudioSource at its 0.5
		// volume.
		Assert.Equal(0.5f, menu.audio.volume);
		musica = EngineHost.LastRepaint.FindLast(d => d.name == "btnThumbSlider");
		// At value 0 the thumb's left edge sits at 512 + 60 - 20 = 552, so its centre is at 572,
		// which the next drag starts from.
		Assert.Equal(512 + 60 - 20, musica.rect.x);
		// The drag ends 83 px right of the zero position and saves 0.5.
		Run($"press {musica.rect.x + 20} {musica.rect.y + 20}", $"drag {512 + 60 + 83} {musica.rect.y + 20}", "release");
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("MusicVolume"));
	}
}
