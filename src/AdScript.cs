using UnityEngine;

/// <summary>
/// Sets up the AdMob banner and interstitial units once, when this object wakes.
/// </summary>
public class AdScript : MonoBehaviour
{
	void Awake()
	{
        admob.Admob.Instance().initAdmob(GameSettings.BannerId, GameSettings.InterstitialId); // Assing ad units to the singleton object
	}
}
