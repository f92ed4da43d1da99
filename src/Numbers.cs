/*
 * Writes number into the text mesh, commits it so it is drawn, and enables the renderer.
 */
using UnityEngine;

public class Numbers : MonoBehaviour
{
    public int number;

    void Start()
    {
        setNumber();
    }

    public void setNumber()
    {
        tk2dTextMesh t = GetComponent<tk2dTextMesh>();
        t.text = number.ToString();
        t.Commit();
        renderer.enabled = true;
    }
}
