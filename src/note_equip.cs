/*
 * Shows or hides the equip note through its renderer.
 */
using UnityEngine;

public class note_equip : MonoBehaviour
{
    public void SetShow()
    {
        renderer.enabled = true;
    }

    public void SetHide()
    {
        renderer.enabled = false;
    }
}
