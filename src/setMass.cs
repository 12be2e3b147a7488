/*
 * At start, it moves the Rigidbody's centre of mass to the marker transform's local position.
 */
using System;
using UnityEngine;

[Serializable]
public class setMass : MonoBehaviour {
    public Transform centerOfMass;
    public void Start() => GetComponent<Rigidbody>().centerOfMass = centerOfMass.localPosition;
}
