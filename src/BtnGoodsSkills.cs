/*
 * Shop button for a skill that can be bought up to five times; its level is the PlayerPrefs value
 * under good_name. While the level is below 5, each frame copies skillsPrice at that level into
 * both the PriceTag and the displayed PriceNum, so the price follows the level. At 5 or more when
 * Start runs, the item counts as bought, its price tag is destroyed and releasing does nothing.
 * Otherwise release opens the coin purchase note, places the dialogue, records the item in
 * TempValue and retags itself CurrSkillsGood.
 */
using UnityEngine;

public class BtnGoodsSkills : BtnGoodsBase
{

    public GameObject goods_note;
    GameObject dialogueView;
    GameObject goods_camera;
    public GameObject note_position;

    public bool hasBuyed;
    /// <summary>
    /// Indexed by the current level, 0 to 4, so it needs at least five entries.
    /// </summary>
    public int[] skillsPrice;

    public int indexTag;

    GameObject highLightB;
    bool isX;

    void Start()
    {
        //下面是多次购买加技能费用
        if (PlayerPrefs.GetInt(good_name, 0) >= 5)
        {
            hasBuyed = true;
            Destroy(good_price);
        }

        dialogueView = GameObject.FindWithTag("GoodsDialogue");
        goods_camera = GameObject.FindWithTag("Showcase");
        BaseStart();

        highLightB = GameObject.Find("highLigtBtn");
    }

    void Update()
    {
        if (PlayerPrefs.GetInt(good_name, 0) < 5)
        {
            PriceTag priceTag = good_price.GetComponent<PriceTag>();
            // Example: with a stored level of 2, both the tag price and the shown number become
            // skillsPrice[2].
            priceTag.good_price = skillsPrice[PlayerPrefs.GetInt(good_name, 0)];
            PriceNum priceNum = good_price.GetComponentInChildren<PriceNum>();
            priceNum.number = skillsPrice[PlayerPrefs.GetInt(good_name, 0)];
            priceNum.setNumber();
        }
        BaseUpdate();
    }

	public override void PushFunction ()
	{
	}

	public override void ReleaseFunction ()
	{

        if (!hasBuyed)
        {
            GameObject obj = GameObject.FindWithTag("GoodsNote");
            if (obj) Destroy(obj);

            obj = (GameObject)Object.Instantiate(goods_note);
            PriceNum priceNum = note_price.GetComponent<PriceNum>();
            PriceTag priceTag = good_price.GetComponent<PriceTag>();
            priceNum.number = priceTag.good_price;
            priceNum.setNumber();

            obj.transform.parent = note_position.transform.parent;
            PayNote();
            obj.transform.position = note_position.transform.position;
        
            dialogueView.transform.position = new Vector3(goods_camera.transform.position.x - 10f,
                                                            goods_camera.transform.position.y,
                                                            goods_camera.transform.position.z - 2.3f);
            TempValue.staticShopView = true;
            TempValue.good_name = this.good_name;
            this.tag = "CurrSkillsGood";
        }
	}

    public override void PayNote()
    {
        note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
        note_equip.SetHide();
        PriceTag p = good_price.GetComponent<PriceTag>();
        int corns = PlayerPrefs.GetInt("CornScore", 0);
        // Example: 300 corns and a level price of 450 give -150, so the "more" sprite and the
        // price number show.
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

}
