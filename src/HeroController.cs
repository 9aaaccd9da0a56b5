/*
 * Moves the hero along three lanes with a CharacterController. Each frame while enabled, Update
 * reads touch then keyboard input, Run applies forward speed and gravity, and CheckRoll times out
 * rolls. Lane changes tween x to GameAttribute.lanePos, and Impact bounces back to the previous
 * lane. runSpeed is the live speed that the speed setters tween; curSpeed and defaultSpeed are
 * targets that SpeedBack and SetDefaultSpeed return to. Birth must run before Update, since it
 * caches the transform and controller, and isEnable starts false.
 */
using UnityEngine;
using DG.Tweening;

public class HeroController : MonoBehaviour
{
    bool isEnable;
    Transform self;

    CharacterController characterController;
    Animator animator;

    Vector3 currentPos;
    /// <summary>
    /// True from a press until one swipe is handled or the button is released, so one drag triggers
    /// at most one action.
    /// </summary>
    bool activeInput;

    public bool isRoll;
    /// <summary>
    /// Set by a ground jump and cleared in Run on landing.
    /// </summary>
    public bool isFly;

    /// <summary>
    /// Target that SpeedBack returns to.
    /// </summary>
    int curSpeed;
    /// <summary>
    /// Live forward speed read by Run each frame.
    /// </summary>
    int runSpeed;
    /// <summary>
    /// Target used by SetDefaultSpeed; ForceDown sets it to 0 and SpeedAdd raises it.
    /// </summary>
    int defaultSpeed = 15;
    bool canDoubleJump;
    /// <summary>
    /// Jumps since the last landing; a double jump needs fewer than 2.
    /// </summary>
    byte jumpCount;
    float rollTime = 0.9f;

    float gravity = 30;
    /// <summary>
    /// Velocity. z is rebuilt every frame, while y carries over to hold the jump and gravity.
    /// </summary>
    Vector3 moveDir;
    float jumpValue = 10;

    Lane curLane;
    /// <summary>
    /// Lane before the last turn; Impact swaps back to it.
    /// </summary>
    Lane preLane;

    float speedFactor = 1;

    System.Action callBack;

    public enum Lane
    {
        Left, Middle, Right
    }
    CollisionFlags flags;

    float curRollTime;
    Tweener impactTweener;
    /// <summary>
    /// Holds the one speed tween; each speed setter kills a playing one first so two tweens never
    /// fight over runSpeed.
    /// </summary>
    Tweener tweenSpeed;
    bool isInputEnable = true;
    public bool isGrounded
    {
        get { return characterController.isGrounded; }
    }

    public Lane CurLane
    {
        get { return curLane; }
    }

    /// <summary>
    /// Also restores defaultSpeed to 15, undoing ForceDown and SpeedAdd.
    /// </summary>
    public void Reset()
    {
        runSpeed = 0;
        curSpeed = defaultSpeed = 15;
		Birth(GameAttribute.defaultBirthPos, GameAttribute.defaultLane);
    }

    public void Birth(Vector3 birthPos, Lane lane)
    {
        self = transform;
        characterController = self.GetComponent<CharacterController>();

        self.position = birthPos;

        // Both lanes are equal at birth, so an Impact before any turn tweens to the current lane.
        curLane = preLane = lane;
        runSpeed = 0;
        curSpeed = defaultSpeed = 15;
    }

    public void SetAnimator(Animator ani)
    {
        animator = ani;
    }

    public void PlayDie()
    {
        animator.Play("die");
        // Slides 3 units back and drops to the ground, running CheckBehind on each tween update.
        self.DOMoveZ(-3, 0.3f).SetRelative();
        self.DOMoveY(0, 0.3f).OnUpdate(CheckBehind);
    }

    /// <summary>
    /// Casts 50 units backward from a point 1 up and 1 behind, and hides the Unit it finds: the hit
    /// object's parent when that carries a Unit, otherwise the hit object itself.
    /// </summary>
    void CheckBehind()
    {
        Vector3 fwd = self.TransformDirection(Vector3.back);
        RaycastHit hit;
        if (Physics.Raycast(self.position + new Vector3(0, 1, -1), fwd, out hit, 50))
        {
            if (hit.transform.parent != null && hit.transform.parent.GetComponent<Unit>())
            {
                hit.transform.parent.gameObject.SetActive(false);
                if (hit.transform.parent.name.Equals("box"))
                    ViewMsg.Open("撞到地板了 Unit", "提示");
            }
            else if (hit.transform.GetComponent<Unit>())
            {
                hit.transform.gameObject.SetActive(false);
                if (hit.transform.name.Equals("box"))
                    ViewMsg.Open("撞到地板了 Unit", "提示");
            }
        }
    }

