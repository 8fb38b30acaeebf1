/*
 * Pool entry: returnToPool hides it and sets isReady, and resetUse clears isReady and reactivates
 * it.
 */
using UnityEngine;

public class obj_smoke : MonoBehaviour {

    public bool isReady;

    public void returnToPool()
    {
        this.gameObject.SetActive(false);
        this.isReady = true;
    }

    public void resetUse()
    {
        this.isReady = false;
        this.gameObject.SetActive(true);
    }
}
