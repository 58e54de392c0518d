using AppAdvisory.Ads;
using System;
using UnityEngine;

public class ButtonShowRewardedVideo : ButtonBase
{
    private void Start()
    {
        SetText("Show Rewarded Video");
    }

    public override void OnClicked()
    {
        // The result flag is only logged; this example grants no reward either way.
        Action<bool> adsNotificationDel = delegate(bool obj)
        {
            UnityEngine.MonoBehaviour.print("rewarded video success ? ===> " + obj);
        };
        AdsManager.instance.ShowRewardedVideo(adsNotificationDel);
    }
}
