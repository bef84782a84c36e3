/*
 * Fills a container with one selection button per frame object, once the number of objects in
 * data.objs equals the number of frame names in the data.
 */
using UnityEngine;


public class SelectionFrame : MonoBehaviour
{
    public FrameGenerator data;
    public GameObject buttons;
    public Transform contenedor;
    public bool act;

    void Update()
    {
        if (data.objs.Count == data.dataManaer.newData.frame_Data.MyName.Length)
        {
            if (!act)
            {
                for (int i = 0; i < data.objs.Count; i++)
                {
                    GameObject obB = Instantiate(buttons, contenedor);
                    obB.GetComponent<Buttons_FrameSection>().myName = data.objs[i].GetComponent<CreateConcrete>().UniqueName;
                    obB.GetComponent<Buttons_FrameSection>().obj = data.objs[i];
                }
                // act latches so the buttons are made only once; if the counts never match, no
                // buttons appear.
                act = true;
            }
        }
    }
}
