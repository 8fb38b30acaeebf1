/*
 * Audio clips for guide-talk and class-selection moments; ctl_class_select plays classSelectDone
 * from here.
 */
using UnityEngine;

public class AM_GuideTalk : AM 
{
    public AudioClip dazeSnd;
    public AudioClip newClassSnd;

    public AudioClip classSelectWindowAppear;
    public AudioClip classSelectDone;
    public AudioClip gotitle;

    public AudioClip outsiderTransfer;
    public AudioClip outsiderGateOpen;

}
