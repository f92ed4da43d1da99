/*
 * Shop button for a one-time purchase: a car, character or wheels. Ownership is a positive
 * PlayerPrefs value under good_name, and the selection is stored under CurrentCar,
 * CurrentCharacter or CurrentWheels. Each frame it marks the item bought and removes the price tag
 * once ownership appears, and shows CurrentObjectTag when the stored selection equals objectDemo.
 * Releasing the button swaps in a new note, places the dialogue beside the Showcase camera,
 * records the item in TempValue and retags itself CurrForeverGood. PayNote then decides which
 * buttons and sprites appear: owned items get the equip view; unowned items get a real-money view,
 * a coin pay view or a "need more" view.
 */
using UnityEngine;

public class BtnGoodsForever : BtnGoodsBase
{
    public GameObject goods_note;
    GameObject dialogueView;
    GameObject goods_camera;
    public GameObject note_position;

    /// <summary>
    /// hasBuyed can also be set in the Inspector. Start destroys the price tag for such items even
    /// without a stored purchase.
    /// </summary>
    public bool hasBuyed;
	public int objectType;   // 0是车，1是人物，2是车轮
	public int objectDemo;   // 人物0,1,2，它的goodsType是 1，车轮0，1，2，3，4， 它的goodsType是 2。
    public GameObject CurrentObjectTag;
    /// <summary>
    /// Holds the selection last read by GetCurrentPlayer for this objectType.
    /// </summary>
    int tempTag;
    bool hasQuiped;

    //导流购买
    GameObject btnPurchase;
    GameObject btnEquip;
    GameObject rmb;
    GameObject rmbNumber;

    GameObject highLightB;

	public int indexTag;

    bool isX;

    void Start()
    {
        if (hasBuyed)
        {
            Destroy(good_price);
        }

        //如果之前购买过，并且去掉价格标签
        if (PlayerPrefs.GetInt(good_name, 0) > 0)
        {
            hasBuyed = true;
            Destroy(good_price);
        }

        dialogueView = GameObject.FindWithTag("ShowGoodsDialogue");
        goods_camera = GameObject.FindWithTag("Showcase");

        btnPurchase = GameObject.FindWithTag("PurchaseBtn");
        btnEquip = GameObject.FindWithTag("EquipBtn");

        BaseStart();

        rmb = GameObject.Find("RMB");
        // RMB and money are found by name and hidden at start. Only PayNote shows them again, for
        // real-money prices.
        rmb.renderer.enabled = false;
        rmbNumber = GameObject.Find("money");
        rmbNumber.renderer.enabled = false;

        highLightB = GameObject.Find("highLigtBtn");
    }

    void Update()
    {
        if (PlayerPrefs.GetInt(good_name, 0) > 0)
        {
            hasBuyed = true;
            // good_price may already be destroyed, so this check avoids destroying it twice once
            // ownership is set.
            if (good_price)
                Destroy(good_price);
        }

        GetCurrentPlayer();

        BaseUpdate();
    }

	public override void PushFunction ()
	{
	}

	public override void ReleaseFunction ()
	{
        GameObject obj = GameObject.FindWithTag("GoodsNote");
        if (obj) Destroy(obj);

        obj = (GameObject)Object.Instantiate(goods_note);

        obj.transform.parent = note_position.transform.parent;
        // PayNote is called here for every item, and again at the end for unbought ones once the
        // note price is filled in. For owned items, this first call is what switches to the equip
        // view.
        PayNote();
        obj.transform.position = note_position.transform.position;

        dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10f,
                                                        goods_camera.transform.position.y,
                                                        goods_camera.transform.position.z);

        TempValue.staticShopView = true;
        TempValue.good_name = this.good_name;
        this.tag = "CurrForeverGood";

