/*
 * Rotates the object from accumulated mouse movement each frame, with yaw unbounded and pitch
 * clamped, while keeping the cursor locked and hidden.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {   
    private float rotY = 0.0f;
    private float rotX = 0.0f;

    public float mouseSensitivity = 1.0f;
    public float clampAngle = 80.0f;

    void Start()
    {
        Vector3 rot = transform.localRotation.eulerAngles;
        rotY = rot.y;
        rotX = rot.x;
    }

    void Update () 
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
        look ();
    }

    void look () 
    {
        float inputX = Input.GetAxis("Mouse X");
        // Negated so moving the mouse up lowers the X angle, which in Unity tilts the view upward.
        float inputY = -Input.GetAxis("Mouse Y");
        rotY += inputX * mouseSensitivity;
        rotX += inputY * mouseSensitivity;

        rotX = Mathf.Clamp(rotX, -clampAngle, clampAngle);      

        Quaternion rot = Quaternion.Euler(rotX, rotY, 0.0f);
        transform.rotation = rot;
    }
}
