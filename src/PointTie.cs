/*
 * Lays out the corner points of a tie around the bars. Tie finds the centre of point_Rebar entries
 * 0, 1, 4 and 5 and the distance from there to the given tie. For each union entry, it adds
 * Angle.Length - 1 oriented child points at that bar, diametro along their up axis, then shifted
 * by that distance. The list ends with its first point repeated, which CreateTie uses to close the
 * loop.
 */
using System.Collections.Generic;
using UnityEngine;

public class PointTie : MonoBehaviour {
    public CreateConcrete createConcrete;
    public int[] pointOrientation;
    public int[] union;
    public int[] Angle;
    GameObject tie_;
    GameObject newTie_P;
    public Transform manager;
    public List<Transform> point = new List<Transform>();
    public float diametro;
    public Vector3 post;

    public void Tie(Transform tie) {
        post = (createConcrete.point_Rebar[0].position + createConcrete.point_Rebar[1].position
            + createConcrete.point_Rebar[4].position + createConcrete.point_Rebar[5].position) / 4;
        float sum = Vector3.Distance(post, tie.position);
        // E.g. 4 union entries and 2 angles give 4 points plus the repeat, 5 in all.
        for (int i = 0; i < union.Length; i++) {
            for (int j = 0; j < Angle.Length - 1; j++) {

                Transform tie1_ = new GameObject("P_Tie_" + j).transform;
                tie1_.gameObject.AddComponent<Points>();
                point.Add(tie1_.transform);
                tie1_.transform.SetParent(transform, true);
                tie1_.transform.localEulerAngles = Vector3.forward * (pointOrientation[j] + Angle[i] -1 * createConcrete.angles);
                tie1_.transform.localEulerAngles = tie1_.transform.localEulerAngles -transform.localEulerAngles;

                tie1_.transform.position = createConcrete.point_Rebar[union[i]].position;
                tie1_.transform.position = tie1_.transform.position + tie1_.transform.up * diametro;

                tie1_.transform.SetParent(transform, false);
                // This object must have a parent; the shift runs along minus that parent's forward
                // axis.
                tie1_.transform.position += sum * -tie1_.transform.parent.parent.forward;

                tie1_.transform.localEulerAngles = new Vector3(tie1_.transform.localEulerAngles.x, tie1_.transform.localEulerAngles.y,tie1_.transform.localEulerAngles.z + 90f);
            }

        }
        point.Add(point[0]);
    }
}
