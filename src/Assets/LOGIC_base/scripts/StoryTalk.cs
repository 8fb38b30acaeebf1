/*
 * Builds dialogue entries for story text display. A factory turns localization keys into the
 * speaker name and content, and records the text colour and an optional voice clip.
 */
using I2.Loc;
using UnityEngine;

/* 劇情文字顯示用對話類型 */
public class StoryTalk
{
	public string	sSpeaker;								/* 說話者名字 */
	public bool		bHasSpeaker;							/* 是否有說話者 */
	public string	sContent;                               /* 內容 */
	public Color	cColor;                                 /* 顏色 */
	public AudioClip talkSnd;								/* 故事語音 */

	/* 產生新的故事用對話 */
	public static StoryTalk newStoryTalk( string speaker, string content, Color textcolor, AudioClip snd = null)
	{
		StoryTalk story_talk = new StoryTalk();
		// An empty speaker key marks a line with no speaker: the name stays empty and bHasSpeaker
		// is false, so only non-empty keys are looked up. The speaker argument must not be null,
		// because its Length is read here.
		if( speaker.Length == 0 )
		{
			story_talk.sSpeaker = string.Empty;
			story_talk.bHasSpeaker = false;
		}
		else
		{
            story_talk.sSpeaker = ScriptLocalization.Get(speaker);
            story_talk.bHasSpeaker = true;
		}
        story_talk.sContent = ScriptLocalization.Get(content);
        story_talk.cColor = textcolor;
		story_talk.talkSnd = snd;

		return story_talk;
	}

}
