/*
 * Button that starts a real-money coin purchase. With no network, it asks the IAPView's controller
 * to show its connection-failed tag. Otherwise it maps indexTag 60 to 65 to a product ID and price
 * string, and passes them to the AndroidIAP component on the object tagged GoodsCamera.
 */
using UnityEngine;

public class BtnGoodsIAP : BtnGoodsBase
{
    public int CornsNum;

    public int indexTag;

    GameObject highLightB;
    bool isX;

    void Start()
    {
        BaseStart();

        highLightB = GameObject.Find("highLigtBtn");
    }

    void Update()
    {
        BaseUpdate();
    }

	public override void PushFunction ()
	{
	}

	public override void ReleaseFunction ()
	{

        // The reachability check runs first, so neither the GoodsCamera object nor the AndroidIAP
        // component is looked up while offline.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameObject IAPView = GameObject.FindWithTag("IAPView");
            IAPViewController IAPCon = IAPView.GetComponent<IAPViewController>();
            IAPCon.ShowConnectionFailedTag();
            return;
        }

        GameObject IAPObj = GameObject.FindWithTag("GoodsCamera");
		AndroidIAP IAP = IAPObj.GetComponent<AndroidIAP>();
        
        string ItemID = string.Empty;
        string price = string.Empty;
        switch (indexTag)
        {
            case 60: ItemID = "Gold01"; price = "0.99"; break;
            case 61: ItemID = "Gold02"; price = "1.99"; break;
            case 62: ItemID = "Gold03"; price = "2.99"; break;
            case 63: ItemID = "Gold04"; price = "4.99"; break;
            case 64: ItemID = "Gold05"; price = "6.99"; break;
            case 65: ItemID = "Gold06"; price = "8.99"; break;
        }
        // Any indexTag outside 60 to 65 leaves ItemID empty, so nothing is bought.
        if (ItemID != string.Empty) IAP.buyGood(ItemID, price);
	}

}
