/*
 * Once per second, scales its transform to fit the target sprite's width to a reference: with
 * default width 0.98, scale 1 and a sprite 1.96 wide, local scale becomes 0.5.
 */
using UnityEngine;

public class SpriteSizeFix : MonoBehaviour
{
    [Header("-- 기준 스프라이드폭 --")]
    public float sprDefaultWidth = 0.98f;
    [Header("-- 대상 스프라이트 --")]
    public SpriteRenderer render;
    [Header("-- 기준 폭에서의 스케일 --")]
    public float scaleAtDefautWidth = 0f;
    private float nextTime;

    private void Update()
    {
        if(render == null || render.sprite == null) return;

        if(Time.time > nextTime)
        {
            nextTime = Time.time + 1f;
            transform.localScale = Vector3.one * (sprDefaultWidth * scaleAtDefautWidth / render.sprite.bounds.size.x);
        }
    }
}
