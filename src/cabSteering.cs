/*
 * Each frame, it yaws this object from its starting local rotation by the wheel's normalizedTurn
 * times 360 degrees.
 */
using System;
using UnityEngine;

[Serializable]
public class cabSteering : MonoBehaviour {
    private Quaternion origRotation;
    public TouchSteering wheelDegree;
    public void Start() => origRotation = transform.localRotation;
    public void Update() => transform.localRotation = origRotation * Quaternion.Euler(0, wheelDegree.normalizedTurn * 360, 0);
}
