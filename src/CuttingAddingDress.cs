/*
 * Holds inspector-assigned data for dress cutting. For each of the BT, GT, BB and GB prefixes it
 * has six numbered sets of dress objects, dot objects and dot counts, plus one scissor reference.
 * It has no methods, so its fields are set in the inspector or by other code.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CuttingAddingDress : MonoBehaviour {
	
	public GameObject[] BTDress1,BTDot1,BTDress2,BTDot2,BTDress3,BTDot3,BTDress4,BTDot4,BTDress5,BTDot5,BTDress6,BTDot6;
	public int[] BTDotCount1,BTDotCount2,BTDotCount3,BTDotCount4,BTDotCount5,BTDotCount6;
	public GameObject[] GTDress1,GTDot1,GTDress2,GTDot2,GTDress3,GTDot3,GTDress4,GTDot4,GTDress5,GTDot5,GTDress6,GTDot6;
	public int[] GTDotCount1,GTDotCount2,GTDotCount3,GTDotCount4,GTDotCount5,GTDotCount6;
	
	public GameObject[] BBDress1,BBDot1,BBDress2,BBDot2,BBDress3,BBDot3,BBDress4,BBDot4,BBDress5,BBDot5,BBDress6,BBDot6;
	public int[] BBDotCount1,BBDotCount2,BBDotCount3,BBDotCount4,BBDotCount5,BBDotCount6;
	public GameObject[] GBDress1,GBDot1,GBDress2,GBDot2,GBDress3,GBDot3,GBDress4,GBDot4,GBDress5,GBDot5,GBDress6,GBDot6;
	public int[] GBDotCount1,GBDotCount2,GBDotCount3,GBDotCount4,GBDotCount5,GBDotCount6;
	
	public GameObject scissor;
	
}
