/*
 * Shows the price tag or the gray tag for one share platform, based on the system language and
 * today's share records. Start picks the RMB or the other price tag by language. Each frame,
 * Update deletes all four SharePlat keys once ShareTime is not today. grayBtnUpdate then shows the
 * gray tag if this platform was shared.
 */
using UnityEngine;

public class LanguageController : MonoBehaviour
{
    public GameObject priceTagRMB;
    public GameObject priceTagOther;
    public GameObject grayTagRMB;
    public GameObject grayTagOther;

    /// <summary>
    /// Packs two platform numbers: the ones digit is matched against the Chinese-language keys and
    /// the tens digit against the others. Example: 13 matches a SharePlat_sina value of 3 and a
    /// SharePlat_fb value of 1.
    /// </summary>
    public int SharePlatform;

    void Start()
    {
        if (Application.systemLanguage.ToString().Equals("Chinese"))
        {
            priceTagRMB.renderer.enabled = true;
            priceTagOther.renderer.enabled = false;
        }
        else
        {
            priceTagRMB.renderer.enabled = false;
            priceTagOther.renderer.enabled = true;
        }
    }

    void Update()
    {
        int oldDay = PlayerPrefs.GetInt("ShareTime", -1);
        //删除过时的记录
        if (oldDay != System.DateTime.Now.DayOfYear)
        {
            PlayerPrefs.DeleteKey("SharePlat_sina");
            PlayerPrefs.DeleteKey("SharePlat_tencent");
            PlayerPrefs.DeleteKey("SharePlat_fb");
            PlayerPrefs.DeleteKey("SharePlat_twitter");
        }
        grayBtnUpdate(oldDay);
    }

    void grayBtnUpdate(int dayOfYear)
    {
        if (Application.systemLanguage.ToString().Equals("Chinese"))
        {
            int sinaTag = PlayerPrefs.GetInt("SharePlat_sina", -1);
            int tencentTag = PlayerPrefs.GetInt("SharePlat_tencent", -1);
            // Sina is matched by key value alone, while tencent also needs ShareTime to be today.
            // Stale keys are already deleted above.
            if (SharePlatform % 10 == sinaTag || (SharePlatform % 10 == tencentTag && System.DateTime.Now.DayOfYear == dayOfYear))
            {
                // In the grayed state, only the gray tag for the current language shows and both
                // price tags are hidden.
                grayTagRMB.renderer.enabled = true;
                grayTagOther.renderer.enabled = false;
                priceTagRMB.renderer.enabled = false;
                priceTagOther.renderer.enabled = false;
            }
            else
            {
                grayTagRMB.renderer.enabled = false;
                grayTagOther.renderer.enabled = false;
                priceTagRMB.renderer.enabled = true;
                priceTagOther.renderer.enabled = false;
            }
        }
        else
        {
            int fbTag = PlayerPrefs.GetInt("SharePlat_fb", -1);
            int twTag = PlayerPrefs.GetInt("SharePlat_twitter", -1);
            if (SharePlatform/10 == fbTag || (SharePlatform/10 == twTag && System.DateTime.Now.DayOfYear == dayOfYear))
            {
                grayTagRMB.renderer.enabled = false;
                grayTagOther.renderer.enabled = true;
                priceTagRMB.renderer.enabled = false;
                priceTagOther.renderer.enabled = false;
            }
            else
            {
                grayTagRMB.renderer.enabled = false;
                grayTagOther.renderer.enabled = false;
                priceTagRMB.renderer.enabled = false;
                priceTagOther.renderer.enabled = true;
            }
        }
    }
}
