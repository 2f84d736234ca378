using UnityEngine;

/// <summary>
/// The shot in flight: it flies from where it was fired to its landing point in flightTime
/// seconds, then scores the landing point on the target it was aimed at and stays there until
/// the next shot (the bullet trace is placed at it).
/// </summary>
public class BulletMove : MonoBehaviour
{
	public static BulletMove CurrentBullet;

	public float flightTime = 0.3f;

	Vector3 fromPos;
	Vector3 landPos;
	TargetScore target;
	float flyTime;
	bool isFly;

	public void Shoot(Vector3 landPoint, TargetScore hitTarget)
	{
		CurrentBullet = this;
		fromPos = transform.position;
		landPos = landPoint;
		target = hitTarget;
		flyTime = 0f;
		isFly = true;
		transform.LookAt(landPos);
	}

	void Update()
	{
		if (!isFly)
			return;
		flyTime += Time.deltaTime;
		if (flyTime < flightTime)
		{
			transform.position = Vector3.Lerp(fromPos, landPos, flyTime / flightTime);
			return;
		}
		transform.position = landPos;
		isFly = false;

		// A shot that reaches no target still counts, with 0 points.
		float score = target != null ? target.GetScore(landPos) : 0f;
		DataClass.Instance.userData.UseBullet();
		DataClass.Instance.gameData.AddPlayerScore(score, target != null && score >= target.maxScore);
	}
}
