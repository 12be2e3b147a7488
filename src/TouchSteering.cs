/*
 * Turns touches on a steering-wheel object into a clamped, accumulated rotation angle that drives
 * a vehicle's steering. Thirty times a second it raycasts each touch from the camera and, if a
 * touch hits an object with this object's name, adds the change in angle around the wheel's
 * centre. With no touch, the angle springs back toward zero. The angle is normalised and written
 * to the DriveScript's steeringInput, to normalizedTurn for other scripts to read, and to the
 * wheel's own z rotation.
 */
using System;
using UnityEngine;

[Serializable]
public class TouchSteering : MonoBehaviour {
    public Camera camToUse;
    public DriveScript vehicleScript;
    private float firstAngle = 0.0f;
    private float previousAngle = 0.0f;
    /// <summary>
    /// Signed wheel rotation in degrees, which can exceed one revolution and is kept within plus or
    /// minus MAX_ROTATION.
    /// </summary>
    private float angleSum = 0.0f;
    public float normalizedTurn = 0.0f;
    public int MAX_ROTATION = 360;
    private float SPRING = 0.9f;
    private Transform myTransform;
    private float ONE_UPON_MAX_ROTATION = 1f / 360;
    public void Start() {
        myTransform = transform;
        InvokeRepeating("RotateWheelIfTouched", 0.1f, 1f / 30);
    }
    public void RotateWheelIfTouched() {
        RaycastHit hit;
        var check = isGameObjectTouched(name);
        if (check.isTouched) {
            hit = check.hitInfo;
            // Points within 0.02 units of the centre are skipped, because the angle there swings
            // wildly with tiny finger movements.
            if (Vector3.Distance(hit.point, myTransform.position) <= 0.02f) return;
            float tempAngle = 0.0f;
            // A zero firstAngle marks a fresh touch, whose angle only sets the reference, so the
            // wheel does not jump to where the finger lands.
            if (firstAngle == 0) {
                // Atan2 with dx first gives degrees from the +y axis toward +x, in -180 to 180;
                // adding 360 and taking % 360 maps it into 0 to 360.
                firstAngle = Mathf.Atan2(hit.point.x - myTransform.position.x, hit.point.y - myTransform.position.y) * Mathf.Rad2Deg;
                previousAngle = (360 + firstAngle) % 360;
            } else {
                tempAngle = (360 + Mathf.Atan2(hit.point.x - myTransform.position.x, hit.point.y - myTransform.position.y) * Mathf.Rad2Deg) % 360;
                // A step larger than 300 degrees means the angle wrapped past 0/360, so it is
                // taken the short way: previous 350 and new 10 give -340, and adding 360 yields
                // +20.
                if (Mathf.Abs(tempAngle - previousAngle) <= 300) angleSum += tempAngle - previousAngle; else if (tempAngle - previousAngle >= 0) angleSum += tempAngle - (360 + previousAngle); else angleSum += 360 + tempAngle - previousAngle;
                angleSum = Mathf.Clamp(angleSum, -MAX_ROTATION, MAX_ROTATION);
                previousAngle = tempAngle;
            }
        } else {
            firstAngle = 0;
            previousAngle = 0;
            // A released wheel decays by 10% per tick and snaps to zero below one degree; from 360
            // it reaches zero after 56 ticks, about 1.9 seconds.
            angleSum *= SPRING;
            if (Mathf.Abs(angleSum) < 1) angleSum = 0;
        }
        // The factor is fixed at 1/360 rather than derived from MAX_ROTATION, so for example
        // angleSum 90 gives 0.25.
        normalizedTurn = angleSum * ONE_UPON_MAX_ROTATION;
        vehicleScript.steeringInput = normalizedTurn;
        myTransform.eulerAngles = new Vector3(0, 0, -angleSum);
    }
    public virtual TouchInfos isGameObjectTouched(string objName) {
        Ray ray; RaycastHit hit;
        foreach (Touch touch in Input.touches) {
            ray = camToUse.ScreenPointToRay(touch.position);
            // Returns on the first touch whose ray hits a collider with the given name, and only
            // the nearest collider along each ray is compared.
            if (Physics.Raycast(ray, out hit)) if (hit.collider.gameObject.name == objName) return new TouchInfos(true, hit, touch);
        }
        return new TouchInfos(false);
    }
    public bool checkTouch(Vector2 position) {
        foreach (Touch touch in Input.touches) {
            Ray ray = camToUse.ScreenPointToRay(position);
            RaycastHit hit;
            if (Physics.Raycast(ray, out hit)) return true;
        }
        return false;
    }
}
