// Issue 2, J1: the start at Logo, the language menu, and the way on through Loading.
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunShowsLanguageMenuThenGoesThroughLoading()
    {
        Play.Start();
        Assert.Contains("tap  Canvas/LanguageMenu/Russian", Play.Do());
        Assert.Contains("scene: Loading", Play.Do("tap Canvas/LanguageMenu/Russian", "wait 0.1"));
        Assert.Equal("Russian", I2.Loc.LocalizationManager.CurrentLanguage);
        Assert.Contains("scene: GuideTalk", Play.Do("wait 2"));
        Play.NoErrors();
    }

    [Fact]
    public void ToldStoryGoesToTitleWithoutMenuKeepingLanguage()
    {
        Play.Start(() =>
        {
            PlayerPrefs.SetInt(GS.DB_BOOL_SET_LANGUAGE, 1);
            PlayerPrefs.SetInt(GS.DB_BOOL_GUIDE_FIRST_COMBAT, 1);
            I2.Loc.LocalizationManager.CurrentLanguage = "Russian";
        });
        Assert.DoesNotContain("LanguageMenu", Play.Do());
        Assert.Contains("scene: Loading", Play.Do("wait 0.1"));
        Assert.Contains("scene: Title", Play.Do("wait 2"));
        Assert.Equal("Russian", I2.Loc.LocalizationManager.CurrentLanguage);
    }
}
