/*
 * Follow camera for the hero. SetGameLens snaps to a close, steep, high view behind the target,
 * then tweens distance, angle and height back to their defaults over one second. LateUpdate
 * rebuilds position and pitch from those three fields every frame, so any tween on them,
 * SetDistance included, shows up as camera motion. Stop turns following off and puts the transform
 * at the origin. Shake works on the main camera's local position, separate from the follow
 * transform.
 */
using UnityEngine;
using DG.Tweening;

public class GameCamera : MonoBehaviour
{


    private static GameCamera instance;
    public static GameCamera Instance
    {
        get { return instance; }
    }

    private bool isEnable;
    public Transform target;
    public float defaultAngle = 15f;
    public float defaultDistance = -4f;
    public float defaultHeight = 2.5f;
    public float angle = 15f;
    public float distance = -4f;
    public float height = 2.5f;
    private Vector3 posCamera;
    private Vector3 angleCam;
    private Transform self;
    private Camera mainCamera;
    private Tweener camShakeTweener;
    private Tweener camMoveTweener;
    private Sequence camMoveSequence;
    private static GameObject speedLine;

    private void Start()
    {
        // Assigned in Start, so Instance is null until this object's Start has run.
        instance = GetComponent<GameCamera>();
        self = transform;
        mainCamera = Camera.main;
        speedLine = self.Find("Cam_Speed").gameObject;
        // Stop writes to self, so it must come after self is assigned above.
        Stop();
    }

    private void LateUpdate()
    {
        if (isEnable)
        {
            // Sideways position follows 80% of the target's x, so a hero in the right lane at x=2
            // puts the camera at 1.6.
            if (target.position.x != 0)
            {
                posCamera.x = target.position.x * 0.8f;
            }
            else
            {
                posCamera.x = 0;
            }
            //==高度==
            if (target.position.y>2)
            {
                // Height eases at 2*deltaTime per frame, about 3% of the gap at 60 fps. Only above
                // y=2 does it aim at target height plus height; lower hops keep a fixed camera
                // height.
                posCamera.y = Mathf.Lerp(posCamera.y, target.position.y + height, 2 * Time.deltaTime);
            }
            else
            {
                posCamera.y = Mathf.Lerp(posCamera.y, height, 2 * Time.deltaTime);
            }
           
            // Depth has no smoothing; a negative distance keeps the camera behind the target.
            posCamera.z = target.position.z + distance;
            self.position = posCamera;
            // Pitch eases at half the rate of height, so angle changes from SetGameLens settle
            // more slowly.
            angleCam.x = Mathf.Lerp(angleCam.x, angle, 1 * Time.deltaTime);
            angleCam.y = 0;
            angleCam.z = 0;
            self.eulerAngles = angleCam;
        }
    }

    /// <summary>
    /// 设置移出距离
    /// </summary>
    /// <param name="addValue">在dis的基础上增加的参数</param>
    /// <param name="dura">动画时间</param>
    public void SetDistance(float addValue, float dura)
    {
        // Measured from defaultDistance, not the current distance, so calls do not stack: addValue
        // -2 on a default of -4 always aims at -6.
        float value = defaultDistance + addValue;
        // Kill(true) completes the running tween or lens sequence first, so their end values are
        // written before the new distance tween begins.
        if (camMoveTweener != null && camMoveTweener.IsPlaying())
            camMoveTweener.Kill(true);
        if (camMoveSequence != null && camMoveSequence.IsPlaying())
            camMoveSequence.Kill(true);
        camMoveTweener = DOTween.To(() => distance, x => distance = x, value, dura);
    }

    /// <summary>
    /// 调整相机镜头到游戏中状态(点击开始)
    /// </summary>
    public void SetGameLens()
    {
        // Starts from a distance of -6, angle 30 and height 5, then the sequence below tweens all
        // three to their defaults over 1 second.
        target = HeroAgent.tran;
        distance = -6;
        angle = 30;
        height = 5;
        posCamera.x = 0;
        posCamera.y = target.position.y + height;
        posCamera.z = target.position.z + distance;
        self.position = posCamera;
        angleCam = new Vector3(angle, 0, 0);
        self.eulerAngles = angleCam;

        // Killed without completing, which is harmless because the fixed values above have just
        // been written.
        if (camMoveSequence != null && camMoveSequence.IsPlaying())
            camMoveSequence.Kill();
        camMoveSequence = DOTween.Sequence().Join(DOTween.To(() => distance, x => distance = x, defaultDistance, 1f))
            .Join(DOTween.To(() => angle, x => angle = x, defaultAngle, 1f))
            .Join(DOTween.To(() => height, x => height = x, defaultHeight, 1f));

        isEnable = true;

    }

    public void Stop()
    {
        isEnable = false;
        self.position = new Vector3(0, 0, 0);
        self.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
    }

    /// <summary>
    /// 镜头抖动(主要表示撞击)
    /// </summary>
    public void Shake()
    {
        if (camShakeTweener != null)
            camShakeTweener.Kill();
        // Zeroing the local position first keeps an interrupted shake's offset from adding onto
        // the next one.
        mainCamera.transform.localPosition = Vector3.zero;
        camShakeTweener = mainCamera.DOShakePosition(0.1f, 0.1f, 30, 0, true);
    }

    /// <summary>
    /// Same as Shake() but with caller-set duration and strength, and a 300 vibration when
    /// SoundManage allows it.
    /// </summary>
    public void Shake(float dura, float sten)
    {
        if (camShakeTweener != null)
            camShakeTweener.Kill();
        mainCamera.transform.localPosition = Vector3.zero;
        camShakeTweener = mainCamera.DOShakePosition(dura, sten, 30, 0, true);
        if (SoundManage.isVibrateEnable())
        {
            AndroidInterface.Instance.Vibrate(300);
        }
    }

    public void ShowSpeedLine(bool value)
    {
        speedLine.SetActive(value);
    }
}
