/*
 * Moves a particle object around a button on an endless loop, along a rectangle, a circle or a
 * hexagon, using DOTween. Assemble fetches the particle once and parents it either directly under
 * the button or, for the circle, under a rotateCenter pivot. OnEnable (when isAutoPlay is set) or
 * Play then starts the tween for the chosen shape. The running tweens are kept in sequence or
 * tweener so that TweenKill can stop them and hide the particle before the next start, on
 * OnDisable, or from StopEffect.
 */
using UnityEngine;
using DG.Tweening;
/// <summary>
/// ゲームシーンのボタン枠のエフェクト
/// </summary>
public class ButtonEffect : MonoBehaviour
{
    public enum EffectType
    {
        Square,
        Circle,
        Hexagon
    }
    /// <summary>
    /// Read by Assemble when the particle is built, and again when Play switches to or from Circle;
    /// only the Circle branch there creates rotateCenter, which Circle() rotates.
    /// </summary>
    public EffectType type;
    /// <summary>
    /// Tween duration in seconds for one path segment: one edge of the rectangle or hexagon, or one
    /// full turn of the circle. At 0.2 a rectangle lap takes 0.8 s and a hexagon lap takes 1.2 s.
    /// </summary>
    public float speed = 0.2f;
    public Vector2 size = new Vector2(90f, 100f);
    /// <summary>
    /// Local corner where the rectangle path starts. With the default size the path spans x 30..120
    /// and y -45..55, and the circle pivot sits at its centre, (75, 5).
    /// </summary>
    public Vector3 start_pos = new Vector3(30, -45, 0);
    public float radious = 50;
    public bool isClockwize = false;
    public bool isAutoPlay = false;
    Transform effectTrans;
    Transform rotateCenter;
    Sequence sequence;
    Tweener tweener;

    void Assemble()
    {
        GameObject obj = effectTrans == null ? Effect.GetEffectObj("ButtonEffectParticle") : effectTrans.gameObject;
        obj.name = "ButtonEffectParticle";
        effectTrans = obj.transform;
        if (type == EffectType.Square)
        {
            effectTrans.SetParent(transform);
            effectTrans.localScale = Vector3.one;
        }
        else if (type == EffectType.Hexagon)
        {
            effectTrans.SetParent(transform);
            effectTrans.localScale = Vector3.one;
        }else
        {
            GameObject c = new GameObject();
            c.name = "rotateCenter";
            rotateCenter = c.transform;
            rotateCenter.SetParent(transform);
            rotateCenter.localScale = Vector3.one;
            // The pivot sits at the centre of the rectangle given by start_pos and size, so
            // rotating it swings the particle on a circle of radius radious.
            rotateCenter.localPosition = new Vector3(start_pos.x + size.x / 2, start_pos.y + size.y / 2, 0);

            effectTrans.SetParent(rotateCenter);
            // The particle is offset along the pivot's x axis, so the pivot's rotation carries it
            // around.
            effectTrans.localPosition = new Vector3(radious, 0, 0);
            effectTrans.localScale = Vector3.one;
        }
    }

    void OnEnable()
    {
        if (effectTrans == null)
        {
            Assemble();
        }
        // Without isAutoPlay, nothing moves until Play is called.
        if (isAutoPlay)
        {
            effectTrans.gameObject.SetActive(true);
            if (type == EffectType.Square)
            {
                Square();
            }
            if (type == EffectType.Circle)
            {
                Circle();
            }
            if (type == EffectType.Hexagon)
            {
                Hexagon();
            }
        }
    }
    /// <summary>
    /// Stopping here means the looping tweens never outlive the component, and re-enabling starts a
    /// fresh loop.
    /// </summary>
    void OnDisable()
    {
        TweenKill();
    }

    /// <summary>
    /// 外部调用的接口函数
    /// </summary>
    /// <param name="playType">类型</param>
    /// <param name="playSize">大小</param>
    /// <param name="playPos">位置</param>
    /// <param name="playSpeed">速度</param>
    public void Play(EffectType playType, Vector2 playSize, Vector3 playPos, float playSpeed, float radius = 50)
    {
        type = playType;
        size = playSize;
        start_pos = playPos;
        speed = playSpeed;
        radious = radius;
        // The particle hangs under rotateCenter only for the circle, so a switch to or from the
        // circle parents it again.
        if (effectTrans == null || (type == EffectType.Circle) != (effectTrans.parent == rotateCenter))
        {
            Assemble();
        }
        // Old loops are killed before the new path starts, so two tweens never drive the particle
        // at once. TweenKill hides the particle, which is why it is shown again next.
        TweenKill();
        effectTrans.gameObject.SetActive(true);
        if (type == EffectType.Square)
        {
            Square();
        }
        if (type == EffectType.Circle)
        {
            Circle();
        }
        if (type == EffectType.Hexagon)
        {
            Hexagon();
        }
    }

