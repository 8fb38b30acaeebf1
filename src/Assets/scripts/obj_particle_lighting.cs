/*
 * A pooled particle effect. setDisplay plays it after the delay, then returns it to the pool once
 * main.duration has also passed. resetUse brings it back out for reuse.
 */
using UnityEngine;
using DG.Tweening;

public class obj_particle_lighting : MonoBehaviour {
	public bool isReady;

	public ParticleSystem myParticle;

	public void setDisplay(float delay) {
		Invoke("playLighting", delay);
		Invoke("returnToPool", myParticle.main.duration + delay);
	}

	void playLighting() {
		myParticle.Play();
	}

	public void returnToPool() {
		gameObject.SetActive(false);
		isReady = true;
	}

	public void resetUse() {
		isReady = false;
		gameObject.SetActive(true);
	}
}
