// The Title scene: ctl_title with its background, gold label, start animation, moving slimes and game-mode panel.
using UnityEngine;

public static partial class Scenes
{
    static void TitleBase()
    {
        canvas = Kit.Obj("Canvas").transform;
    }
}
