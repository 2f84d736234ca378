/*
 * Runs an automatic skeet shooter. Two seconds after Start it fires clays in turn from the
 * launchers, spaced by fireTime shortened by the equipped fastBullet option, which is recomputed
 * whenever the shotgun changes. A clay entering this trigger is shot after a random delay. The
 * shot breaks the clay 70% of the time, paying coins and sometimes showing a word popup.
 */
using UnityEngine;
using System.Collections;

public class AutoFireControl : MonoBehaviour {

	public Transform[] launcherObj;
	public GameObject clayPref;
	public Animator anim;
	public float[] RandomShotTime;

	int count = 0;
	public float fireTime;

	public GameObject clayHitRewardPrefab;

	// Use this for initialization
	void Start () {
		StartCoroutine(WaitStart());
	}

	float time = 0;

	bool isPlay=false;

	void OnEnable(){

		// Both this check and the one in OnDisable skip the event subscription before startup, so
		// adding and removing stay paired.
		if (!StartFlag.isStart)
			return;

		DataClass.Instance.OnShotgunChange.OnAction += UpdateBulletSpeed;
		UpdateBulletSpeed ();

	}

	float fireTimeAdjustedOption;

	void UpdateBulletSpeed(){

		fireTimeAdjustedOption = fireTime;


		float option = DataClass.Instance.userData.GetEquippedItemOptionOf (ItemOption.OptionType.fastBullet);

		// For example, fireTime 2 with option 0.5 gives 2 / 1.5, about 1.33 seconds between clays.
		fireTimeAdjustedOption = fireTime / (1 + option);
		
	}

	void OnDisable(){
	
		if (!StartFlag.isStart)
			return;		

		DataClass.Instance.OnShotgunChange.OnAction -= UpdateBulletSpeed;
		// Also cancels delayed shots still waiting on clays.
		StopAllCoroutines ();
	}

	// Update is called once per frame
	void Update () {
	
		if (isPlay) {

			time += Time.deltaTime;
			if(time>fireTimeAdjustedOption){
				// Reset to zero rather than reduced by the interval, so any time past the interval
				// is dropped.
				time = 0;		
				Fire();
			}
		}
	}
		
	

	void OnTriggerEnter(Collider other)
	{
		if (other.GetComponent<ClayMove> ()) {
			// RandomShotTime needs at least two entries, the lower and upper bound of the delay in
			// seconds.
			StartCoroutine(DelayShot(Random.Range(RandomShotTime[0],RandomShotTime[1]),other.GetComponent<ClayMove>()));
		}
	}

	void Fire(){

		DCUtility.soundPopAtOrigin("whoosh");

		// count % 2 alternates launchers 0 and 1, so launcherObj needs at least two entries.
		PoolManagerUtility.Spawn ("clay", clayPref, launcherObj [count % 2].position, launcherObj [count % 2].rotation, null);

		count++;
	
	}

	public void PlayShotgun(){

		isPlay = true;
		time = 0;

		anim.Play ("aim", 0, 0);
	}

	IEnumerator WaitStart(){
	
		yield return new WaitForSeconds (2.0f);

		PlayShotgun ();
	}



	IEnumerator  DelayClayDestroy(ClayMove clay){
	
		DCUtility.soundPopAtOrigin ("skeetShot");
		anim.Play ("shot", 0, 0);
		yield return new WaitForSeconds (0.2f);


		// The integer Random.Range gives 0 to 99, so 70 of the 100 values break the clay; a miss
		// only plays the shot sound and animation.
		if (Random.Range (0, 100) < 70f) {


			DCUtility.soundPopAtOrigin ("clayBreak");


			Transform effectObj = Instantiate(clayHitRewardPrefab).transform;
			effectObj.transform.position = clay.transform.position;


			DataClass.Instance.userData.Coin += DataClass.Instance.GetClayHitReward ();

			clay.DestroyClay ();

			if (Random.Range (0, 100) < 50) {

				UIMenuShotgunWord uiMenuShotgunWord = MenuProvider.Instance.InstanceAndDontAssignMenu (
					                                      "MenuShotgunWord", "UIAnchor").GetComponent<UIMenuShotgunWord> ();



				// Random.Range(0, 7) + 1 gives 1 to 7, so the keys run from "shotgunWord1" to
				// "shotgunWord7".
				uiMenuShotgunWord.Init (string.Format ("shotgunWord{0}", Random.Range (0, 7) + 1));
			}


		} 


	}


	IEnumerator DelayShot(float time,ClayMove clay)
	{
		yield return new WaitForSeconds (time);

		// The total time from trigger to break is the random delay plus 0.2 seconds.
		StartCoroutine(DelayClayDestroy (clay));


	}

}
