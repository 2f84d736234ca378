/*
 * Exposes the bucks and coin icon transforms through a static instance that each Awake overwrites.
 */
using UnityEngine;

public class CreditCollectPos : MonoBehaviour {
	public static CreditCollectPos Instance;
	public Transform bucksIcon;
	public Transform coinIcon;
	
	void Awake() {
		Instance = this;
	}
}
