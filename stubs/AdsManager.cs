// Stand-in for the ads service: no ad network is reached, so no video is ever watched.
using System;

namespace AppAdvisory.Ads
{
	public class AdsManager
	{
		public static AdsManager instance = new AdsManager();
		public void ShowRewardedVideo(Action<bool> onDone) => onDone(false);
	}
}
