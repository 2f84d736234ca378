/*
 * Spawns credit sprites at this object's position and flies each one to a target transform, with
 * bursts driven over time by an animation curve. Init must run first: it creates the unit list,
 * and Update does nothing while that list is null. Every 0.1 seconds Update adds a batch of
 * CreditUnit objects, then advances them all. Each unit calls OnAnimEnd once it arrives, which
 * removes it from the list, may spawn an end particle, and destroys its object. OnDisable destroys
 * any units still in flight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CreditPopToTarget : MonoBehaviour
{
	private Transform target;

	private Sprite creditSpr;

	public float tempSpeed;

	public float lerpSpeed;

	public GameObject endPtc;

	public float endPtcRatio;

	private float multiplier;

	/// <summary>
	/// One flying sprite: its own GameObject, parented under the spawner, moving from a drifting
	/// start point toward the target.
	/// </summary>
	public class CreditUnit
	{
		public Transform _target;
		public Transform _anchor;
		/// <summary>
		/// The interpolation start point. It moves by _tempDir * _tempSpeed every UpdateUI call, so
		/// the drift depends on frame count rather than elapsed time.
		/// </summary>
		public Vector3 _tempPos;
		/// <summary>
		/// Interpolation factor that grows from 0. When it reaches 1 the unit sits on the target
		/// plus _endOffset and reports arrival.
		/// </summary>
		public float _lerp;

		Vector3 _tempDir;
		float _tempSpeed;
		float _lerpSpeed;

		/// <summary>
		/// Small random offset added to the target position so arriving sprites do not all land on
		/// one point.
		/// </summary>
		Vector3 _endOffset;

		public CreditUnit(Transform startTrans, Transform target, Sprite creditSpr, float tempSpeed, float lerpSpeed, Action<CreditUnit> callback)
		{
			this._target = target;
			this._callback = callback;

			var unit = new GameObject("creditUnit");
			// Layer 5 is Unity's built-in UI layer.
			unit.layer = 5;

			var renderer = unit.AddComponent<SpriteRenderer>();

			renderer.sortingOrder = 1;
			renderer.sortingLayerName = "Static";
			renderer.sprite = creditSpr;

			_anchor = unit.transform;
			_anchor.SetParent(startTrans);
			_anchor.position = startTrans.position;

			this._tempPos = _anchor.position;

			this._anchor.eulerAngles = new Vector3(0, 0, UnityEngine.Random.Range(-90, 90));
			this._anchor.localScale = Vector3.one * 100;

			// Random drift direction with whole-number components, scaled each frame by tempSpeed.
			this._tempDir = new Vector3(UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10), UnityEngine.Random.Range(-10, 10));
			this._tempSpeed = tempSpeed;
			this._lerpSpeed = lerpSpeed;

			this._endOffset = new Vector3(UnityEngine.Random.Range(-1, 1), UnityEngine.Random.Range(-1, 1), 0);
		}

		Action<CreditUnit> _callback;

		public void UpdateUI()
		{
			_tempPos += _tempDir * _tempSpeed;

			// With lerpSpeed 2, _lerp reaches 1 after about 0.5 seconds, whatever the drift speed.
			_lerp += Time.deltaTime * _lerpSpeed;

			_anchor.position = Vector3.Lerp(_tempPos, _target.position + _endOffset, _lerp);

			// The callback can fire on every call once _lerp is 1 or more. It fires only once
			// because OnAnimEnd takes the unit out of the list that drives these calls.
			if (_lerp >= 1)
			{
				if (_callback != null)
					_callback(this);
			}
		}
	}

	List<CreditUnit> creditUnit;

	public void Init(Transform targetPos, Sprite credit, float multiplier)
	{
		creditUnit = new List<CreditUnit>();

		target = targetPos;
		this.multiplier = multiplier;
		this.creditSpr = credit;

		// Elapsed time since this call is the x value used to sample spawnCurve.
		startTime = Time.time;
		// Zero makes the first Update after Init spawn at once.
		nextSpawnTime = 0;

		// Reads the last key, so spawnCurve must have at least one key or this indexing throws.
		animLength = this.spawnCurve[this.spawnCurve.length - 1].time;
		creditUnit.Clear();
	}

	public AnimationCurve spawnCurve;

	float animLength;

	float startTime = 0;
	float nextSpawnTime = 0;

	void OnDisable()
	{
		// Init has not run yet, so no units exist.
		if (creditUnit == null) return;

		for (int i = 0; i < creditUnit.Count; i++)
		{
			Destroy(creditUnit[i]._anchor.gameObject);
		}

		creditUnit.Clear();
	}

	void Update()
	{
		if (creditUnit == null) return;
		if (Time.time > nextSpawnTime)
		{
			// Spawns run in batches at most every 0.1 seconds, not every frame. Spawning does not
			// stop by itself; the batch size comes from the curve.
			nextSpawnTime = Time.time + 0.1f;
			// Example: a curve value of 0.5 with multiplier 3 gives CeilToInt(1.5) = 2 units. A
			// value of 0 or less spawns none.
			var spaweCount = Mathf.CeilToInt(spawnCurve.Evaluate(Time.time - startTime) * multiplier);
			for (int i = 0; i < spaweCount; i++)
			{
				creditUnit.Add(new CreditUnit(transform, target, creditSpr, tempSpeed, lerpSpeed, OnAnimEnd));
			}
		}

		// Backwards, because a unit that arrives removes itself from the list.
		for (int i = creditUnit.Count - 1; i >= 0; i--)
		{
			creditUnit[i].UpdateUI();
		}
    }

    void OnAnimEnd(CreditUnit cu)
    {
        // Removing the unit during the backward loop in Update leaves the indexes still to visit
        // unchanged.
        creditUnit.Remove(cu);
        
        // endPtcRatio acts as a probability: 0 never spawns the particle, 1 or more always does.
        if (UnityEngine.Random.Range(0,1f)<endPtcRatio){
            var endPtcTrans = Instantiate(endPtc).transform;
            endPtcTrans.SetParent(UIAnchor.GetUIAnchor("UIAnchor").transform);
            endPtcTrans.localScale = Vector3.one;
            // The particle appears where the sprite ended, under the UI anchor rather than under
            // this spawner.
            endPtcTrans.position = cu._anchor.position;
        }
        
        Destroy(cu._anchor.gameObject);
    }
}
