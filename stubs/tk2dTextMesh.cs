// Stand-in for 2D Toolkit's tk2dTextMesh: the text set is drawn only once Commit() builds the mesh.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
    public string text = "";
    public string meshText { get; private set; }

    public void Commit()
    {
        meshText = text;
    }
}
