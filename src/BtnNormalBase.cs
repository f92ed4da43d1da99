/*
 * Turns mouse events into calls from the subclass's own update: OnMouseDown and OnMouseUp only
 * raise flags, and BaseUpdate, which a subclass must call each frame, runs PushFunction then
 * ReleaseFunction once per raised flag.
 */
using UnityEngine;

public abstract class BtnNormalBase : MonoBehaviour
{
    bool isPushed;
    bool isReleased;

    public void BaseStart()
    {
        isPushed = false;
        isReleased = false;
    }

    public void BaseUpdate()
    {
        if (isPushed)
        {
            isPushed = false;
            PushFunction();
        }
        if (isReleased)
        {
            isReleased = false;
            ReleaseFunction();
        }
    }

    void OnMouseDown()
    {
        isPushed = true;
    }

    void OnMouseUp()
    {
        isReleased = true;
    }

    public abstract void PushFunction();

    public abstract void ReleaseFunction();
}
