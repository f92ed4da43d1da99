/*
 * Share button in the shop. shareTag 0 or 1 picks one of two platforms, and the system language
 * picks the pair: Chinese uses the sina/tencent keys, any other language the fb/twitter keys.
 * Before sharing, it checks whether that platform's SharePlat key holds the value written after a
 * successful share and whether ShareTime equals today's day of year. If both hold, it shows the
 * controller's already-shared tag and stops; otherwise it calls the matching iOSShareLink method.
 */
using UnityEngine;

public class BtnGoodsShare : BtnGoodsBase
{
    public GameObject shareViewCon;
    public int shareTag;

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
	}

	public override void ReleaseFunction ()
	{
        
        // ShareTime holds the day of year of the last successful share, or -1 if none was
        // recorded.
        int oldDay = PlayerPrefs.GetInt("ShareTime", -1);
        if (shareTag == 0)
        {
            if (Application.systemLanguage.ToString().Equals("Chinese"))
            {
                int st = PlayerPrefs.GetInt("SharePlat_sina", -1);
                // 3 is the value stored under SharePlat_sina after a successful share. The checks
                // below use 1, 4 and 2 the same way for the fb, tencent and twitter keys.
                if(st == 3)
                {
                    if (oldDay == System.DateTime.Now.DayOfYear)
                    {
                        ShareViewController script = shareViewCon.GetComponent<ShareViewController>();
                        // If the controller is missing, no tag is shown, but the share is still
                        // refused.
                        if(script)
                            script.ShowShareMoreThanOneTag();
                        return;
                    }
                }
                iOSShareLink.ShareSina();
            }
            else
            {
                int st = PlayerPrefs.GetInt("SharePlat_fb", -1);
                if(st == 1)
                {
                    if (oldDay == System.DateTime.Now.DayOfYear)
                    {
                        ShareViewController script = shareViewCon.GetComponent<ShareViewController>();
                        if (script)
                            script.ShowShareMoreThanOneTag();
                        return;
                    }
                }
                iOSShareLink.ShareFaceBook();
            }
        }else if(shareTag == 1)
        {
            if (Application.systemLanguage.ToString().Equals("Chinese"))
            {
                int st = PlayerPrefs.GetInt("SharePlat_tencent", -1);
                if (st == 4)
                {
                    if (oldDay == System.DateTime.Now.DayOfYear)
                    {
                        ShareViewController script = shareViewCon.GetComponent<ShareViewController>();
                        if (script)
                            script.ShowShareMoreThanOneTag();
                        return;
                    }
                }
                iOSShareLink.ShareTencent();
            }
            else
            {
                int st = PlayerPrefs.GetInt("SharePlat_twitter", -1);
                if (st == 2)
                {
                    if (oldDay == System.DateTime.Now.DayOfYear)
                    {
                        ShareViewController script = shareViewCon.GetComponent<ShareViewController>();
                        if (script)
                            script.ShowShareMoreThanOneTag();
                        return;
                    }
                }
                iOSShareLink.ShareTwitter();
            }
        }

	}
}
