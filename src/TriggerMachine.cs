using UnityEngine;

/// <summary>
/// Fires the shot (GameData.triggerMachine). The shot goes along the aim: the scope camera's
/// forward axis with the rifle, otherwise from the main camera through the aim point. It lands
/// where that line passes the best-scoring TargetScore of the current target, or range units
/// away when there is none.
/// </summary>
public class TriggerMachine : MonoBehaviour
{
	public GameObject bulletPrefab;
	public Transform muzzle;
	public float range = 50f;

	void Start()
	{
		if (DataClass.Instance != null)
			DataClass.Instance.gameData.triggerMachine = this;
	}

	public void Fire()
	{
		Shoot(GunControl.Instance.gameStyle == DCGameStyle.Rifle);
	}

	public void BonusFire()
	{
		Shoot(false);
	}

	void Shoot(bool scope)
	{
		GameData gameData = DataClass.Instance.gameData;
		Transform eye = transform;
		if (scope && gameData.scopeCam != null)
			eye = gameData.scopeCam.transform;
		else if (gameData.mainCam != null)
			eye = gameData.mainCam.transform;

		Vector3 from = eye.position;
		Vector3 dir = eye.forward;
		if (!scope && gameData.currentAimpoint1 != null)
			dir = (gameData.currentAimpoint1.position - from).normalized;

		Vector3 land = from + dir * range;
		TargetScore hit = null;
		float best = 0f;
		GameObject targetObj = gameData.currentTargetObj != null ? gameData.currentTargetObj[0] : null;
		if (targetObj != null)
		{
			foreach (TargetScore ts in targetObj.GetComponentsInChildren<TargetScore>())
			{
				// Where the line passes the target's centre plane (the plane facing the shot).
				float t = Vector3.Dot(ts.transform.position - from, dir);
				Vector3 p = from + dir * t;
				float score = ts.GetScore(p);
				if (t > 0f && (hit == null || score > best))
				{
					hit = ts;
					best = score;
					land = p;
				}
			}
		}

		if (BulletMove.CurrentBullet != null)
			Destroy(BulletMove.CurrentBullet.gameObject);
		GameObject bullet = bulletPrefab != null ? (GameObject)Instantiate(bulletPrefab) : new GameObject("bullet");
		BulletMove move = bullet.GetComponent<BulletMove>();
		if (move == null)
			move = bullet.AddComponent<BulletMove>();
		bullet.transform.position = muzzle != null ? muzzle.position : from;
		move.Shoot(land, hit);
	}
}
