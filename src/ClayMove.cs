using UnityEngine;

/// <summary>
/// A launched clay: leaves along its forward axis at speed, falls with gravity and is removed
/// after lifeTime seconds unless a shot breaks it first (DestroyClay).
/// </summary>
public class ClayMove : MonoBehaviour
{
	public float speed = 15f;
	public float gravity = 9.8f;
	public float lifeTime = 5f;

	Vector3 velocity;
	float age;
	bool isLaunched;

	void OnEnable()
	{
		// The launcher sets position and rotation on spawn, so the direction is read at the first
		// update.
		isLaunched = false;
		age = 0f;
	}

	void Update()
	{
		float dt = Time.deltaTime;
		if (!isLaunched)
		{
			velocity = transform.forward * speed;
			isLaunched = true;
		}
		velocity.y -= gravity * dt;
		transform.position = transform.position + velocity * dt;

		age += dt;
		if (age >= lifeTime)
			Destroy(gameObject);
	}

	public void DestroyClay()
	{
		Destroy(gameObject);
	}
}
