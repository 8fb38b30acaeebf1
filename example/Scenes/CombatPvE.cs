// The Combat_PvE scene: ctl_pve_game and the objects it reaches.
using UnityEngine;

public static partial class Scenes
{
    static void PvEBase()
    {
    }
}
