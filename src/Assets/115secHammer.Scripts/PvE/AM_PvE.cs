/*
 * Holds the audio clips of PvE play as public fields of an AM subclass, with no methods of its
 * own: intro, sigil and skill, time-up, result and lootbox sounds.
 */
using UnityEngine;

public class AM_PvE : AM
{
    public AudioClip title_appear;
    public AudioClip startSymbolBadgetFall;
    public AudioClip startSymbolTextRun;
    public AudioClip startCountdown;
    public AudioClip startGame;

    /// <summary>
    /// Sigil button, chi and rune-slash sounds are arrays; the rest are single clips.
    /// </summary>
    public AudioClip[] sigilBtnSounds;
    public AudioClip incorrectSigil;
    public AudioClip[] chiSnd;
    public AudioClip triggerSkill;
    public AudioClip skillEnd;
    public AudioClip[] runeSlashHit;
    public AudioClip hundredFistHit;
    public AudioClip lighting1;
    public AudioClip lighting2;
    public AudioClip bonusScoreBig;
    public AudioClip bonusScoreMed;
    public AudioClip bonusScoreSmall;
    public AudioClip click_item_appear;

    /// <summary>
    /// Clips of the end of play time and of bonus time.
    /// </summary>
    public AudioClip finalCountdown;
    public AudioClip timeUp;
    public AudioClip gotBonusTime;
    public AudioClip bonusTimeLabel01;

    /// <summary>
    /// Clips of the rank-up and result window, its chests and the ad confirmation window.
    /// </summary>
    public AudioClip rankUp;
    public AudioClip resultWindowAppear;
    public AudioClip resultTextAppear;
    public AudioClip chestFall;
    public AudioClip rankup_chest;
    public AudioClip watch_ad_confirm_window;

    /// <summary>
    /// Clips of the lootbox from its fall to its gold label.
    /// </summary>
    public AudioClip lootboxFall;
    public AudioClip lootbox_cute_smoke;
    public AudioClip lootbox_label_appear;
    public AudioClip lootbox_label_appear_done;
    public AudioClip lootbox_open;
    public AudioClip lootbox_label_gold_label_music;
    public AudioClip lootbox_label_gold_label;
}
