/*
 * On any collision except with objects tagged "noHit", it tells the control script that firing
 * failed.
 */
using System;
using UnityEngine;

[Serializable]
public class hitSomething : MonoBehaviour {
    public controlScript guiController;
    public void OnCollisionEnter(Collision collision) {
        if (collision.gameObject.tag == "noHit") return;
        guiController.fireFailed();
    }
}
