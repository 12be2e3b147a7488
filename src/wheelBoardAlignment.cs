using System;
using UnityEngine;

[Serializable]
public class wheelBoardAlignment : MonoBehaviour {
    public WheelCollider CorrespondingCollider;
    private float RotationValue = 0.0f;
    private int wheelRotation = 0;
    public void FixedUpdate() {
        transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(RotationValue, CorrespondingCollider.steerAngle, wheelRotation);
    }
}
