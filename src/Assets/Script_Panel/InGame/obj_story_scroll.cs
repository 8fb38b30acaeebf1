/*
 * A flying story scroll that plays a sound when it spawns. When its flight ends, it pulses the
 * option button, hides behind smoke and grants the story.
 */
using DG.Tweening;
using UnityEngine;

public class obj_story_scroll : MonoBehaviour {

    public ParticleSystem storySmoke;
    public SpriteRenderer mySprite;
    public AudioClip appearSound;
    public AudioClip addSound;
    public DOTweenAnimation optionbtn_scale;

    public obj_chest_loot.lootType storyType;

    public int storyID;

    // Use this for initialization
    void Start () {
        model_GV.getAM().playSound(appearSound, 0.4f);
    }
	

    public void moveEnd()
    {       
        //mini animate
        optionbtn_scale.DORestart();

        //add story to here
        model_GV.getAM().playSound(addSound);

        storySmoke.Emit(5);
        mySprite.enabled = false;

        // Destroyed after 1 s so the smoke can play; storyID is cast to the enum that matches
        // storyType.
        Object.DestroyObject(this.gameObject, 1f);




        if (storyType == obj_chest_loot.lootType.LT_WORLDSTORY) {
            GS.giveWorldStory((WorldStory.WorldStoryID)storyID);
        }
        else if (storyType == obj_chest_loot.lootType.LT_MONSTERBOOK_STORY) {
            GS.giveMonsterbookStory((Monster.MonsterList)storyID);
        }
    }
}
