/*
 * Shows either share notice, more-than-once or success, through that tag's LimitTagView.
 */
using UnityEngine;

public class ShareViewController : MonoBehaviour
{
    public GameObject ShareMoreThanOneTag;
    public GameObject ShareSuccessTag;

    public void ShowShareMoreThanOneTag()
    {
        ShareMoreThanOneTag.GetComponent<LimitTagView>().Show();
    }

    public void ShowShareSuccessTag()
    {
        ShareSuccessTag.GetComponent<LimitTagView>().Show();
    }
}
