/*
 * Deactivates every listed object in Awake, before any Start runs.
 */
using UnityEngine;

public class disable_halper : MonoBehaviour {
    public GameObject[] objectToDisable;

    // Use this for initialization
    private void Awake() {
        for (int i = 0; i < objectToDisable.Length; i++) {
            objectToDisable[i].SetActive(false);
        }
    }
}
