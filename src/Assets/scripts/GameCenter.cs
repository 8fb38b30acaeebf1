/*
 * Wraps Unity's Social API for sign-in and leaderboards, keeping the signed-in state in
 * model_GV.gGCIsInit. Score reports are dropped while that flag is false. Showing the leaderboard
 * signs in first and opens the UI only if that succeeds.
 */
using UnityEngine;

public class GameCenter
{
    public enum LeaderboardID
    {
        LID_COLLECTIONS,
        LID_OUTSIDERMSG,
        LID_HIGHSCORE_FIGHTER,
        LID_HIGHSCORE_SHAMAN,
        LID_HIGHSCORE_WIZARD,
        LID_HIGHCOMBO_FIGHTER,
        LID_HIGHCOMBO_SHAMAN,
        LID_HIGHCOMBO_WIZARD,
        LID_HIGHKILL_FIGHTER,
        LID_HIGHKILL_SHAMAN,
        LID_HIGHKILL_WIZARD,
        LID_TOTALKILL_FIGHTER,
        LID_TOTALKILL_SHAMAN,
        LID_TOTALKILL_WIZARD
    }

    public static void gc_Authenticate()
    {
        // The callback runs later; until then gGCIsInit keeps its old value.
        Social.localUser.Authenticate(success => {
            model_GV.gGCIsInit = success;
        });
    }

    // Unity's Social API has no sign-out: the game stops using the sign-in until the next gc_Authenticate
    public static void gc_Logout()
    {
        model_GV.gGCIsInit = false;
    }

    public static void gc_ReportScore(long score, LeaderboardID id)
    {
        if (!model_GV.gGCIsInit)
            return;
        // The enum member's name, such as LID_HIGHSCORE_FIGHTER, serves as the leaderboard ID, and
        // the report's outcome is ignored.
        Social.ReportScore(score, id.ToString(), success => { });
    }

    public static void gc_ShowLeaderboardUI(LeaderboardID id)
    {
        if (!model_GV.gGCIsInit)
        {
            Social.localUser.Authenticate(success => {
                model_GV.gGCIsInit = success;
                if (success)
                    Social.ShowLeaderboardUI();
            });
            return;
        }
        Social.ShowLeaderboardUI();
    }
}
