// Issue 9: options (sound, music, language, credit name, links, exit), back key, game guide, pause in combat.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Covers the option panel on Title, the back key and the pause inside a Fighter's combat.
/// </summary>
public class OptionsTests
{
    // Title with the option panel open.
    static string Options(System.Action setup = null)
    {
        Play.Title(setup);
        // The 1 s wait lets the panel open before its listing is returned.
        return Play.Do("tap Canvas/btn_option", "wait 1");
    }

    [Fact]
    public void SoundSwitchShowsSavedStateFlipsAndSilencesEffects()
    {
        Assert.Contains("Options/Sound/off: OFF", Options(() => PlayerPrefs.SetInt(GS.DB_BOOL_SOUND_ON, 0)));
        Assert.Contains("Options/Sound/on: ON", Play.Do("tap Canvas/Options/Sound"));
        Assert.True(GS.soundIsOn());
        // Turning sound on plays the switch sound.
        Assert.Contains("switch", AudioSource.playLog);
        AudioSource.playLog.Clear();
        Assert.Contains("Options/Sound/off: OFF", Play.Do("tap Canvas/Options/Sound", "tap Canvas/Options/Close"));
        Assert.False(GS.soundIsOn());
        // With sound off, closing the panel plays nothing.
        Assert.Empty(AudioSource.playLog);
        Play.NoErrors();
    }

    [Fact]
    public void MusicOffSilencesOnlyTheMusic()
    {
        Assert.Contains("Options/Music/off: OFF", Options(() => PlayerPrefs.SetInt(GS.DB_BOOL_MUSIC_ON, 0)));
        Assert.DoesNotContain("bgm_title", AudioSource.playLog);
        // Music off silences the title music but still plays the button sound.
        Assert.Contains("btnFallSnd01", AudioSource.playLog);
        // Choosing English after turning music on reloads the title; after 4 s the title music
        // plays.
        Play.Do("tap Canvas/Options/Music", "tap Canvas/Options/Languages/English", "wait 4");
        Assert.Contains("bgm_title", AudioSource.playLog);
        Play.Do("wait 2", "tap Canvas/btn_option", "wait 1", "tap Canvas/Options/Music");
        // Turning music off again stops the music source on AM.
        Assert.False(Host.Find("Canvas/AM").GetComponent<AudioSource>().isPlaying);
        Play.NoErrors();
    }

    [Fact]
    public void LanguageIsSavedReloadsAndLocalizes()
    {
        var s = Options();
        Assert.DoesNotContain("Bahamut", s);
        // The credit name field is listed with nothing after its name, so it starts empty.
        Assert.Contains("type Canvas/Options/CreditName\n", s);
        // Choosing a language reloads through the Logo scene and saves the language name.
        Assert.Contains("scene: Logo", Play.Do("tap Canvas/Options/Languages/ChineseTraditional"));
        Assert.Equal("Chinese (Traditional)", PlayerPrefs.GetString("I2 Language"));
        s = Play.Do("wait 3", "tap Canvas/btn_option", "wait 1", "tap Canvas/Options/Guide", "tap Canvas/Guide/ItemGuide");
        // The Bahamut link appears only in Traditional Chinese.
        Assert.Contains("tap  Canvas/Options/Bahamut", s);
        Assert.Contains("Items/AddTime: +10 秒", s);
        var text = Play.Get<Text>("Canvas/Options/Title");
        // Traditional Chinese uses a size-30 title.
        Assert.Equal(30, text.fontSize);
        Assert.Equal("GenJyuuGothicX-Bold", text.font.name);
        Play.NoErrors();
    }

    [Fact]
    public void SimplifiedChineseTakesItsFontRussianTheEnglishSize()
    {
        Options(() => I2.Loc.LocalizationManager.CurrentLanguage = "Chinese (Simplified)");
        Assert.Equal("SourceHanSansTC-Regular", Play.Get<Text>("Canvas/Options/Title").font.name);
        Play.Do("tap Canvas/Options/Languages/Russian", "wait 3", "tap Canvas/btn_option", "wait 1");
        // Russian uses size 26 and the same font as Traditional Chinese.
        Assert.Equal(26, Play.Get<Text>("Canvas/Options/Title").fontSize);
        Assert.Equal("GenJyuuGothicX-Bold", Play.Get<Text>("Canvas/Options/Title").font.name);
    }

    [Fact]
    public void CreditNameLinksAndExit()
    {
        var urls = new List<string>();
        // Every opened link is caught; the handler is removed before the checks so it does not
        // outlive this test.
        Application.urlOpened += urls.Add;
        Assert.Contains("Options/CreditName: Ann", Options(() => GS.saveString("Ann", GS.DB_STRING_PLAYER_CREDIT_NAME)));
        Play.Do("type Canvas/Options/CreditName Bo", "tap Canvas/Options/Twitter", "tap Canvas/Options/Facebook", "tap Canvas/Options/RuneRebirth");
        Application.urlOpened -= urls.Add;
        // Typing into the field saves the new name.
        Assert.Equal("Bo", GS.getString(GS.DB_STRING_PLAYER_CREDIT_NAME));
        Assert.Equal(3, urls.Count);
        // Three link taps open three links, with Twitter first.
        Assert.StartsWith("https://mobile.twitter.com/", urls[0]);
        Play.Do("tap Canvas/Options/Exit");
        Assert.True(Application.quitRequested);
        Play.NoErrors();
    }

