/*
 * Each physics step, it copies its WheelCollider's rotation and steer angle onto this object;
 * rotationValue and wheelRotation stay zero, so it never rolls.
 */
using System;
using UnityEngine;

[Serializable]
public class wheelBoardAlignment : MonoBehaviour {
    public WheelCollider CorrespondingCollider;
    private float rotationValue = 0.0f;
    private int wheelRotation = 0;
    public void FixedUpdate() {
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(rotationValue, CorrespondingCollider.steerAngle, wheelRotation);
    }
}
