/*
 * Holds a baton's motion and throw state. activate resets the state, shows the object and stops
 * its effects, and deactivate hides it. thrown counts throws, and the fifth one sets the baton on
 * fire and plays its child particle effects.
 */
using System;
using UnityEngine;

public class Baton : MonoBehaviour {
    public bool isAlive;
    public Vector3 vel;
    public Vector3 accel;
    public String toHand;
    public float throwVel;
    public bool isBouncing;
    public float rotateSpeed;
    public bool isOnFire;
    public int numThrows;

    // Use this for initialization
    void Start() {
        // spawnBaton tags a newly made baton with its hand before this first frame; keep the tag.
        String hand = toHand;
        // activate sets toHand to empty, so the saved value is put back after it.
        activate();
        toHand = hand;
    }

    // Update is called once per frame
    void Update() {

    }

    public void activate() {
        isAlive = true;
        transform.gameObject.SetActive(true);
        vel = new Vector3(0.0f, 0.0f, 0.0f);
        accel = new Vector3(0.0f, 3.5f, 0.0f);
        toHand = String.Empty;
        throwVel = 0;
        isBouncing = false;
        rotateSpeed = 360.0f;
        isOnFire = false;
        numThrows = 0;

        // Passing true includes inactive children, so every effect is stopped and cleared when the
        // baton is activated again.
        ParticleSystem[] particleSystems = this.GetComponentsInChildren<ParticleSystem>(true);
        foreach (ParticleSystem pSys in particleSystems) {
            pSys.Stop();
            pSys.Clear();
        }
    }

    public void deactivate() {
        isAlive = false;
        transform.gameObject.SetActive(false);
    }

    public void thrown() {
        numThrows++;
        // Testing for exactly 5 lights the fire once; later throws do not replay it until activate
        // resets numThrows to 0.
        if (numThrows == 5) {
            isOnFire = true;
            ParticleSystem[] particleSystems = this.GetComponentsInChildren<ParticleSystem>(true);
            foreach (ParticleSystem pSys in particleSystems) {
                pSys.Play();
            }
        }
    }
}
