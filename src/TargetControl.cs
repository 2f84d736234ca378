using UnityEngine;

/// <summary>
/// A target placed under FieldSpec.targetPoint. While moving it sways around its place along
/// moveRange, one full swing every movePeriod seconds.
/// </summary>
public class TargetControl : MonoBehaviour
{
	public Vector3 moveRange = new Vector3(1f, 0f, 0f);
	public float movePeriod = 4f;

	Vector3 basePos;
	bool hasBase;
	bool isMove;
	float moveTime;

	public void SetTargetPosition(Vector3 pos)
	{
		basePos = pos;
		hasBase = true;
		moveTime = 0f;
		transform.localPosition = pos;
	}

	public void EnableMove()
	{
		if (!hasBase)
		{
			basePos = transform.localPosition;
			hasBase = true;
		}
		isMove = true;
	}

	public void DisableMove()
	{
		isMove = false;
	}

	void Update()
	{
		if (!isMove)
			return;
		moveTime += Time.deltaTime;
		float s = (float)System.Math.Sin(moveTime * 2.0 * System.Math.PI / movePeriod);
		transform.localPosition = basePos + moveRange * s;
	}
}
