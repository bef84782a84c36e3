/*
 * A component whose Start runs but performs no work.
 */
using UnityEngine;
public class Create_dxf : MonoBehaviour
{
    void Start()
    {

    }
}
