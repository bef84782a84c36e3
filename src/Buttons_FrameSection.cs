using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Section button made by SelectionFrame: shows myName and toggles the selection of obj as a mouse
/// click on the member does.
/// </summary>
public class Buttons_FrameSection : MonoBehaviour
{
    public string myName;
    public GameObject obj;

    void Start()
    {
        GetComponentInChildren<Text>().text = myName;
        GetComponent<Button>().onClick.AddListener(Click);
    }

    public void Click()
    {
        CreateConcrete concrete = obj.GetComponent<CreateConcrete>();
        concrete.Select = !concrete.Select;
        if (concrete.act)
        {
            FrameGenerator.instacia.selectObjectos.Add(obj);
            concrete.act = false;
        }
        else
        {
            FrameGenerator.instacia.selectObjectos.Remove(obj);
            concrete.act = true;
        }
    }
}
