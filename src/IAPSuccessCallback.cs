/*
 * Receives purchase and share results as string messages and adds their rewards to the CornScore
 * PlayerPrefs value. A coin purchase adds 1000 coins per unit of the parsed number. A share shows
 * the success tag, stores today's day of year as ShareTime, grays and records that platform's
 * icon, then adds 600 coins and sets shared to 1.
 */
using UnityEngine;

public class IAPSuccessCallback : MonoBehaviour
{
    public GameObject[] SharePlatForm;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void BuyCornsSuccess(string CornsNum){
		// int.Parse throws on a non-numeric string before any coins are added. Example: "3" adds
		// 3000 coins.
		int num = int.Parse(CornsNum);
		int corns = PlayerPrefs.GetInt("CornScore",0);
		corns += num*1000;
		PlayerPrefs.SetInt("CornScore",corns);
	}

	void ShareSuccess(string platform)
	{
        ShareViewController con = gameObject.GetComponentInChildren<ShareViewController>();
        if (con)
        {
            con.ShowShareSuccessTag();
        }

        // The share buttons and LanguageController compare ShareTime, together with the SharePlat
        // key set below, to block a second share on the same day.
        PlayerPrefs.SetInt("ShareTime", System.DateTime.Now.DayOfYear);
		int num = int.Parse(platform);
        //用户分享完成后显示该社区图标到灰状态
        SetShareBtnGray(num);
		int corns = PlayerPrefs.GetInt("CornScore",0);
        corns += 600;
		PlayerPrefs.SetInt("CornScore",corns);
		PlayerPrefs.SetInt("shared",1);
	}

    /// <summary>
    /// SharePlatForm holds normal/gray icon pairs in slots 0-1, 2-3, 4-5 and 6-7 for platform
    /// values 1 to 4. Other values change nothing.
    /// </summary>
    void SetShareBtnGray(int shareTag)
    {
        if (shareTag == 1)
        {
            //facebook
            SharePlatForm[0].renderer.enabled = false;
            SharePlatForm[1].renderer.enabled = true;
            PlayerPrefs.SetInt("SharePlat_fb", shareTag);
        }
        else if (shareTag == 2)
        {
            //twitter
            SharePlatForm[2].renderer.enabled = false;
            SharePlatForm[3].renderer.enabled = true;
            PlayerPrefs.SetInt("SharePlat_twitter", shareTag);
        }

        if (shareTag == 3)
        {
            //sina
            SharePlatForm[4].renderer.enabled = false;
            SharePlatForm[5].renderer.enabled = true;
            PlayerPrefs.SetInt("SharePlat_sina", shareTag);
        }
        else if (shareTag == 4)
        {
            //tencent
            SharePlatForm[6].renderer.enabled = false;
            SharePlatForm[7].renderer.enabled = true;
            PlayerPrefs.SetInt("SharePlat_tencent", shareTag);
        }
    }
}
