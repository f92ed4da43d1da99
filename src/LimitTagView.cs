/*
 * Moves a notice in front of the showcase camera, then back after showTime seconds. Start records
 * the parked spot; Show sets Time.time and staticShopView; Update returns it, clearing both.
 * enterTime -1 means not shown.
 */
using UnityEngine;

public class LimitTagView : MonoBehaviour
{
    public float enterTime = -1f;
    public float showTime = 1.5f;
    Vector3 awayPosition;

    void Start()
    {
        awayPosition = transform.position;
    }

    void Update()
    {
        if (enterTime >= 0f && Time.time - enterTime >= showTime)
        {
            enterTime = -1f;
            transform.position = awayPosition;
            TempValue.staticShopView = false;
        }
    }

    public void Show()
    {
        GameObject goods_camera = GameObject.FindWithTag("Showcase");
        transform.position = new Vector3(goods_camera.transform.position.x - 10f,
                goods_camera.transform.position.y,
                goods_camera.transform.position.z);
        enterTime = Time.time;
        TempValue.staticShopView = true;
    }
}
