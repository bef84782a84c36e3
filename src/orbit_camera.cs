using UnityEngine;

/// <summary>
/// Keeps the camera distance away from LookAt, along its present view direction, looking at it.
/// </summary>
public class orbit_camera : MonoBehaviour
{
    public Transform centerObj;
    public Transform LookAt;
    public float distance;
    public float distaciaCemter;

    void LateUpdate()
    {
        transform.position = LookAt.position - transform.forward * distance;
        transform.LookAt(LookAt);
    }
}
