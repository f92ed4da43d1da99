/*
 * A Numbers label whose renderer can also be hidden or shown.
 */
using UnityEngine;

public class PriceNum : Numbers
{
    public void setHide(bool isShow)
    {
        renderer.enabled = isShow;
    }
}
