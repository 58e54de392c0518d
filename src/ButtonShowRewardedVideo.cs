/*
 * A button that, when clicked, asks the shared ads manager to show a rewarded video and logs
 * whether it succeeded.
 */
using AppAdvisory.Ads;
using UnityEngine;

public class ButtonShowRewardedVideo : ButtonBase
{
    private void Start()
    {
        SetText("Show Rewarded Video");
    }

    public override void OnClicked()
    {
        AdsManager.instance.ShowRewardedVideo(delegate(bool success)
        {
            print("rewarded video success ? ===> " + success);
        });
    }
}
