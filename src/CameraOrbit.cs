/*
 * Orbits the main camera around a target transform. Right-clicking a collider that belongs to one
 * of four target arrays selects that object, middle-dragging changes yaw and pitch, and the scroll
 * wheel changes the distance. LateUpdate rebuilds the rotation from the stored x and y angles
 * every frame and places the camera distance units behind the target along that rotation, so
 * target must be assigned before LateUpdate first runs. The SetTarget methods jump to a fixed
 * element of each array.
 */
using UnityEngine;

public partial class CameraOrbit : MonoBehaviour
{
    public CameraOrbit() {
        xSpeed = 10f;
        ySpeed = 100f;
        yMinLimit = -20f;
        yMaxLimit = 90f;
        distance = 15f;
        distanceMin = 8f;
        distanceMax = 30f;
        zoomSensivity = 2f;
    }

    void Start ()
    {
        // Seeds yaw (x) and pitch (y) from the camera's starting rotation so the first frame does
        // not snap.
        Vector3 angles = transform.eulerAngles;
        x = angles.y;
        y = angles.x;
    }

    void LateUpdate () {
        ray = Camera.main.ScreenPointToRay(Input.mousePosition);

        //Shooting a Ray to targets to make them clickable
        if(Physics.Raycast (ray, out hit)) {
            // The four loops run in order, so if one object appears in several arrays, the last
            // matching array decides the target.
            for (int i = 0; i < chooseTargetG1.Length; i++)
            {
                if (hit.collider.gameObject == chooseTargetG1 [i].gameObject && Input.GetMouseButtonDown(1))
                {
                    target = chooseTargetG1[i];
                }
            }
            for (int i = 0; i < chooseTargetG2.Length; i++)
            {
                if (hit.collider.gameObject == chooseTargetG2[i].gameObject && Input.GetMouseButtonDown(1))
                {
                    target = chooseTargetG2[i];
                }
            }
            for (int i = 0; i < chooseTargetG3.Length; i++)
            {
                if (hit.collider.gameObject == chooseTargetG3[i].gameObject && Input.GetMouseButtonDown(1))
                {
                    target = chooseTargetG3[i];
                }
            }
            for (int i = 0; i < chooseTargetG4.Length; i++)
            {
                if (hit.collider.gameObject == chooseTargetG4[i].gameObject && Input.GetMouseButtonDown(1))
                {
                    target = chooseTargetG4[i];
                }
            }
        }

        if (Input.GetMouseButton(2))
        {
            //use middle mouse button to rotate the camera around the target
            x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
            // Horizontal drag speed grows with distance while vertical drag speed does not, so
            // orbiting far out still sweeps quickly sideways.
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
        }

        //to fix strange rotation of camera
        y = ClampAngle (y, yMinLimit, yMaxLimit);

        Quaternion rotation = Quaternion.Euler(y, x, 0);

        //to zoom in/out with the mouse scroll wheel
        distance = Mathf.Clamp (distance - Input.GetAxisRaw ("Mouse ScrollWheel") * zoomSensivity, distanceMin, distanceMax);

        Vector3 negDistance = new Vector3 (0.0f, 0.0f, -distance);
        // Rotating (0,0,-distance) puts the camera behind the target; with x = y = 0 and distance
        // 15, it sits 15 units along -Z from the target.
        Vector3 position = rotation * negDistance + target.position;

        transform.rotation = rotation;
        transform.position = position;
    }

    //fixed the strange rotation of the camera
    public static float ClampAngle (float angle, float min, float max)
    {
        // Wraps by 360 only once before clamping; with the defaults, 400 becomes 40, and 100
        // clamps to 90.
        if (angle < -360F)
            angle += 360F;
        if (angle > 360F)
            angle -= 360F;
        return Mathf.Clamp(angle, min, max);
    }


    //use these methods to change the target -> set the camera form the start on the selected object
    public void SetTargetG1() {
        // These fixed indices need arrays of at least 8, 3, 2 and 4 elements.
        target = chooseTargetG1 [7];
    }

    public void SetTargetG2() {
        target = chooseTargetG2 [2];
    }

    public void SetTargetG3() {
        target = chooseTargetG3 [1];
    }

    public void SetTargetG4() {
        target = chooseTargetG4 [3];
    }
}
