/*
 * Shop-display share button that plays sound 75 on press. On release it calls
 * iOSShareLink.ShareInShopShow with a number chosen by shareTag, the value 2 and 0.
 */
using UnityEngine;

public class BtnShareInShopShow : BtnNormalBase
{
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
        Audio script = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        script.PlayOneShot(75);
	}

	public override void ReleaseFunction ()
	{

        // Tags 0 and 1 give 1 and 2, and tags 3 to 5 give themselves. Tag 2 and any other value
        // share nothing.
        if (shareTag == 0)
        {
            iOSShareLink.ShareInShopShow(1, 2, 0);
        }
        else if (shareTag == 1)
        {
            iOSShareLink.ShareInShopShow(2, 2, 0);
        }
        if (shareTag == 3)
        {
            iOSShareLink.ShareInShopShow(3, 2, 0);
        }
        else if (shareTag == 4)
        {
            iOSShareLink.ShareInShopShow(4, 2, 0);
        }
        else if (shareTag == 5)
        {
            iOSShareLink.ShareInShopShow(5, 2, 0);
        }
	}
}
