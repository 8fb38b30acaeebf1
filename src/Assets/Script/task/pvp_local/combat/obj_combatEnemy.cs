/*
 * Scene enemy picked by myMonPictID; setupEnemy loads its combat data through
 * model_pvp_monster.getMonsterByID, and startEndCombat stores a flag that Update reads.
 */
using UnityEngine;

public class obj_combatEnemy : MonoBehaviour
{
	public ctl_pvp_local_combat				combatCTL;
	public ctl_pvp_local_game				gameCTL;
	public model_pvp_monster				oCombatEnemy;
	public model_pvp_monster.MON_ID			myMonPictID;
	private bool							bIamLife = false;

	public void setupEnemy(model_pvp_monster.MON_ID monID)
	{
		oCombatEnemy = model_pvp_monster.getMonsterByID( monID );
	}
	
	public void startEndCombat(bool sw)
	{
        bIamLife = sw;
	}

	private void Update()
	{
		if( bIamLife )
		{

		}
	}
}
