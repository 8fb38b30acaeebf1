// Issue 3, J2: the GuideTalk story talks, the class select window, the question panel and the classes they save.
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test drives the talk by skip taps and checks the text against the localised terms, then
/// checks the classes and flags saved at the end.
/// </summary>
public class GuideTalkTests
{
    const string Skip = "tap Canvas/Talk/Skip", Content = "text Canvas/Talk/Content: ";

    /// <summary>
    /// Looks a term up in the current language, so the checks follow whichever language is set.
    /// </summary>
    static string T(string term) => I2.Loc.ScriptLocalization.Get(term);

    // Each tap on skip completes the typing sentence or, once complete, starts the next one.
    static string Taps(int n)
    {
        for (int i = 0; i < n; i++) Play.Do(Skip, "wait 0.2");
        // Returns the listing after the last tap, for the caller to search.
        return Play.Do();
    }

    static string Choose(string cls, string confirm)
    {
        // Picking a class and then Unlock must show the given confirm text before Yes is tapped.
        Assert.Contains(confirm, Play.Do("tap Canvas/ClassSelect/" + cls, "tap Canvas/ClassSelect/Unlock", "wait 0.5"));
        return Play.Do("tap Canvas/ClassSelect/Confirm/Yes", "wait 0.5");
    }

    [Fact]
    public void FirstStoryChoosesFirstClassAndGoesToTitle()
    {
        // With the language already set, the start leads to GuideTalk within 5 s.
        Play.Start(() => PlayerPrefs.SetInt(GS.DB_BOOL_SET_LANGUAGE, 1));
        Play.Until("scene: GuideTalk", 5);
        Assert.Contains(Content + T("STORY_TALK_01_01"), Play.Do("wait 7.5"));
        // The first skip starts the second sentence, which 1 s later is still typing, and the next
        // skip completes it.
        Assert.DoesNotContain(T("STORY_TALK_01_02"), Play.Do(Skip, "wait 1"));
        Assert.Contains(Content + T("STORY_TALK_01_02"), Play.Do(Skip, "wait 0.2"));
        AudioSource.playLog.Clear();
        Assert.Contains("text Canvas/Talk/Speaker: " + T("STORY_SPEAKER01"), Taps(2));
        Assert.Equal((Color)new Color32(180, 255, 180, 255), Play.Get<UnityEngine.UI.Text>("Canvas/Talk/Speaker").color);
        // Exactly one sound played in those two taps, the npc01 one.
        Assert.StartsWith("npc01", AudioSource.playLog.Single());
        Assert.Contains(Content + T("STORY_TALK_01_20"), Taps(34));

        var s = Play.Do(Skip, "wait 0.5");
        Assert.Contains(T("TEXT_FIELD_DES_FIGHT"), s);
        Assert.Contains("tap  Canvas/ClassSelect/Unlock", s);
        Assert.Contains(T("STORY_SKILL_WIZARD_N"), Play.Do("tap Canvas/ClassSelect/Wizard"));
        Assert.Contains("You are now a Wizard!", Choose("Wizard", "Become a Wizard?"));
        // Class slot 1 holds 999 right after the choice; once the talk ends, the check below finds
        // the Wizard value there.
        Assert.Equal(999, GS.getInt(GS.DB_INT_CLASS_01));

        Play.Do("tap Canvas/ClassSelect/Done/OK");
        Assert.Contains(Content + T("STORY_TALK_02_10"), Taps(19));
        s = Taps(1);
        Assert.Contains("text Canvas/Question/Text: " + T("STORY_QUESTION_01"), s);
        // Five answers are offered, and the fifth is taken.
        Assert.Contains("tap  Canvas/Question/Answer5", s);
        Play.Do("tap Canvas/Question/Answer5");
        Assert.Contains(Content + T("STORY_TALK_02_16"), Taps(11));
        Assert.Contains("scene: Title", Play.Do(Skip, "wait 4"));
        Assert.Equal(1, GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER));
        Assert.Equal((int)GS.CHAR_CLASS.CLASS_WIZARD, GS.getInt(GS.DB_INT_CLASS_01));
        // The first story also switches on the first-combat and first-hint guides.
        Assert.True(GS.getBool(GS.DB_BOOL_GUIDE_FIRST_COMBAT) && GS.getBool(GS.DB_BOOL_GUIDE_FIRST_HINT));
        Play.NoErrors();
    }

    // The second class talk (total 1) or the third (total 2, with the Confirm/No step and the outsider gate).
    [Theory]
    [InlineData(2, "Fighter", 0, "STORY_TALK_03_45", 81)]
    [InlineData(3, "Shaman", 1, "STORY_TALK_04_17", 31)]
    public void LaterClassTalkSavesTheNextClass(int n, string cls, int id, string last, int taps)
    {
        // Each talk is started by its own flag, which must be cleared at the end.
        string flag = n == 2 ? GS.DB_BOOL_SECOND_CLASS_TALK : GS.DB_BOOL_THIRD_CLASS_TALK;
        Play.Start(Play.Told(() =>
        {
            PlayerPrefs.SetInt(flag, 1);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_TOTAL_NUMBER, n - 1);
            PlayerPrefs.SetInt(GS.DB_INT_CLASS_01, 2);
            // For the third talk, slot 2 holds 0, the Fighter id, so the Fighter shows as already
            // owned.
            if (n == 3) PlayerPrefs.SetInt(GS.DB_INT_CLASS_02, 0);
        }));
        // Goes straight to the guide scene through the loading screen, without the title.
        model_GV.enterLoadingScreen(model_GV.Scene_Guide);
        var s = Play.Do("wait 6.5");
        if (n == 2)
        {
            Assert.Contains(Content + T("STORY_TALK_03_01"), s);
            s = Play.Do(Skip, "wait 0.5");
            Assert.Contains("text Canvas/ClassSelect/AlreadyUnlocked", s);
            // In the second talk the class select first shows the unlocked class, and Unlock
            // cannot be tapped.
            Assert.DoesNotContain("tap  Canvas/ClassSelect/Unlock", s);
        }
        else
        {
            Play.Do(Skip, "wait 0.5");
            // An owned class cannot be unlocked again.
            Assert.DoesNotContain("tap  Canvas/ClassSelect/Unlock", Play.Do("tap Canvas/ClassSelect/Fighter"));
            // Answering No closes the confirm step without saving.
            Assert.DoesNotContain("Confirm", Play.Do("tap Canvas/ClassSelect/Shaman", "tap Canvas/ClassSelect/Unlock", "tap Canvas/ClassSelect/Confirm/No", "wait 0.5"));
        }
        Assert.Contains($"You are now a {cls}!", Choose(cls, $"Confirm/Text2: Learn the {cls} class too?"));
        Play.Do("tap Canvas/ClassSelect/Done/OK");
        if (n == 2)
        {
            // Only the second talk asks a question after the class is chosen.
            Assert.Contains(T("STORY_QUESTION_02"), Taps(6));
            Play.Do("tap Canvas/Question/Answer1");
        }
        Assert.Contains(Content + T(last), Taps(taps));
        Assert.Contains("scene: Title", Play.Do(Skip, "wait 4"));
        Assert.Equal(n, GS.getInt(GS.DB_INT_CLASS_TOTAL_NUMBER));
        Assert.Equal(id, GS.getInt(n == 2 ? GS.DB_INT_CLASS_02 : GS.DB_INT_CLASS_03));
        Assert.False(GS.getBool(flag));
        // The third class also opens the outsider gate.
        if (n == 3) Assert.True(GS.getBool(GS.DB_BOOL_OUTSIDER_GATE_OPEN));
        Play.NoErrors();
    }
}
