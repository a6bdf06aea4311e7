// Stand-in for the ads service (outside code, not rebuilt here): it shows no ad and only counts the
// banners that were asked for.
using UnityEngine;

public class AdmobAdsManager : MonoBehaviour
{
    public int bannersAsked;

    public void OnClickShowBanner()
    {
        bannersAsked++;
    }
}
