/*
 * Presses the buttons of the main menu, level selection and debug menu, then checks the textures
 * drawn, the prefs written, the scenes loaded and the events logged. Run.Press finds a button by
 * its style index or label in the last frame's drawing, so a frame must run after each screen
 * change before the next press.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void MainMenuSettingsHelpQuitMoreAppsAndPlay()
	{
		Run.Scene(0);
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "texTitle") && Run.Drawn("texture", "menu_bg"));
		// The main menu draws four buttons.
		Assert.Equal(4, GUI.Drawn.Count(d => d.kind == "button"));

		Run.Press("customStyles[2]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "setting_bg"));
		Run.Press("customStyles[8]");
		// The pref is written during the press, but the menu's audio source is switched off only
		// after the next frame.
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Run.Do("frames 1");
		Assert.False(Run.Object("MainMenu").audio.enabled);
		Run.Press("customStyles[7]");
		Run.Do("frames 1");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.True(Run.Object("MainMenu").audio.enabled);
		Run.Press("customStyles[9]");
		Assert.Equal("False", PlayerPrefs.GetString("SoundOn"));
		Run.Do("frames 1");
		Run.Press("customStyles[10]");
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
		Run.Do("frames 1");
		Run.Press("customStyles[11]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "menu_bg"));

		Run.Press("customStyles[4]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "texHelp"));
		Run.Do("key Space", "frames 1");
		Assert.True(Run.Drawn("texture", "menu_bg"));

		// Escape opens the quit screen; style 11 closes it, and style 12 quits.
		Run.Do("key Escape", "frames 1");
		Assert.True(Run.Drawn("texture", "texQuit"));
		Run.Press("customStyles[11]");
		Run.Do("frames 1");
		Assert.False(Run.Drawn("texture", "texQuit"));
		Run.Do("key Escape", "frames 1");
		Run.Press("customStyles[12]");
		Assert.True(Run.Saw("quit"));
		Run.Do("key Escape", "frames 1");

		Run.Press("customStyles[3]");
		Assert.True(Run.Saw("url https://play.google.com/store/apps/developer?id=Example+Studio"));
		// Play shows the activity indicator and loads scene 5, whose first stage is drawn on the
		// next frame.
		Run.Press("customStyles[1]");
		Assert.True(Run.Saw("handheld StartActivityIndicator"));
		Assert.True(Run.Saw("load 5"));
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage1"));
	}

	[Fact]
	public void StartKeepsOnlyFalseAndMakesAnythingElseTrue()
	{
		// Only the exact string False is kept, so SoundOn=Off is rewritten as True.
		Run.Scene(0, "MusicOn=False", "SoundOn=Off");
		Run.Do("frames 1");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal("True", PlayerPrefs.GetString("SoundOn"));
	}

	[Fact]
	public void LevelSelectionBrowsesLocksAndPlays()
	{
		Run.Scene(5);
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage1"));
		Run.Press("customStyles[4]");
		Assert.True(Run.Saw("load 0"));

		Run.Scene(5);
		Run.Do("frames 1");
		Run.Press("customStyles[1]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage2") && Run.Drawn("texture", "lockTex"));
		// Without level1Complete stage 2 is locked: no play button is drawn, and the camera still
		// moves to the stage 2 view.
		Assert.DoesNotContain(GUI.Drawn, d => d.what.EndsWith("customStyles[3]"));
		Assert.Equal(new Vector3(100, 2, -10), Run.Object("Main Camera").transform.position);

		Run.Scene(5, "level1Complete=True");
		// The score is set first, so the assertion shows that playing a stage resets it to 0.
		ScoreManipulation.gameScore = 300;
		Run.Do("frames 1");
		Run.Press("customStyles[1]");
		Run.Do("frames 1");
		Run.Press("customStyles[3]");
		Assert.True(Run.Saw("load 2"));
		Assert.Equal(0, ScoreManipulation.gameScore);
	}

	[Fact]
	public void EachStageNeedsThePreviousStageComplete()
	{
		// level3Complete alone leaves stage 3 locked, since that stage needs level 2 complete, but
		// it unlocks stage 4.
		Run.Scene(5, "level1Complete=True", "level3Complete=True");
		Run.Do("frames 1");
		Run.Press("customStyles[1]");
		Run.Do("frames 1");
		Assert.False(Run.Drawn("texture", "lockTex"));
		Run.Press("customStyles[1]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage3") && Run.Drawn("texture", "lockTex"));
		Run.Press("customStyles[1]");
		Run.Do("frames 1");
		Assert.True(Run.Drawn("texture", "stage4"));
		Assert.False(Run.Drawn("texture", "lockTex"));
		Run.Press("customStyles[3]");
		Assert.True(Run.Saw("load 4"));
	}

	[Fact]
	public void ArrowsStopAtTheFirstAndLastStage()
	{
		Run.Scene(5);
		Run.Do("frames 1");
		// Stage 1 has no previous arrow; after three nexts, stage 4 has no next arrow and level
		// stays at 4.
		Assert.DoesNotContain(GUI.Drawn, d => d.what.EndsWith("customStyles[2]"));
		for (int i = 0; i < 3; i++)
		{
			Run.Press("customStyles[1]");
			Run.Do("frames 1");
		}
		Assert.True(Run.Drawn("texture", "stage4"));
		Assert.DoesNotContain(GUI.Drawn, d => d.what.EndsWith("customStyles[1]"));
		Assert.Equal(4, Run.Object("LevelSelection").GetComponent<LevelSelection>().level);
	}

	[Fact]
	public void DebugMenuButtonsLoadTheirLevels()
	{
		// Each debug label is paired with the scene number it loads, and the scene is restarted
		// for each button.
		var buttons = new[] { ("Intro", 5), ("FIRST WOLF LEVEL", 1), ("SECOND ARCHER LEVEL", 2), ("THIRD MEDEVIAL LEVEL", 3), ("FOURTH HORSE LEVEL", 4) };
		foreach (var (label, level) in buttons)
		{
			Run.Scene(6);
			Run.Do("frames 1");
			Run.Press($"\"{label}\"");
			Assert.True(Run.Saw($"load {level}"));
		}
	}
}