        // good_price is read only when the item is not owned, because otherwise its object has
        // been destroyed.
        if (!hasBuyed)
        {
            PriceNum priceNum = note_price.GetComponent<PriceNum>();
            PriceTag priceTag = good_price.GetComponent<PriceTag>();
            priceNum.number = priceTag.good_price;
            // Prices 6 and 12 hide the coin price number, because PayNote shows a fixed text
            // amount for them instead.
            if (priceTag.good_price == 6 || priceTag.good_price == 12)
            {
                note_price.SetActive(false);
            }
            else
            {
                note_price.SetActive(true);
            }
            priceNum.setNumber();
            PayNote();
        }

	}

    public override void PayNote()
    {
        note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
        if (!hasBuyed)
        {
            note_equip.SetHide();
            PriceTag priceTag = good_price.GetComponent<PriceTag>();
            TempValue.good_pri = priceTag.good_price;
            rmb.renderer.enabled = false;
            rmbNumber.renderer.enabled = false;
            // These four prices are treated as real money: neither the pay nor the "more" sprite
            // shows, and the RMB sprite appears. Only 6 and 12 add a text amount, so 1 and 2 show
            // the RMB sprite alone.
            if (priceTag.good_price == 1 || priceTag.good_price == 2 || priceTag.good_price == 6 || priceTag.good_price == 12)
            {
                note_pay.renderer.enabled = false;
                note_more.renderer.enabled = false;
                rmb.renderer.enabled = true;
                if (priceTag.good_price == 6)
                {
                    rmbNumber.renderer.enabled = true;
                    tk2dTextMesh t = rmbNumber.GetComponent<tk2dTextMesh>();
                    t.text = "0.99";
                    t.Commit();
                }
                else if (priceTag.good_price == 12)
                {
                    rmbNumber.renderer.enabled = true;
                    tk2dTextMesh t = rmbNumber.GetComponent<tk2dTextMesh>();
                    t.text = "1.99";
                    t.Commit();
                }
            }
            else if (PlayerPrefs.GetInt("CornScore", 0) - priceTag.good_price >= 0)
            {
                note_pay.renderer.enabled = true;
                note_more.renderer.enabled = false;
            }
            else
            {
                note_pay.renderer.enabled = false;
                PriceNum num = note_price.GetComponent<PriceNum>();
                num.setHide(false);
                note_more.renderer.enabled = true;
            }

            // An unowned item always ends with the purchase button visible and clickable, and the
            // equip button's renderer and collider both off.
            btnPurchase.renderer.enabled = true;
            btnPurchase.collider.enabled = true;
            btnEquip.renderer.enabled = false;
            btnEquip.collider.enabled = false;
        }
        else
        {
            btnPurchase.renderer.enabled = false;
            btnPurchase.collider.enabled = false;
            btnEquip.renderer.enabled = true;
            btnEquip.collider.enabled = true;

            note_equip.SetShow();
            note_pay.renderer.enabled = false;
            PriceNum num = note_price.GetComponent<PriceNum>();
            num.setHide(false);
            note_more.renderer.enabled = false;

            rmb.renderer.enabled = false;
            rmbNumber.renderer.enabled = false;
        }
    }

    /// <summary>
    /// Stores objectDemo as the current selection for the category in objectType. Any value other
    /// than 0, 1 or 2 writes nothing.
    /// </summary>
    public void SetCurrentPlayer()
    {
        switch (objectType)
        {
            case 0: PlayerPrefs.SetInt("CurrentCar", objectDemo); break;
            case 1: PlayerPrefs.SetInt("CurrentCharacter", objectDemo); break;
            case 2: PlayerPrefs.SetInt("CurrentWheels", objectDemo); break;
        }
    }

    public void GetCurrentPlayer()
    {
        switch (objectType)
        {
            // An unset key reads as 0, so the demo with index 0 counts as selected by default.
            case 0: tempTag = PlayerPrefs.GetInt("CurrentCar", 0); break;
            case 1: tempTag = PlayerPrefs.GetInt("CurrentCharacter", 0); break;
            case 2: tempTag = PlayerPrefs.GetInt("CurrentWheels", 0); break;
        }
        // With an objectType outside 0 to 2, tempTag keeps its previous value, which starts at 0.
        if (tempTag == objectDemo)
        {
            CurrentObjectTag.renderer.enabled = true;
            hasQuiped = true;
        }
        else
        {
            CurrentObjectTag.renderer.enabled = false;
            hasQuiped = false;
        }
    }
}
