/*
 * Has no members; CreateTie and PointTie add it to the points they create.
 */
using UnityEngine;

public class Points : MonoBehaviour {

}