    public void Play(EffectType playType)
    {
        Play(playType, size, start_pos, speed, radious);
    }
    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    public static ButtonEffect Add(GameObject obj)
    {
        // Returns the existing component, so repeated calls never stack two effects on one object.
        if (obj.GetComponent<ButtonEffect>())
        {
            return obj.GetComponent<ButtonEffect>();
        }
        return obj.AddComponent<ButtonEffect>();
    }
    /// <summary>
    /// Stops the tweens and hides the particle but leaves the component enabled, so a later Play
    /// restarts it.
    /// </summary>
    public static void StopEffect(GameObject obj)
    {
        if (obj.GetComponent<ButtonEffect>())
        {
            ButtonEffect btnEffect = obj.GetComponent<ButtonEffect>();
            btnEffect.TweenKill();
        }
    }
    /// <summary>
    /// 清空tween
    /// </summary>
    void TweenKill()
    {
        if (sequence != null)
        {
            // Kill(false) stops the tween without jumping to its end values.
            sequence.Kill(false);
        }

        if (tweener != null)
        {
            tweener.Kill(false);
        }

        if (effectTrans != null)
        {
            // Also kills any tween whose target is the particle transform, which catches the move
            // tweens held inside the sequence.
            effectTrans.DOKill(false);
            effectTrans.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// 方形
    /// </summary>
    void Square()
    {
        // The particle snaps back to the start corner every time, so each loop begins at the same
        // point wherever a killed tween left it.
        effectTrans.localPosition = start_pos;
        sequence = DOTween.Sequence();
        // Without isClockwize the path runs along +x, then +y, then back along x and y to the
        // start. The other branch takes y first, tracing the same rectangle in the opposite order.
        if (!isClockwize)
        {
            sequence.Append(effectTrans.DOLocalMoveX(start_pos.x + size.x, speed))
               .Append(effectTrans.DOLocalMoveY(start_pos.y + size.y, speed))
               .Append(effectTrans.DOLocalMoveX(start_pos.x,speed))
               .Append(effectTrans.DOLocalMoveY(start_pos.y,speed))
               .SetEase(Ease.Linear)
               .SetLoops(-1);
        }else
        {
            sequence.Append(effectTrans.DOLocalMoveY(start_pos.y+size.y, speed))
               .Append(effectTrans.DOLocalMoveX(start_pos.x + size.x, speed))
               .Append(effectTrans.DOLocalMoveY(start_pos.y, speed))
               .Append(effectTrans.DOLocalMoveX(start_pos.x,speed))
               .SetEase(Ease.Linear)
               .SetLoops(-1);
        }
    }
    /// <summary>
    /// 圆形
    /// </summary>
    void Circle()
    {
        //初始固定位置
        effectTrans.localPosition = new Vector3(radious, 0f, 0f);
        // The rotation is reset so every start begins with the particle at (radious, 0) from the
        // centre.
        rotateCenter.localRotation = Quaternion.Euler(Vector3.zero);
        if (isClockwize)
        {
            // FastBeyond360 makes the 360-degree target a full turn rather than no change.
            // isClockwize picks +360 on z and the other branch picks -360, each repeating forever
            // at one turn per speed seconds.
            tweener = rotateCenter.DOLocalRotate(new Vector3(0, 0, 360), speed, RotateMode.FastBeyond360)
                        .SetEase(Ease.Linear)
                        .SetLoops(-1);
        }
        else
        {
            tweener = rotateCenter.DOLocalRotate(new Vector3(0, 0, -360), speed, RotateMode.FastBeyond360)
                        .SetEase(Ease.Linear)
                        .SetLoops(-1);
        }
    }
    /// <summary>
    /// 六边形
    /// </summary>
    void Hexagon()
    {
        // The hexagon path restarts from a clean state and shows the particle again, since
        // TweenKill hides it.
        TweenKill();
        effectTrans.gameObject.SetActive(true);
        // The vertices lie around the button's own local origin and ignore start_pos and size.
        // With radious 50, p1 is (-50, 0) and p2 is (-25, 36.6).
        Vector3 p1 = new Vector3(-radious, 0, 0);
        Vector3 p2 = new Vector3(-radious / 2, radious * 0.732f, 0);
        Vector3 p3 = new Vector3(radious / 2, radious * 0.732f, 0);
        Vector3 p4 = new Vector3(radious, 0, 0);
        Vector3 p5 = new Vector3(radious / 2, -radious * 0.732f, 0);
        Vector3 p6 = new Vector3(-radious / 2, -radious * 0.732f, 0);


        //初始固定位置
        effectTrans.localPosition = p1;
        sequence = DOTween.Sequence();
        // Without isClockwize the particle visits p2 through p6 and then returns to p1; otherwise
        // it visits p6 down to p2 and then p1.
        if (!isClockwize)
        {
            sequence.Append(effectTrans.DOLocalMove(p2, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p3, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p4, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p5, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p6, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p1, speed).SetEase(Ease.Linear))
               .SetEase(Ease.Linear).SetLoops(-1);
        }
        else
        {
            sequence.Append(effectTrans.DOLocalMove(p6, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p5, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p4, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p3, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p2, speed).SetEase(Ease.Linear))
               .Append(effectTrans.DOLocalMove(p1, speed).SetEase(Ease.Linear))
               .SetEase(Ease.Linear).SetLoops(-1);
        }
    }
}
