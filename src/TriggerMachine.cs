using UnityEngine;

/// <summary>
/// Fires the shot (GameData.triggerMachine). The shot goes along the aim: the scope camera's
/// forward axis with the rifle, otherwise from the main camera through the aim point. It lands
/// where that line passes the best-scoring TargetScore of the current target, or range units
/// away when there is none, moved sideways by the wind (GameData.GetWindDrift).
/// </summary>
public class TriggerMachine : MonoBehaviour
{
	public GameObject bulletPrefab;
	public float range = 50f;

	void Start()
	{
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
		Transform eye = (scope ? gameData.scopeCam : gameData.mainCam).transform;

		Vector3 from = eye.position;
		Vector3 dir = eye.forward;
		if (!scope)
			dir = (gameData.currentAimpoint1.position - from).normalized;

		Vector3 drift = Vector3.right * gameData.GetWindDrift(DataClass.Instance.userData);
		Vector3 land = from + dir * range + drift;
		TargetScore hit = null;
		float best = 0f;
		foreach (TargetScore ts in gameData.currentTargetObj[0].GetComponentsInChildren<TargetScore>())
		{
			// Where the line passes the target's centre plane (the plane facing the shot).
			float t = Vector3.Dot(ts.transform.position - from, dir);
			Vector3 p = from + dir * t + drift;
			float score = ts.GetScore(p);
			if (t > 0f && (hit == null || score > best))
			{
				hit = ts;
				best = score;
				land = p;
			}
		}

		if (BulletMove.CurrentBullet != null)
			Destroy(BulletMove.CurrentBullet.gameObject);
		GameObject bullet = Instantiate(bulletPrefab);
		BulletMove move = bullet.GetComponent<BulletMove>();
		bullet.transform.position = from;
		move.Shoot(land, hit);
	}
}
