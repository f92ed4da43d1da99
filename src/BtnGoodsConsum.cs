/*
 * Shop button for a stackable item. The owned count is kept in PlayerPrefs under good_name and is
 * shown every frame, capped at 99. Releasing the button does one of two things. If the count has
 * reached 99, it shows the limit tag. Otherwise it replaces any note tagged GoodsNote with a fresh
 * copy of goods_note and fills the note price from the button's PriceTag. PayNote then chooses
 * between the pay and "more" sprites by comparing CornScore with that price. Finally the dialogue
 * is moved beside the Showcase camera, the item is recorded in TempValue and the button retags
 * itself CurrConsumGood.
 */
using UnityEngine;

public class BtnGoodsConsum : BtnGoodsBase
{

    public GameObject goods_note;
    GameObject dialogueView;
    GameObject goods_camera;
    public GameObject note_position;
    public GameObject goods_Num;
    public GameObject[] FadeGoodsNumTag;
    public GameObject LimitTag;

    public int indexTag;

    GameObject highLightB;
    bool isX;

    void Start()
    {
        dialogueView = GameObject.FindWithTag("GoodsDialogue");
        goods_camera = GameObject.FindWithTag("Showcase");
        BaseStart();

        highLightB = GameObject.Find("highLigtBtn");
    }

    void Update()
    {
            BaseUpdate();
            SetGoodsCount();
    }

	public override void PushFunction ()
	{
	}

	public override void ReleaseFunction ()
	{
        // The check reads the displayed number. SetGoodsCount refreshes it each frame and caps it
        // at 99, so a stored count above 99 still blocks here.
        Numbers currGoodsNum = goods_Num.GetComponentInChildren<Numbers>();
        if (currGoodsNum.number >= 99)
        {
            CantGetMoreThis();
            return;
        }

        // Only one note exists at a time: the previous one is destroyed before the new instance is
        // made.
        GameObject obj = GameObject.FindWithTag("GoodsNote");
        if (obj) Destroy(obj);

        obj = (GameObject)Object.Instantiate(goods_note);
        PriceNum priceNum = note_price.GetComponent<PriceNum>();
        PriceTag priceTag = good_price.GetComponent<PriceTag>();
        priceNum.number = priceTag.good_price;
        priceNum.setNumber();

        obj.transform.parent = note_position.transform.parent;
        // PayNote runs after parenting but before positioning. It toggles note_pay, note_more and
        // note_price, not the new instance.
        PayNote();
        obj.transform.position = note_position.transform.position;
        
        dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10f,
                                                        goods_camera.transform.position.y,
                                                        goods_camera.transform.position.z - 2.3f);

        TempValue.staticShopView = true;
        TempValue.good_name = this.good_name;
        this.tag = "CurrConsumGood";
	}

    public override void PayNote()
    {
        note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
        note_equip.SetHide();
        PriceTag p = good_price.GetComponent<PriceTag>();
        int corns = PlayerPrefs.GetInt("CornScore", 0);
        // Example: 500 corns and a price of 300 leave 200, so the pay sprite shows. A price of 600
        // gives -100, so the "more" sprite and the price number show instead.
        int score = corns - p.good_price;
        if (score >= 0)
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
    }

    public void SetGoodsCount()
    {
        Numbers number = goods_Num.GetComponentInChildren<Numbers>();
        number.number = PlayerPrefs.GetInt(good_name, 0);
        if (number.number > 99) number.number = 99;
        number.setNumber();
        // A stored count of zero or below hides every FadeGoodsNumTag renderer; any positive count
        // shows them.
        if (number.number <= 0)
        {
            FadeGameObjects(FadeGoodsNumTag, false);
        }
        else
        {
            FadeGameObjects(FadeGoodsNumTag, true);
        }
    }

    void FadeGameObjects(GameObject[] gameObjects, bool isFade)
    {
        for (int i = 0; i <= (gameObjects.Length - 1); i++)
        {
            gameObjects[i].renderer.enabled = isFade;
        }
    }

    void CantGetMoreThis()
    {
        // Uses the same x offset as the purchase dialogue but without its z offset of -2.3.
        LimitTag.transform.position = new Vector3(goods_camera.transform.position.x - 10f,
                goods_camera.transform.position.y,
                goods_camera.transform.position.z);
        LimitTag.GetComponent<LimitTagView>().enterTime = Time.time;
        TempValue.staticShopView = true;
    }
}
