/*
 * Static values shared across scenes: the score, a sound flag (GameManager plays music only when
 * it is 0), and the day level, which starts at 1.
 */
using UnityEngine;
public class GameSettings : MonoBehaviour
{
    public static int score;
    public static int sound;
    public static int Level = 1;
    #region ward
    public static string moreapplink = "market://search?q=pub:Seldedex productions";

    // admob ad units

	
	
	public static string BannerId = "YOUR_ADMOB_BANNER_AD_UNIT_ID";
	public static string InterstitialId = "YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
	
	
	#endregion

}
