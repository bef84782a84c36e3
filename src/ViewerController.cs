using UnityEngine;

/// <summary>
/// Start and Update are empty, so every field here is set in the Inspector.
/// </summary>
public class ViewerController : MonoBehaviour
{
    public Transform Camera_;
    public Material materia1;
    public Material materia2;
    public MeshRenderer[] renderers;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
