/*
 * Shows the connection-failed notice through its LimitTagView.
 */
using UnityEngine;

public class IAPViewController : MonoBehaviour
{
    public GameObject ConnectionFailedTag;

    public void ShowConnectionFailedTag()
    {
        ConnectionFailedTag.GetComponent<LimitTagView>().Show();
    }
}