    [Fact]
    public void BackKeyClosesTopPanelThenOpensOptions()
    {
        Options();
        Play.Do("tap Canvas/Options/Guide", "tap Canvas/Guide/Guide1", "wait 1");
        AudioSource.playLog.Clear();
        var s = Play.Do("key escape", "wait 1");
        // The back key first closes the guide detail, with a click.
        Assert.DoesNotContain("Guide/Detail", s);
        Assert.Contains("Canvas/Guide/Close", s);
        Assert.Contains("click", AudioSource.playLog);
        // The next press closes the guide, the one after that closes the options, and with nothing
        // open a press opens the options.
        Assert.DoesNotContain("Canvas/Guide", Play.Do("key escape", "wait 1"));
        Assert.DoesNotContain("Canvas/Options", Play.Do("key escape", "wait 1"));
        Assert.Contains("Canvas/Options/Close", Play.Do("key escape", "wait 1"));
        Play.NoErrors();
    }

    [Fact]
    public void GuideShowsItemValuesAndPictureTexts()
    {
        Options();
        var s = Play.Do("tap Canvas/Options/Guide", "tap Canvas/Guide/Guide2", "wait 1");
        Assert.Contains("Detail/title: Chi skill", s);
        // The chi page lists no items until the item guide is opened.
        Assert.DoesNotContain("Items/", s);
        s = Play.Do("tap Canvas/Guide/ItemGuide", "wait 1");
        Assert.Contains("Items/AddTime: +10 s", s);
        Assert.Contains("Items/AddScore: +1000 points", s);
        Play.NoErrors();
    }

    // A fighter's combat chosen on Title, as soon as its scene is in (before the countdown).
    static ctl_pve_game Combat()
    {
        // Class slot 1 is set to 0, which starts a Fighter's combat.
        Play.Modes(() => PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 0));
        Play.Do("tap Canvas/panel_select_game_class/btn_game_mode");
        Play.Until(() => Host.Find("Canvas/Game") != null);
        return Play.Get<ctl_pve_game>("Canvas/Game");
    }

    /// <summary>
    /// The whole seconds on the timer, or an empty string once the timer shows seconds and
    /// hundredths instead.
    /// </summary>
    static string Time() => System.Text.RegularExpressions.Regex.Match(Host.Show(), "Timer/Time: (\\d+)").Groups[1].Value;

    [Fact]
    public void OptionButtonPausesCombatResumeAndMainMenu()
    {
        var game = Combat();
        Play.Until("Timer/Time: 59");
        var item = game.currentClickItemArray[0];
        // Gives the first click item a function, so there is an item on screen to check during the
        // pause.
        item.setFunctionAll(game.transform);
        Play.Do("tap Canvas/Option/OptionButton");
        string paused = Time();
        // Two seconds into the pause, the item tap does nothing, and Resume is offered.
        Assert.Contains("tap  Canvas/Options/Resume", Play.Do("wait 2", "tap Canvas/ClickItem1/TouchArea"));
        Assert.Equal(paused, Time());
        // While paused, the item's image, physics and function text are all off.
        Assert.False(item.GetComponent<Image>().enabled || item.GetComponent<Rigidbody2D>().simulated || item.text_function.activeSelf);
        Play.Do("tap Canvas/Options/Resume", "wait 2");
        Assert.NotEqual(paused, Time());
        Assert.True(item.GetComponent<Image>().enabled);
        // Main Menu from the pause goes to Loading and then Title, and the pause flag is cleared.
        Assert.Contains("scene: Loading", Play.Do("tap Canvas/Option/OptionButton", "tap Canvas/Options/MainMenu", "wait 1.1"));
        Assert.False(game.bGameIsPause);
        Assert.Contains("scene: Title", Play.Do("wait 3"));
        Play.NoErrors();
    }

    [Fact]
    public void HomeKeyPausesOnlyARunningCombatAndBackKeyResumes()
    {
        var game = Combat();
        // The home key does nothing before the countdown has run.
        Assert.DoesNotContain("Canvas/Options", Play.Do("key home"));
        Play.Until("Timer/Time: 59");
        Assert.Contains("Canvas/Options/Resume", Play.Do("key home", "wait 1"));
        Assert.True(game.bGameIsPause);
        // The back key closes the pause panel and resumes the combat.
        Assert.DoesNotContain("Canvas/Options", Play.Do("key escape", "wait 1"));
        Assert.False(game.bGameIsPause);
        Play.NoErrors();
    }
}
