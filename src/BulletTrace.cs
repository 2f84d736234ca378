using UnityEngine;

/// <summary>
/// The trail of the current shot: follows BulletMove.CurrentBullet until EndAnim.
/// </summary>
public class BulletTrace : MonoBehaviour
{
	public static BulletTrace Instance;

	bool isEnd;

	void Awake()
	{
		Instance = this;
	}

	void Update()
	{
		if (!isEnd && BulletMove.CurrentBullet != null)
			transform.position = BulletMove.CurrentBullet.transform.position;
	}

	public void EndAnim()
	{
		isEnd = true;
	}
}
