/*
 * Turns a horizontal touch drag into a single press of the next or previous button. The first
 * EventPointDrag call records the start point; later calls compare the horizontal travel against
 * dragThreshhold until it is crossed once. EventPointUp clears the state so the next gesture
 * starts fresh.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class UIShopDragControl : MonoBehaviour
{
    public UnityEngine.UI.Button nextBTn;
    public UnityEngine.UI.Button prevBTn;

    private bool isDrag;
    private Vector3 dragStartPoint;
    public float dragThreshhold = 50;

    private bool isDragConfirmed;

    /// <summary>
    /// Reads only the first touch; with no touches it returns Vector3.zero.
    /// </summary>
    Vector3 GetInputPosion()
    {
        if (UnityEngine.Input.touchCount > 0)
        {
            return UnityEngine.Input.GetTouch(0).position;
        }
        else
        {
            return Vector3.zero;
        }
    }

    public void EventPointDrag()
    {
        if (isDrag == false)
        {
            this.dragStartPoint = this.GetInputPosion();
            this.isDrag = true;
            this.isDragConfirmed = false;
        }
        else
        {
            // After one page change the gesture is confirmed, and further drag events are ignored
            // until pointer up.
            if (this.isDragConfirmed == false)
            {
                Vector3 curInputPos = this.GetInputPosion();

                float deltaDrag = curInputPos.x - this.dragStartPoint.x;
                // With a start x of 100, a current x of 160 and a threshold of 50, the delta is
                // 60, which exceeds the threshold, so a rightward drag presses previous; a
                // leftward drag presses next.
                if (Mathf.Abs(deltaDrag) > this.dragThreshhold)
                {
                    this.isDragConfirmed = true;
                    if (deltaDrag > 0)
                    {
                        this.prevBTn.onClick.Invoke();
                    }
                    else
                    {
                        this.nextBTn.onClick.Invoke();
                    }
                }
            }
        }
    }

    public void EventPointUp()
    {
        this.isDrag = false;
        this.isDragConfirmed = false;
    }
}
