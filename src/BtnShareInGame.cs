/*
 * In-game share button. It plays sound 75 on press. On release it reads the score from the Numbers
 * component on the object tagged Score, then calls iOSShareLink.ShareInGame with a platform number
 * chosen by shareTag, the value 2 and that score.
 */
using UnityEngine;

public class BtnShareInGame : BtnNormalBase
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
        GameObject scoreObj = GameObject.FindWithTag("Score");
        Numbers scorenumber = scoreObj.GetComponent<Numbers>();
        int score = scorenumber.number;

        // shareTag 0 and 1 map to 1 and 2. A second, separate chain maps 3, 4 and 5 to themselves,
        // so tag 2 or any other value shares nothing.
        if (shareTag == 0)
        {
            iOSShareLink.ShareInGame(1, 2, score);
        }
        else if (shareTag == 1)
        {
            iOSShareLink.ShareInGame(2, 2, score);
        }
        if (shareTag == 3)
        {
            iOSShareLink.ShareInGame(3, 2, score);
        }
        else if (shareTag == 4)
        {
            iOSShareLink.ShareInGame(4, 2, score);
        }
        else if (shareTag == 5)
        {
            iOSShareLink.ShareInGame(5, 2, score);
        }
	}
}
