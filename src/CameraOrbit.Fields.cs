/*
 * Holds CameraOrbit's state: the orbit target, four lists of focus parts (one per model), settings
 * for speed, pitch limits and zoom, and private angles with raycast state.
 */
using UnityEngine;

public partial class CameraOrbit
{
    public Transform target;
    public Transform[] chooseTargetG1, chooseTargetG2, chooseTargetG3, chooseTargetG4;
    public float xSpeed, ySpeed, yMinLimit, yMaxLimit;
    public float distance, distanceMin, distanceMax, zoomSensivity;
    private float x, y;
    private Ray ray;
    private RaycastHit hit;
}
