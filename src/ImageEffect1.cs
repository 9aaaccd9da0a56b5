/*
 * Pulses this UI image while a duplicate behind it swells and fades, restarting the cycle every
 * _pulseTime seconds. Start creates or finds a sibling whose name has a "_copy" suffix and takes
 * its Image. Anim resets both objects and builds the scale-and-fade sequence. Update calls Anim
 * once per period, or StopAnim when _enalbe is false, which restores scale 1 and full opacity.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
public class ImageEffect1 : MonoBehaviour
{
    public Sprite[] sprites;//对应多个不同状态的Sprite
    public float _pulseTime = 2f;
    public float _scaleTo = 1.2f;
    public float _shadowScaleTo = 2f;
    public float _speed = 20f;
    public bool _enalbe = true;

    /// <summary>
    /// Starts high so that the first Update triggers a pulse immediately.
    /// </summary>
    private float time = 1000f;
    private Transform root;
    private Transform copy;
    private Image img;
    private Sequence sequence;
    private bool inited;
    void Start()
    {
        root = transform;
        string copyName = root.gameObject.name + "_copy";
        //如果复制对象不存在则生成复制的对象
        if (!transform.parent.Find(copyName))
        {
            var go = Instantiate(transform.gameObject);
            copy = go.transform;
            copy.SetParent(root.parent);
            copy.name = root.gameObject.name + "_copy";
            copy.localPosition = root.localPosition;
            copy.localScale = root.localScale;
            copy.localRotation = Quaternion.identity;
            // Inserting the copy at root's index moves root one place later, so the copy is drawn
            // first, behind root.
            copy.SetSiblingIndex(root.GetSiblingIndex());
            img = copy.GetComponent<Image>();
            // Removes the duplicated component so the copy never spawns a copy of its own.
            DestroyImmediate(img.GetComponent<ImageEffect1>());
        }
        else
        {
            copy = transform.parent.Find(copyName);
        }

        img = copy.GetComponent<Image>();
        Anim();
        inited = true;
    }

    void Anim()
    {
        if (sequence != null)
        {
            sequence.Kill();
        }
        sequence = DOTween.Sequence();
        //使用DoTween自带的Kill会把原本的变换也Kill掉
        DOTween.Kill(transform);
        DOTween.Kill(copy);
        DOTween.Kill(img);
        // Killed tweens can leave scale and alpha mid-pulse, so both objects are reset before the
        // sequence is rebuilt.
        transform.localScale = new Vector3(1, 1, 1);
        copy.localScale = new Vector3(1, 1, 1);

        img.color = new Color(1, 1, 1, 0.8f);

        // Both objects grow to _scaleTo over 8/_speed (0.4 s at 20). Root then shrinks back over
        // 0.2 s while the copy swells to _shadowScaleTo and fades out over 0.3 s. Root then bumps
        // halfway (1.1 for 1.2) and back, 0.1 s each, ending at 18/_speed. The start is delayed
        // by _pulseTime - 18/_speed, which is 1.1 s with the defaults, so the pulse ends before the
        // next one is built.
        sequence.SetAutoKill()
            .Append(transform.DOScale(_scaleTo, 8f / _speed))
            .Join(copy.DOScale(_scaleTo, 8f / _speed))
            .Append(transform.DOScale(1, 4f / _speed))
            .Join(copy.DOScale(_shadowScaleTo, 6f / _speed))
            .Join(img.DOFade(0f, 6f / _speed))
            .Append(transform.DOScale((_scaleTo - 1) * 0.5f + 1, 2f / _speed))
            .Append(transform.DOScale(1, 2f / _speed))
            .SetLoops(-1, LoopType.Restart)
            .SetDelay(_pulseTime - 18f / _speed);
    }

    void OnEnable()
    {
        if (inited)
        {
            Anim();
        }
    }

    public void StopAnim()
    {
        if (sequence != null)
        {
            sequence.Kill();
        }
        DOTween.Kill(transform);
        DOTween.Kill(copy);
        DOTween.Kill(img);
        transform.localScale = new Vector3(1, 1, 1);
        copy.localScale = new Vector3(1, 1, 1);
        img.color = new Color(1, 1, 1, 1f);
    }

    void Update()
    {
        // Once per _pulseTime seconds the counter resets and the pulse is rebuilt or stopped;
        // between those ticks it only accumulates frame time.
        if (_pulseTime < time)
        {
            time = 0f;
            if (_enalbe)
            {
                Anim();
            }
            else
            {
                StopAnim();
            }
        }
        else
        {
            time += Time.deltaTime;
        }
    }
}
