using UnityEngine;

public class obj_mon_start_point : MonoBehaviour {
	/// <summary>
	/// A plain occupancy flag; this class never changes it.
	/// </summary>
	public bool isInUse;

	// Use this for initialization
	void Start() {
		
	}
}