    public void PlayAnimation(string name)
    {
        animator.Play(name);
    }

    public void SetEnable(bool value)
    {
        isEnable = value;
    }

    public void SetInputEnable(bool value)
    {
        isInputEnable = value;
    }

    /// <summary>
    /// Input is read before Run so a jump pressed this frame moves the hero in the same frame.
    /// </summary>
    void Update()
    {
        if (!isEnable)
            return;
        if (isInputEnable)
        {
            TouchInput();
            KeyInput();
        }
        Run();
        CheckRoll();
    }

    /// <summary>
    /// The else-if chain acts on at most one key per frame. Each key is recorded with the current z
    /// before acting.
    /// </summary>
    void KeyInput()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {	
        	ControlRecorder.Record(self.position.z, "A");
            TurnLeft();
        }
        else if (Input.GetKeyDown(KeyCode.D))
        {	
        	ControlRecorder.Record(self.position.z, "D");
            TurnRight();
        }
        else if (Input.GetKeyDown(KeyCode.W))
        {	
        	ControlRecorder.Record(self.position.z, "W");
            Jump();
        }
        else if (Input.GetKeyDown(KeyCode.S))
        {	
        	ControlRecorder.Record(self.position.z, "S");
            Roll();
        }
    }

    /// <summary>
    /// Uses the mouse API, which Unity also feeds from the first touch by default.
    /// </summary>
    void TouchInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            currentPos = Input.mousePosition;
            activeInput = true;
        }

        if (Input.GetMouseButton(0))
        {
            if (!activeInput)
                return;

            Vector3 tempPos = Input.mousePosition - currentPos;
            float distance = Vector3.Magnitude(tempPos);
            // A drag longer than 20 pixels counts as a swipe.
            if (distance > 20)
            {
                float sign = Mathf.Sign(tempPos.x);
                // Turns the drag into a clockwise angle from up: up 0, right 90, down 180, left
                // 270. Example: a leftward drag at 60 degrees from up gives 180 + 120 = 300.
                float angle = 180 - (180 - Vector3.Angle(tempPos, Vector3.up)) * sign;
                if (angle > 315 || angle < 45)
                {
                    Jump();
                    activeInput = false;
                }
                else if (angle > 45 && angle < 135)
                {
                    TurnRight();
                    activeInput = false;
                }
                else if (angle > 135 && angle < 225)
                {
                    Roll();
                    activeInput = false;
                }
                else if (angle > 225 && angle < 315)
                {
                    TurnLeft();
                    activeInput = false;
                }
                else
                {
                    Debug.LogWarning("pos err");
                }
            }
        }
        if (Input.GetMouseButtonUp(0))
        {
            activeInput = false;
            Vector3 tapPos = Input.mousePosition;
            // Taps within 100 pixels of a screen edge are ignored, and a tap must move less than
            // 10 pixels to fire the skill shot.
            if (tapPos.x > 100 && tapPos.x < Screen.width - 100 && tapPos.y > 100 && tapPos.y < Screen.height - 100)
            {
                if (Vector3.Distance(currentPos, Input.mousePosition) < 10)
                {
                	ControlRecorder.Record(self.position.z, "T");
                    HeroAgent.curHero.ActiveShoot();
                }
            }
        }
    }

    void Run()
    {
        // Resets z before adding this frame's forward velocity.
        moveDir.z = 0;
        moveDir += self.TransformDirection(Vector3.forward * runSpeed * speedFactor);
        // Gravity builds only while airborne: with jumpValue 10 and gravity 30, a jump peaks after
        // about a third of a second.
        if (!characterController.isGrounded)
            moveDir.y -= gravity * Time.deltaTime;
        if (self.position.y < 0)
        {
            Debug.LogWarning("under plane:");
            // Lifts the hero back to y 0.15 if it has sunk below the plane.
            self.position = new Vector3(self.position.x, 0.15f, self.position.z);
        }
        flags = characterController.Move(moveDir * Time.deltaTime);

        if (isFly)
        {
            // Landing ends the flight, resets the jump count and clears the vertical velocity.
            if (characterController.isGrounded)
            {
                isFly = false;
                animator.Play("run");
                jumpCount = 0;
				moveDir.y = 0;
				SoundManage.PlaySound("hero_down");
            }
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
    }

    /// <summary>
    /// The air branch needs canDoubleJump, which is only set by SetCanDoubleJump. It uses up that
    /// flag and runs callBack. The ground branch replaces any vertical velocity with jumpValue and
    /// ends a roll.
    /// </summary>
    public void Jump()
    {
        if (canDoubleJump && isFly && jumpCount < 2)
        {
            canDoubleJump = false;
            moveDir.y = 0;
            moveDir.y += jumpValue;
            animator.Play("jump");
            SoundManage.PlaySound("hero_jump");
            jumpCount++;
            if (callBack != null)
                callBack();
        }

        if (characterController.isGrounded)
        {
            moveDir.y = 0;
            moveDir.y += jumpValue;
            jumpCount++;

            RollCancel();

            isFly = true;
            animator.Play("jump");
            SoundManage.PlaySound("hero_jump");
        }
    }

    void RollCancel()
    {
        isRoll = false;
        curRollTime = 0;
        // Restores the full-height capsule.
        characterController.center = new Vector3(0, 0.5f, 0);
        characterController.height = 1;
    }

    void CheckRoll()
    {
        if (isRoll)
        {
            curRollTime += Time.deltaTime;
            // A roll ends after rollTime seconds.
            if (curRollTime > rollTime)
                RollCancel();
        }
    }

    /// <summary>
    /// Halves the capsule and keeps its base at the feet. curRollTime is not reset here, so rolling
    /// again mid-roll does not extend the roll.
    /// </summary>
    public void Roll()
    {
        characterController.height = 0.5f;
        characterController.center = new Vector3(0, 0.25f, 0);

        animator.Play("roll");
        isRoll = true;
    }

    public void TurnLeft()
    {
        if (curLane == Lane.Left)
            return;

        if (impactTweener != null && impactTweener.IsPlaying())
            impactTweener.Kill();

        RollCancel();
        preLane = curLane;
        // Lane order is Left, Middle, Right, so subtracting one moves one lane left and the cast
        // indexes lanePos.
        curLane = curLane - 1;
        self.DOMoveX(GameAttribute.lanePos[(int)curLane], 0.3f);
        animator.Play("left");
        SoundManage.PlaySound("hero_slide");
    }

    public void TurnRight()
    {
        if (curLane == Lane.Right)
            return;

        // A turn overrides a running bounce.
        if (impactTweener != null && impactTweener.IsPlaying())
            impactTweener.Kill();

        RollCancel();

        preLane = curLane;
        curLane = curLane + 1;
        self.DOMoveX(GameAttribute.lanePos[(int)curLane], 0.3f);
        animator.Play("right");
        SoundManage.PlaySound("hero_slide");
    }

    /// <summary>
    /// Ignored while a bounce is already playing. Otherwise it swaps the current and previous lanes
    /// and tweens back; a positive offset plays leftRebound.
    /// </summary>
    public void Impact(float offest)
    {
        if (impactTweener != null && impactTweener.IsPlaying())
            return;

        Lane temp = curLane;
        curLane = preLane;
        preLane = temp;
        impactTweener = self.DOMoveX(GameAttribute.lanePos[(int)curLane], 0.3f);
        if (offest > 0)
            animator.Play("leftRebound");
        else
            animator.Play("rightRebound");
    }

    public void SetCanDoubleJump()
    {
        canDoubleJump = true;
    }

    public void SetCallBack(System.Action func)
    {
        callBack = func;
    }

    public void SetSpeed(int value)
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        // Sets the speed at once without changing curSpeed, so SpeedBack can return to the earlier
        // target.
        runSpeed = value;
    }
    public void ForceDown()
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        // Eases runSpeed to 0 over 5 s; with defaultSpeed at 0, a later SetDefaultSpeed keeps the
        // hero stopped.
        tweenSpeed = DOTween.To(() => runSpeed, x => runSpeed = x, 0, 5);
        defaultSpeed = 0;
    }
    public void SetSpeedFade(int value, float dua)
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        tweenSpeed = DOTween.To(() => runSpeed, x => runSpeed = x, value, dua);
        curSpeed = value;
    }
    public void SetDefaultSpeed()
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        tweenSpeed = DOTween.To(() => runSpeed, x => runSpeed = x, defaultSpeed, 1);
        curSpeed = defaultSpeed;
    }
    public void SpeedAdd()
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        // Raises speed by one and caps it at 20, so 15 becomes 16 and 20 stays 20. Both targets
        // follow.
        runSpeed++;
        runSpeed = Mathf.Min(20, runSpeed);
        curSpeed = defaultSpeed = runSpeed;
    }

    public void SpeedBack()
    {
        if (tweenSpeed != null && tweenSpeed.IsPlaying())
            tweenSpeed.Kill();
        // Eases back to curSpeed over one second.
        tweenSpeed = DOTween.To(() => runSpeed, x => runSpeed = x, curSpeed, 1);
    }
    public void SetSpeedFactor(float value)
    {
        // Multiplies runSpeed in Run without changing any stored speed.
        speedFactor = value;
    }
}
