/*
 * Button that closes the goods purchase view on press: it destroys the current GoodsNote, clears
 * TempValue.staticShopView and moves the GoodsDialogue object to a fixed position.
 */
using UnityEngine;

public class BtnTest1 : BtnNormalBase
{
    void Start()
    {
        BaseStart();
    }

    void Update()
    {
        BaseUpdate();
    }

	public override void PushFunction ()
	{
        GameObject obj = GameObject.FindWithTag("GoodsNote");
        if (obj) Destroy(obj);
        TempValue.staticShopView = false;

        GameObject dialogueObj = GameObject.FindWithTag("GoodsDialogue");
        dialogueObj.transform.position = new Vector3(-25f, -20f, -270f);
	}

	public override void ReleaseFunction ()
	{
	}
}
