/*
 * Shop button for a bundle of the goods named in goodslist. Each frame, SetPackageState marks the
 * Package_Car bundle as bought once its first listed good is owned; this removes the price tag and
 * shows the gray mask. On release, a Package_Props bundle is blocked first if any listed good
 * already has 99 or more. Otherwise an unbought bundle opens the coin purchase note and dialogue
 * and retags itself CurrGoodsPackage. A bought bundle instead plays a sound and shows the
 * PackageLimit tag.
 */
using UnityEngine;

public class BtnGoodsPackage : BtnGoodsBase
{
    public GameObject goods_note;
    GameObject dialogueView;
    GameObject goods_camera;
    public GameObject note_position;

    public bool hasBuyed;
	public string[] goodslist;
	public int[] goodsnum;
	public GameObject PackageLimit;
	bool isLimited;

    public GameObject graymask;

    public int indexTag;

    GameObject highLightB;
    bool isX;

    void Start()
    {
        // The mask starts hidden; SetPackageState turns it on for an owned car bundle.
        if (graymask)
        {
            graymask.renderer.enabled = false;
        }
        SetPackageState();

        dialogueView = GameObject.FindWithTag("GoodsDialogue");
        goods_camera = GameObject.FindWithTag("Showcase");
        BaseStart();

        highLightB = GameObject.Find("highLigtBtn");
    }

    void Update()
    {
        SetPackageState();
        BaseUpdate();
    }

	public override void PushFunction ()
	{
	}

	public override void ReleaseFunction ()
	{

        // Only the props bundle has a per-good count limit; other bundles skip the check.
        if (this.good_name == "Package_Props")
        {
            NumberLimitCheck();
            if (isLimited)
                return;
        }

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
            this.tag = "CurrGoodsPackage";
        }
        else
        {
            // Sound 94 plays only when the bundle is already bought, just before the limit tag is
            // shown.
            Audio script = GameObject.FindWithTag("Audio").GetComponent<Audio>();
            script.PlayOneShot(94);
            CantGetThisPackage();
        }
	}

    public override void PayNote()
    {
        note_equip = note_more.transform.parent.GetComponentInChildren<note_equip>();
        note_equip.SetHide();
        PriceTag p = good_price.GetComponent<PriceTag>();
        int corns = PlayerPrefs.GetInt("CornScore", 0);
        // Example: 1000 corns and a bundle price of 1200 give -200, so the "more" sprite and the
        // price number show instead of the pay sprite.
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

    public void SetPackageState()
    {
        switch (this.good_name)
        {
            case "Package_Car":
                // Ownership of the whole bundle is taken from the first good in goodslist alone,
                // so this bundle needs at least one entry.
                if (PlayerPrefs.GetInt(goodslist[0], 0) > 0)
                {
                    hasBuyed = true;
                    if (good_price)
                        Destroy(good_price);
                    if (graymask)
                    {
                        graymask.renderer.enabled = true;
                    }
                }
                break;
            // The props bundle never becomes bought here. It stays purchasable and is limited only
            // by NumberLimitCheck.
            case "Package_Props":

                break;
        }
    }

	void CantGetThisPackage(){
		PackageLimit.transform.position = new Vector3(goods_camera.transform.position.x - 10f,
									goods_camera.transform.position.y,
									goods_camera.transform.position.z);
		PackageLimit.GetComponent<LimitTagView>().enterTime = Time.time;
		TempValue.staticShopView = true;
	}

	void NumberLimitCheck(){
		isLimited = false;
		// Stops at the first listed good with a count of 99 or more. An empty goodslist never
		// limits.
		for(int i=0; i<goodslist.Length; i++){
			int limitnum = PlayerPrefs.GetInt(goodslist[i],0);
			if(limitnum >= 99){
				isLimited = true;break;
			}
		}
		// The limit tag is shown from here, so ReleaseFunction only has to return when isLimited
		// is set.
		if(isLimited){
            CantGetThisPackage();
			return;
		}
	}

}
