/*
 * Plays sound effects and one background track through the AudioSource on the same GameObject,
 * obeying the GS sound and music switches. Awake publishes the component as model_GV.sCurrentAM
 * and keeps the source's starting volume as the level music returns to. Each playBGMDelay or
 * stopBGM call bumps bgmOrder, and a fade coroutine started by an earlier call sees the changed
 * number and quits.
 */
using System.Collections;
using UnityEngine;

public class AM : MonoBehaviour
{
    private AudioSource mySource;
    private float bgmVolume = 1f;
    private int bgmOrder = 0;

    void Awake()
    {
        model_GV.sCurrentAM = this;
        mySource = GetComponent<AudioSource>();
        if (mySource != null)
            bgmVolume = mySource.volume;
    }

    // the music switch also silences music already playing
    void Update()
    {
        if (mySource != null && mySource.isPlaying && !GS.musicIsOn())
            mySource.Stop();
    }

    public void playSound(AudioClip clip)
    {
        if (clip == null || mySource == null || !GS.soundIsOn())
            return;
        mySource.PlayOneShot(clip);
    }

    public void playSound(AudioClip clip, float delay)
    {
        StartCoroutine(doPlaySound(clip, delay));
    }

    IEnumerator doPlaySound(AudioClip clip, float delay)
    {
        yield return new WaitForSeconds(delay);
        playSound(clip);
    }

    public void playBGMDelay(float delay)
    {
        playBGMDelay(delay, 0f);
    }

    // the BGM is the AudioSource's clip; fade is the fade-in time in seconds
    public void playBGMDelay(float delay, float fade)
    {
        // Bumped before the early return, so even a refused start cancels a running fade.
        bgmOrder++;
        if (mySource == null || mySource.clip == null || !GS.musicIsOn())
            return;
        // With a fade, the music starts silent for fadeBGM to raise; otherwise it plays at
        // bgmVolume.
        mySource.volume = fade > 0f ? 0f : bgmVolume;
        mySource.PlayDelayed(delay);
        if (fade > 0f)
            StartCoroutine(fadeBGM(bgmOrder, delay, fade, true));
    }

    public void stopBGM(float delay, float fade)
    {
        bgmOrder++;
        if (mySource == null)
            return;
        StartCoroutine(fadeBGM(bgmOrder, delay, fade, false));
    }

    // a later playBGMDelay or stopBGM ends this fade (bgmOrder changes)
    IEnumerator fadeBGM(int order, float delay, float fade, bool fadeIn)
    {
        if (delay > 0f)
            yield return new WaitForSeconds(delay);
        // A fade-out starts from the current volume, so cutting into a half-done fade-in does not
        // jump.
        float from = fadeIn ? 0f : mySource.volume;
        float to = fadeIn ? bgmVolume : 0f;
        float t = 0f;
        while (t < fade)
        {
            if (order != bgmOrder)
                yield break;
            // For example, a 2 s fade from 0 to 1 gives 0.25 at t = 0.5. A fade of 0 skips the
            // loop.
            mySource.volume = Mathf.Lerp(from, to, t / fade);
            yield return null;
            t += Time.deltaTime;
        }
        if (order != bgmOrder)
            yield break;
        if (!fadeIn)
            mySource.Stop();
        // After a fade-out stops the music, the level is reset so the next start is audible.
        mySource.volume = bgmVolume;
    }
}
