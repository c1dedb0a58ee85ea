/*
 * Drives an item's rotation through three switches checked in Update. The respond switch eases
 * toward a yaw set by Setrespond. OpenRotation plays a one-time blend between two rotations.
 * OpenAnimation checks every startTiem seconds and plays 2.RotateLoad on an item in IS_Stay,
 * switching it to IS_init. Respond and the one-time blend both write the rotation, so when both
 * are on, the blend's value holds for that frame.
 */
using UnityEngine;

public class ItemRotation : MonoBehaviour {
    private float Angle = 0;
    private float lookCameraAngle;
    private bool isRespond = false;
    private float respondSpeed;
    private bool isRotation = false;
    private Quaternion startAngle;
    private Quaternion endAngle;
    private float rotationSpeed;
    private float Speed = 0;
    private bool isOpenAnimation = false;
    private float rotationTiem = 0;
    private float startTiem;
    #region Rotation
    /// <summary>
    /// Only stores the values; nothing turns until SetrespondOnToOff(true) or endLookCamera.
    /// </summary>
    public void Setrespond(float _lookCameraAngle,float _respondSpeed,float _Angle) {
        Angle = _Angle;
        respondSpeed = _respondSpeed;
        lookCameraAngle = _lookCameraAngle;
    }
    public void SetrespondOnToOff(bool _isRespond) {
        isRespond = _isRespond;
    }
    public void OpenRotation(Quaternion _startAngle,Quaternion _endAngle,float _rotationSpeed) {
        isRotation = true;
        startAngle = _startAngle;
        endAngle = _endAngle;
        rotationSpeed = _rotationSpeed;
    }
    #endregion

    #region Animation
    public void OpenAnimation(float _startTiem) {
        isOpenAnimation = true;
        startTiem = _startTiem;
    }
    public void offAnimation() {
        isOpenAnimation = false;
    }
    public bool GetisOpenAnimation() {
        return isOpenAnimation;
    }
    #endregion
    void Update () {
        if (isRespond) {
            // respondSpeed is a per-frame fraction; for example 0.1 closes about a tenth of the
            // remaining angle each frame.
            transform.rotation = Quaternion.Lerp(transform.rotation, Quaternion.Euler(0, lookCameraAngle, 0), respondSpeed);
        }
        if (isRotation) {
            transform.rotation= Quaternion.Lerp(startAngle, endAngle, Speed);
            // The step is per frame: rotationSpeed 0.05 reaches the end after about 20 frames,
            // then the rotation snaps to endAngle and Speed resets for the next OpenRotation.
            Speed += rotationSpeed;
            if (Speed >= 1) {
                transform.rotation = endAngle;
                Speed = 0;
                isRotation = false;
            }

        }
        if (isOpenAnimation) {
            rotationTiem += Time.deltaTime;
            // startTiem works as a period: the timer resets each time it is passed, so the check
            // repeats until offAnimation.
            if (rotationTiem > startTiem) {
                rotationTiem = 0;
                if (GetComponent<ItemStory>().IsState<IS_Stay>()) {
                    if (GetComponent<Animator>() == null) {
                        Animator A = transform.gameObject.AddComponent<Animator>();
                        A.runtimeAnimatorController = Resources.Load("Phototemp") as RuntimeAnimatorController;
                    }

                    if (GetComponent<Animator>() != null) {
                        // Switching to IS_init keeps later checks from replaying the clip until
                        // the item is back in IS_Stay.
                        GetComponent<ItemStory>().SetState<IS_init>();
                        GetComponent<Animator>().enabled = true;
                        GetComponent<Animator>().Play("2.RotateLoad");
                    }
                }

            }
        }

    }

    public void endLookCamera() {
        if (transform.rotation.y == lookCameraAngle)  { return;}
        // Sets the yaw at once to the camera angle plus the Angle offset, without easing.
        transform.rotation = Quaternion.Euler(0, lookCameraAngle + Angle, 0);
    }
}
