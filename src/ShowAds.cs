/*
 * Shows rewarded ads and pays the reward only when the ad finishes. The payment goes to the
 * UpgradeManager if one exists, which also hides its earn button, otherwise to the Player. Skipped
 * or failed ads pay nothing. ShowRewardedAdNoPrice passes no callback, so it never pays.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowAds : MonoBehaviour
{
    public int reward;

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show("rewardedVideo", options);
    }

    public void ShowRewardedAdNoPrice()
    {
        Advertisement.Show("video");
    }

    void HandleShowResult(ShowResult result)
    {
        if (result != ShowResult.Finished)
        {
            return;
        }
        UpgradeManager upgradeManager = FindObjectOfType<UpgradeManager>();
        if (upgradeManager != null)
        {
            upgradeManager.AddCash(reward);
            upgradeManager.HideEarnBtn();
        }
        else
        {
            Player player = FindObjectOfType<Player>();
            if (player != null)
            {
                player.AddCash(reward);
            }
        }
    }
}
