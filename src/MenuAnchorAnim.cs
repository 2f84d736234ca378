using DG.Tweening;
using UnityEngine;

namespace DC
{
	/// <summary>
	/// Menu whose anchor pops from anchorStartScale to 1 on open (on unscaled time, so it also
	/// plays while paused). Subclasses react through OnOpen, OnClose and OnStateChange.
	/// </summary>
	public abstract class MenuAnchorAnim : MonoBehaviour, IMenu
	{
		public Transform anchor;
		public Vector3 anchorStartScale;
		public float animTime = 0.2f;

		private Sequence animSeq;
		private int _menuStateNum = 0;

		public virtual void OnOpen()
		{
		}

		public virtual void OnClose()
		{
		}

		public virtual void OnStateChange(string stateName)
		{
		}

		public void Open()
		{
			gameObject.SetActive(true);
			_menuStateNum = 2;

			if (animSeq != null)
			{
				animSeq.Kill();
			}
			anchor.localScale = anchorStartScale;
			animSeq = DOTween.Sequence();
			animSeq.Append(anchor.DOScale(1f, animTime)).SetUpdate(true);
			animSeq.Play();
			OnOpen();
		}

		public void Close()
		{
			if (animSeq != null)
			{
				animSeq.Kill();
			}
			_menuStateNum = 0;
			OnClose();
			gameObject.SetActive(false);
		}

		public void SwitchState(string stateName)
		{
			OnStateChange(stateName);
		}

		public int GetMenuState()
		{
			return _menuStateNum;
		}
	}
}
