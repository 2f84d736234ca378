/*
 * Shows a yes/no dialog that charges a price when the first button is chosen. The price is either
 * a single DCCost or an array of them. Init stores the texts and the callback, and records in
 * costType which cost widget holds the price. ButtonActSelect reads that price back from the
 * widget and passes it to userData.ConsumeCost. If the charge fails, it shows a not-enough-credit
 * dialog and reports 1 to the callback. Opening, closing and the pop-in animation behave as in
 * MenuDialogue.
 */
using DG.Tweening;
using System;
using UnityEngine;

public class MenuDialogueCost : MonoBehaviour, IMenu
{
    public bool isInstanceDlg;

    public AnimProperty animProp;
    private Sequence animSeq;

    private Action<int> _callback;
    public TextMesh contentsText;
    public TextMesh yesText;
    public TextMesh noText;
    public DCCostArrayUI _costArr;
    public DCCostUI _cost;
    /// <summary>
    /// Holds 0 when the price is in _cost and 1 when it is in _costArr. ButtonActSelect uses it to
    /// choose which widget to charge.
    /// </summary>
    int costType;

    private int _menuStateNum = 0;

    [Serializable]
    public struct AnimProperty
    {
        public Transform anchor;
        public Vector3 anchorStartScale;
        public Transform effect;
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

    public void Open()
    {
        if (animSeq != null)
        {
            animSeq.Kill();
        }

        animProp.effectRenderer = animProp.effect.GetComponent<SpriteRenderer>();
        animSeq = DOTween.Sequence();

        animProp.anchor.localScale = animProp.anchorStartScale;
        animProp.effectRenderer.color = animProp.effecStartColor;
        animProp.effect.localScale = Vector3.one;
        animProp.effect.gameObject.SetActive(false);

        animSeq
            .Append(animProp.anchor.DOScale(1f, animProp.sTime).SetEase(animProp.popEase))
            .AppendCallback(() => {
                animProp.effect.gameObject.SetActive(true);
            })
            .SetUpdate(true);

        animSeq
            .Append(animProp.effect.DOScale(animProp.effectEndScale, animProp.eTime).SetEase(animProp.effectEase))
            .Join(animProp.effectRenderer.DOColor(animProp.effectEndColor, animProp.eTime).SetEase(animProp.ColorEase));

        animSeq.OnComplete(() =>
        {
            animProp.effect.gameObject.SetActive(false);
        });

        animSeq.Play();

        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
    }

    public void Close()
    {
        if (isInstanceDlg)
        {
            Destroy(gameObject);
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    public void SwitchState(string stateName)
    {
    }

    public void Init(string contentsStr, string yesStr, string noStr, DCCost[] costArr, Action<int> callback)
    {
        _callback = callback;
        contentsText.text = contentsStr;
        yesText.text = yesStr;
        noText.text = noStr;
        // This overload leaves _cost untouched, because only _costArr is read when costType is 1.
        costType = 1;
        _costArr.Cost = costArr;
    }

    public void Init(string contentsStr, string yesStr, string noStr, DCCost cost, Action<int> callback)
    {
        _callback = callback;
        contentsText.text = contentsStr;
        yesText.text = yesStr;
        noText.text = noStr;
        // This overload empties the array widget and keeps the price only in _cost.
        costType = 0;
        _costArr.Clear();
        _cost.Cost = cost;
    }


    void OnEnable()
    {
    }

    void OnDisable()
    {
        _menuStateNum = 0;
    }

    public void ButtonActSelect(int selectNum)
    {
        if (_callback != null)
        {
            // Index 0 is the paying choice. Any other index is passed through without a charge.
            if (selectNum == 0)
            {
                // The && stops at a false costType test, so ConsumeCost runs only in the branch
                // whose costType matches. Example: with costType 1 this test is skipped and the
                // array is tried. If that returns false, control falls to the else branch.
                if (costType == 0 && DataClass.Instance.userData.ConsumeCost(_cost.Cost))
                {
                    _callback(selectNum);
                }
                else if (costType == 1 && DataClass.Instance.userData.ConsumeCost(_costArr.Cost))
                {
                    _callback(selectNum);
                }
                else
                {
                    // A failed charge shows the shortfall dialog for the price that was tried. It
                    // then reports 1 to the caller, the same index the other button gives.
                    if(costType == 0)
                    {
                        NotEnoughCredit.PopNotEnoughDlg(_cost.Cost);
                    }
                    else
                    {
                        NotEnoughCredit.PopNotEnoughDlg(_costArr.Cost);
                    } 

                    _callback(1);
                }
            }
            else
            {
                _callback(selectNum);
            }
        }

        // This runs even without a callback, so the dialog is always handed back to MenuProvider.
        MenuProvider.Instance.DestroyMenu(transform);
    }

}
