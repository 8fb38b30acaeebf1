/*
 * Adds no behaviour to AM, only public AudioClip fields and arrays that Unity fills from the
 * Inspector, ready to pass to AM's playSound.
 */
using UnityEngine;

public class AM_Title : AM
{
    public AudioClip btnFallSnd01;
    public AudioClip btnFallSnd02;
    public AudioClip btnFallSnd03;
    public AudioClip title_fall;
    public AudioClip hit_title;
    public AudioClip new_background_unlock;
    public AudioClip outsiderTransfer;

    public AudioClip[] slimeHit;
    public AudioClip[] slimeDisappear;

    public AudioClip chestFall;
    public AudioClip chest_multi_item_appear;
    public AudioClip show_loot_result_list;
    public AudioClip rankup_chest;

    public AudioClip lootboxFall;
    public AudioClip lootbox_open;
    public AudioClip lootbox_label_gold_label_music;
    public AudioClip lootbox_label_gold_label;
}
