// The Combat_PvP_Local scene: ctl_pvp_local_game against a monster.
using UnityEngine;

public static partial class Scenes
{
    static void CombatPvPLocal()
    {
    }
}
