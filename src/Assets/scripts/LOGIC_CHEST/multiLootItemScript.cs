/*
 * Holds references to a loot item's texts and its light effect, and by default destroys the item's
 * object 3 s after Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class multiLootItemScript : MonoBehaviour
{
	public Transform container_lootText;
	public Text text_lootType;
	public Text text_lootName;
	public Text text_lootGold;
	public ParticleSystem rollingLight;
	public bool bAutoDestroy = true;

	void Start()
	{
		if( bAutoDestroy )
		{
			DestroyObject(gameObject, 3f);
		}
	}
}
