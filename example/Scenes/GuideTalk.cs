// The GuideTalk scene: the story talks, the class select window and the question panel.
using UnityEngine;

public static partial class Scenes
{
    static void GuideTalk()
    {
    }
}
