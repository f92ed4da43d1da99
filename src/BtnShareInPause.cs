/*
 * Pause-screen share button: plays sound 75 on press and, on release, shares with the fixed
 * arguments 6 and 2 plus the current TempValue.curLandsType.
 */
using UnityEngine;

public class BtnShareInPause : BtnNormalBase
{
    void Start()
    {
        BaseStart();
    }

    void Update()
    {
        BaseUpdate();
    }

    public override void PushFunction()
    {
        Audio script = GameObject.FindWithTag("Audio").GetComponent<Audio>();
        script.PlayOneShot(75);
    }

    public override void ReleaseFunction()
    {
        iOSShareLink.ShareInPause(6, 2, TempValue.curLandsType);
    }
}
