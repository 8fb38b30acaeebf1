// Issue 2, J1: the start at Logo, the language menu, and the way on through Loading.
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstRunShowsLanguageMenuThenGoesThroughLoading()
    {
        Play.Start();
        // A new save opens on the language menu.
        Assert.Contains("tap  Canvas/LanguageMenu/Russian", Play.Do());
        // a command short of its numbers is answered, and the game goes on
        Assert.StartsWith("bad seconds", Host.Execute("wait"));
        Assert.StartsWith("bad position", Host.Execute("drag Canvas/LanguageMenu/Russian 5"));
        // A language tap moves on to Loading at once.
        Assert.Contains("scene: Loading", Play.Do("tap Canvas/LanguageMenu/Russian", "wait 0.1"));
        Assert.Equal("Russian", I2.Loc.LocalizationManager.CurrentLanguage);
        Play.Until("scene: GuideTalk", 5);
        Play.NoErrors();
    }

    [Fact]
    public void ToldStoryGoesToTitleWithoutMenuKeepingLanguage()
    {
        Play.Start(Play.Told(() => I2.Loc.LocalizationManager.CurrentLanguage = "Russian"));
        Assert.DoesNotContain("LanguageMenu", Play.Do());
        // A told save skips the menu and reaches Loading within 0.1 s.
        Assert.Contains("scene: Loading", Play.Do("wait 0.1"));
        Play.Until("scene: Title", 5);
        Assert.Equal("Russian", I2.Loc.LocalizationManager.CurrentLanguage);
    }
}
