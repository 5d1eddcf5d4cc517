// Splash, menu buttons, sound, quit alert, language, game mode, loading, links and high scores.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	// Loads the menu and runs its first frame (the Starts).
	protected static Scenes.Menu Menu()
	{
		Host.LoadLevel(1);
		Host.Frame();
		return Scenes.menu;
	}

	[Fact]
	public void SplashWaitsRealTimeThenLoadsTheMenu()
	{
		Host.LoadLevel(0);
		// Time is stopped, yet the splash still switches between 1.9 and 2.1 seconds, so its wait
		// must run on unscaled time.
		Time.timeScale = 0f;
		Host.Seconds(1.9f);
		Assert.Equal("Splash", Application.loadedLevelName);
		Host.Seconds(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void NewGameClearsTheSaveKeepsTheLanguageAndLoadsTheFirstLevel()
	{
		PlayerPrefs.SetInt("Wave", 2);
		PlayerPrefs.SetInt("Level", 5);
		Scenes.Menu m = Menu();
		// Spanish is chosen before New Game so the test can check that clearing the save keeps the
		// Language key.
		Click(m.language.DeactivatedES);
		Click(m.newGameButton);
		Assert.False(GameSettings.CanContinue());
		// -1 is only the fallback, so getting it back shows the Level key was removed rather than
		// overwritten.
		Assert.Equal(-1, PlayerPrefs.GetInt("Level", -1));
		Assert.Equal("Spanish", PlayerPrefs.GetString("Language"));
		Assert.Equal(new[] { true, false, false, false }, m.loadingScreens.Select(s => s.activeSelf));
		// The scene switch happens one frame after the click, once the first loading screen has
		// been shown.
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
	}

	[Fact]
	public void ContinueLoadsTheSavedLevelWithItsLoadingScreen()
	{
		PlayerPrefs.SetInt("Wave", 2);
		PlayerPrefs.SetInt("Level", 5);
		Scenes.Menu m = Menu();
		Click(m.continueButton);
		// With Level 5 saved, the third of the four loading screens is shown, while New Game shows
		// the first.
		Assert.Equal(new[] { false, false, true, false }, m.loadingScreens.Select(s => s.activeSelf));
		Host.Frame();
		Assert.Equal(5, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2, true)]
	[InlineData(0, false)]
	public void ContinueIsEnabledOnlyWithACheckpoint(int wave, bool enabled)
	{
		PlayerPrefs.SetInt("Wave", wave);
		// Wave 2 counts as a checkpoint and wave 0 does not; no Host.Frame runs here, so the
		// button's state and colour must already be set when LoadLevel returns.
		Host.LoadLevel(1);
		GameObject button = Scenes.menu.continueButton;
		Assert.Equal(enabled, button.GetComponent<UIButton>().enabled);
		Assert.Equal(enabled ? Color.white : Color.gray, button.GetComponent<UISprite>().color);
	}

	[Fact]
	public void SoundButtonsSwitchVolumeAndSpriteAndSwitchListenerPausePauses()
	{
		UI2DSprite sprite = Menu().soundButton.GetComponent<UI2DSprite>();
		Assert.Equal("Sound On", sprite.sprite2D.name);
		Click(Scenes.menu.soundButton);
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("Sound Off", sprite.sprite2D.name);

		Pause pause = Play().pause;
		Escape();
		// The Sound Off chosen in the menu carries into the level's pause screen, and switching it
		// there brings the volume back to 1.
		sprite = pause.buttonSoundPause.GetComponent<UI2DSprite>();
		Assert.Equal("Sound Off", sprite.sprite2D.name);
		Click(pause.buttonSoundPause);
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("Sound On", sprite.sprite2D.name);

		// Two calls in a row return AudioListener.pause to false.
		GameSettings.SwitchListenerPause();
		Assert.True(AudioListener.pause);
		GameSettings.SwitchListenerPause();
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void EscapeTogglesTheQuitAlertUnlessSwitchedOff()
	{
		Scenes.Menu m = Menu();
		Escape();
		Assert.True(m.quitAlert.activeSelf);
		Click(m.quitAlert.transform.Find("No").gameObject);
		Assert.False(m.quitAlert.activeSelf);
		// While the alert is switched off Escape leaves it hidden; after a second SwitchAlert,
		// Escape opens and closes it in turn.
		m.option.SwitchAlert();
		Escape();
		Assert.False(m.quitAlert.activeSelf);
		m.option.SwitchAlert();
		Escape();
		Assert.True(m.quitAlert.activeSelf);
		Escape();
		Assert.False(m.quitAlert.activeSelf);
		// Escape opens the alert again so Yes can be clicked; quitting is checked through
		// Host.QuitRequested.
		Escape();
		Click(m.quitAlert.transform.Find("Yes").gameObject);
		Assert.True(Host.QuitRequested);
	}

	static void AssertShows(SwitchLanguage s, bool english)
	{
		// English shows ActivatedEN and DeactivatedES and hides the other pair; Spanish is the
		// reverse.
		Assert.Equal(new[] { english, english, !english, !english }, new[] { s.ActivatedEN, s.DeactivatedES, s.ActivatedES, s.DeactivatedEN }.Select(o => o.activeSelf));
		Assert.Equal(english ? "English" : "Spanish", Localization.instance.currentLanguage);
	}

	[Fact]
	public void LanguageSwitchesAndSurvivesNewGame()
	{
		SwitchLanguage s = Menu().language;
		AssertShows(s, true);
		Click(s.DeactivatedES);
		AssertShows(s, false);
		Click(Scenes.menu.newGameButton);
		Host.Frame();
		// Menu() loads the menu again after the level, so Spanish here must come from the saved
		// Language.
		s = Menu().language;
		AssertShows(s, false);
		Click(s.DeactivatedEN);
		AssertShows(s, true);
	}

	static void AssertContinue(Scenes.Menu m, bool on)
	{
		GameObject c = m.continueButton;
		Assert.Equal(on, c.GetComponent<UIButton>().enabled);
		Assert.Equal(on ? Color.white : (Color)new Color32(128, 128, 128, 255), c.GetComponent<UISprite>().color);
		Assert.Equal(on ? Color.white : Color.gray, c.GetComponentInChildren<UILabel>().color);
		Assert.All(c.GetComponents<UIPlayTween>(), t => Assert.Equal(on, t.enabled));
		// Survival shows its label and turns its button text yellow; campaign turns the campaign
		// text yellow instead.
		Assert.Equal(!on, m.survival.label.activeSelf);
		Assert.Equal(on ? Color.yellow : Color.white, m.campaign.gameObject.GetComponentInChildren<UILabel>().color);
		Assert.Equal(on ? Color.white : Color.yellow, m.survival.gameObject.GetComponentInChildren<UILabel>().color);
	}

	[Fact]
	public void SurvivalGreysContinueAndCampaignGivesItBackOnlyWithASave()
	{
		Scenes.Menu m = Menu();
		Click(m.survival.gameObject);
		// With no save, going to survival and back leaves Continue disabled, and clicking it loads
		// nothing: the next frame is still scene 1.
		Click(m.campaign.gameObject);
		Assert.False(m.continueButton.GetComponent<UIButton>().enabled);
		Click(m.continueButton);
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);

		PlayerPrefs.SetInt("Wave", 2);
		m = Menu();
		Click(m.survival.gameObject);
		AssertContinue(m, false);
		Click(m.campaign.gameObject);
		AssertContinue(m, true);
	}

	[Fact]
	public void LoadingLabelGrowsInRealTimeAndSpinnerStopsAfterTheLoad()
	{
		Scenes.Menu m = Menu();
		// Time is stopped, so the dots can only advance on unscaled time.
		Time.timeScale = 0f;
		GameObject screen = m.loadingScreens[0];
		screen.SetActive(true);
		UILabel label = screen.GetComponent<Loading>().loadingLabel;
		List<string> seen = new List<string>();
		for (int i = 0; i < 60; i++)
		{
			Host.Frame();
			// Only changes of text are recorded, so each entry is one step of the animation.
			if (seen.Count == 0 || seen[seen.Count - 1] != label.text)
			{
				seen.Add(label.text);
			}
		}
		// The text cycles through four values, so five distinct steps in a row must include a wrap
		// from three dots back to empty.
		Assert.True(seen.Count >= 5);
		for (int i = 1; i < seen.Count; i++)
		{
			// Each step adds one dot and three dots wrap to empty, e.g. "", ".", "..", "...", "".
			Assert.Equal(seen[i - 1] == "..." ? "" : seen[i - 1] + ".", seen[i]);
		}
		Assert.True(Handheld.activityIndicatorRunning);

		Click(m.newGameButton);
		Host.Frame();
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(Handheld.activityIndicatorRunning);
		// The screen is still there on the frame of the load; Unity's overloaded == reports it as
		// null once it is destroyed a frame later.
		Assert.True(screen != null);
		Host.Frame();
		Assert.True(screen == null);
	}

	[Fact]
	public void LevelLoadActivatesTheInGamePanelAndHidesTheCover()
	{
		GameObject panel = StartLevel().inGamePanel;
		Assert.True(panel.activeSelf);
		// The cover is looked up as a sibling of the in-game panel under the same parent.
		Assert.False(panel.transform.parent.Find("Loading Cover").gameObject.activeSelf);
	}

	[Fact]
	public void LinkOpensItsURL()
	{
		Click(Menu().link.gameObject);
		Assert.Equal(new[] { "https://www.example.com/" }, Application.openedURLs);
	}

	[Fact]
	public void HighScoresAreStoredAsXmlAndLoadedBack()
	{
		Save.gameScore.Add(new Save.GameScore { score = 9, name = "Ann" });
		// LoadScore with nothing saved yet leaves the in-memory list as it was.
		Save.LoadScore();
		Assert.Equal(new[] { "Ann" }, Save.gameScore.Select(g => g.name));
		Save.SaveScore();
		Assert.Contains("<name>Ann</name>", PlayerPrefs.GetString("HighScores"));
		// The list is emptied so the following LoadScore can only get Ann back from the XML stored
		// in HighScores.
		Save.gameScore = new List<Save.GameScore>();
		Save.LoadScore();
		Assert.Equal(new[] { "Ann" }, Save.gameScore.Select(g => g.name));
		Assert.Equal(9, Save.gameScore[0].score);
	}
}
