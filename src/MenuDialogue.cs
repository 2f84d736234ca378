/*
 * Shows a yes/no dialog with a pop-in animation and passes the index of the pressed button to a
 * callback supplied by the caller. Init fills the three texts and stores the callback, and Open
 * resets and plays the DOTween sequence. ButtonActSelect invokes the callback and then hands the
 * dialog to MenuProvider.DestroyMenu, which ends in Close destroying or hiding the object.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class MenuDialogue : MonoBehaviour, IMenu {
    public bool isInstanceDlg;

    public AnimProperty animProp;
    private Sequence animSeq;

    private Action<int> _callback;
    public TextMesh contentsText;
    public TextMesh yesText;
    public TextMesh noText;

    private int _menuStateNum = 0;

    [Serializable]
    public struct AnimProperty {
        public Transform anchor;
        public Vector3 anchorStartScale;
        public Transform effect;
        /// <summary>
        /// Open overwrites this with the effect's SpriteRenderer every time, so any serialized
        /// value is ignored.
        /// </summary>
        [HideInInspector]
        public SpriteRenderer effectRenderer;
        public Color effecStartColor;
        public Color effectEndColor;
        public Vector3 effectEndScale;
        public float sTime;
        public float eTime;
        public Ease popEase;
        public Ease effectEase;
        public Ease ColorEase;
    }

    public int GetMenuState()
    {
        return _menuStateNum;
    }

    public void Open() {
        // Killing the previous sequence lets Open be called again mid-animation; every starting
        // value is reset below, so the animation always restarts from the beginning.
        if (animSeq != null) {
            animSeq.Kill();
        }

        animProp.effectRenderer = animProp.effect.GetComponent<SpriteRenderer>();
        animSeq = DOTween.Sequence();

        animProp.anchor.localScale = animProp.anchorStartScale;
        animProp.effectRenderer.color = animProp.effecStartColor;
        animProp.effect.localScale = Vector3.one;
        animProp.effect.gameObject.SetActive(false);

        // The anchor scales from anchorStartScale to 1 over sTime, and the effect is only shown
        // after that. SetUpdate(true) applies to the whole sequence and runs it on unscaled time,
        // so it still plays while Time.timeScale is 0.
        animSeq
            .Append(animProp.anchor.DOScale(1f, animProp.sTime).SetEase(animProp.popEase))
            .AppendCallback(() => {
                animProp.effect.gameObject.SetActive(true);
            })
            .SetUpdate(true);

        // The effect then grows to effectEndScale while its color moves to effectEndColor, both
        // over eTime. OnComplete hides it again.
        animSeq
            .Append(animProp.effect.DOScale(animProp.effectEndScale, animProp.eTime).SetEase(animProp.effectEase))
            .Join(animProp.effectRenderer.DOColor(animProp.effectEndColor, animProp.eTime).SetEase(animProp.ColorEase));

        animSeq.OnComplete(() =>
        {
            animProp.effect.gameObject.SetActive(false);
        });

        animSeq.Play();

        if (!gameObject.activeSelf) {
            gameObject.SetActive(true);
        }
    }

    public void Close() {
        if (isInstanceDlg) {
            Destroy(gameObject);
        } else {
            gameObject.SetActive(false);
        }
    }

    public void SwitchState(string stateName) {
    }

    public void Init(string contentsStr, string yesStr, string noStr, Action<int> callback) {
        _callback = callback;
        contentsText.text = contentsStr;
        yesText.text = yesStr;
        noText.text = noStr;
    }

    void OnEnable() {
    }

    void OnDisable() {
        _menuStateNum = 0;
    }

    /// <summary>
    /// If no callback is set, the choice is dropped, but the dialog is still removed.
    /// </summary>
    public void ButtonActSelect(int selectNum) {
        if (_callback != null) {
            _callback(selectNum);
        }

        MenuProvider.Instance.DestroyMenu(transform);
    }
}
