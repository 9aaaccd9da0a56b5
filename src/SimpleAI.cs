/*
 * Bot that plays the hero by casting rays ahead and queuing dodge actions. Update is in one of
 * three phases each frame: waiting out an action's delay, staying busy for its duration after
 * running it, or scanning. Whenever it is not already waiting, it first takes the next queued
 * action. While scanning, a ray from the hero's position looks up to 10 units ahead, and the name
 * of the object it hits chooses the move and its delay. Most moves are queued for later; "pole"
 * and "obs_173" act at once. RandomLR and RandomUD choose the direction, and the side-lane rays
 * choose it for "obs_173".
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

public class SimpleAI : MonoBehaviour
{
    /// <summary>
    /// Shared by every raycast helper; each call overwrites it, so Update reads hit.collider
    /// straight after HitF.
    /// </summary>
    RaycastHit hit;
    string hitname;
    HeroController controller;
    /// <summary>
    /// delay is the seconds before act runs; duration is the seconds the bot then stays busy before
    /// it scans again.
    /// </summary>
    class ActionData
    {
        public float delay;
        public float duration;
        UnityEngine.Events.UnityAction act;
        public ActionData(float delay, float duration, UnityEngine.Events.UnityAction act)
        {
            this.delay = delay;
            this.act = act;
            this.duration = duration;
        }
        public void Run()
        {
            if (act != null)
                act();
        }
    }

    bool isHandling;
    bool isWaiting;
    /// <summary>
    /// Its first value is replaced by each dequeued action's duration.
    /// </summary>
    float ActionDuration = 0.15f;
    float ActionDelay;
    float curTime;
    float centerY = 1.1f;
    /// <summary>
    /// X positions of the left and right lane rays; LC is never assigned, so HitC casts from x 0.
    /// </summary>
    float LL = -2;
    float LR = 2;
    float LC;
    float ditectLength = 10;
    float ditectDeepth = 3f;
    Queue<ActionData> ActionQueue = new Queue<ActionData>();
    void Start()
    {
        if (controller == null)
        {
            controller = HeroAgent.GetCurController();
        }
    }
    Vector3 HeroPos;
    static Dictionary<string, Vector2> data;
    void Update()
    {

        // The next action is taken even while the bot is busy with the previous one. Its delay
        // then starts counting only after that busy phase ends.
        if (!isWaiting && ActionQueue.Count > 0)
        {
            curAct = ActionQueue.Dequeue();
            ActionDuration = curAct.duration;
            ActionDelay = curAct.delay;
            isWaiting = true;
            Debug.Log("Deque Act: dur=" + ActionDuration + ",delay=" + ActionDelay);
        }

        // Timeline for "obs_103": the bot detects it, takes the action from the queue on the next
        // frame, waits more than 0.4 s, jumps, then stays busy for 0.3 s before it scans again.
        if (isHandling)
        {
            curTime += Time.deltaTime;
            Debug.Log("isHandling...  curTime=" + curTime);
            if (curTime > ActionDuration)
            {
                isHandling = false;
                curTime = 0;
            }
        }
        else if (isWaiting)
        {
            curTime += Time.deltaTime;
            Debug.Log("isWaiting...  curTime=" + curTime);
            if (curTime > ActionDelay)
            {
                isWaiting = false;
                isHandling = true;
                curAct.Run();
                Debug.Log("Action Running...  ");
                curTime = 0;
            }
        }
        else
        {
            HeroPos = HeroAgent.heroPos;
            // The ray starts at the hero's x and z, at height centerY, and points straight
            // forward.
            if (HitF())//hero ditect
            {
                hitname = hit.collider.gameObject.name;
                Debug.Log("hitname=" + hitname + " startPos=" + HeroPos);
                // "box" and names not listed queue nothing, so the bot scans again on the next
                // frame.
                switch (hitname)
                {
                    case "box":
                        break;
                    case "obs_121":
                        ActionQueue.Enqueue(new ActionData(0.7f, 0.3f, RandomLR()));
                        break;
                    case "obs_100":
                    case "obs_104":
                    case "obs_106":
                    case "obs_107":
                    case "obs_120":
                    case "obs_122":
                    case "obs_123":
                    case "obs_124":
                    case "obs_125":
                    case "obs_140":
                    case "obs_141":
                    case "obs_144":
                    case "obs_145":
                    case "obs_170":
                    case "obs_171":
                    case "obs_172":
                    case "obs_147":
                    case "obs_148":
                        ActionQueue.Enqueue(new ActionData(1.7f, 0.3f, RandomLR()));
                        break;
                    case "obs_101":
                        ActionQueue.Enqueue(new ActionData(1.7f, 0.3f, RandomUD()));
                        break;
                    case "obs_102":
                        ActionQueue.Enqueue(new ActionData(1.7f, 0.3f, controller.Roll));
                        break;
                    case "obs_103":
                        ActionQueue.Enqueue(new ActionData(0.4f, 0.3f, controller.Jump));
                        break;
                    case "obs_126":
                    case "obs_146":
                        ActionQueue.Enqueue(new ActionData(1.7f, 0.3f, controller.Jump));
                        break;
                    case "obs_105":
                        ActionQueue.Enqueue(new ActionData(1.5f, 0.3f, controller.Jump));
                        break;
                    // Rolls at once without using the queue, so this can repeat on the following
                    // frames while the pole stays within ray range.
                    case "pole":
                        controller.Roll();
                        break;
                    // The bot turns right twice if the left-lane ray hits something, else turns
                    // left twice if the right-lane ray hits something, and does nothing if neither
                    // hits.
                    case "obs_173":
                        if (HitL())
                        {
                            controller.TurnRight();
                            controller.TurnRight();
                        }
                        else if (HitR())
                        {
                            controller.TurnLeft();
                            controller.TurnLeft();
                        }
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Returns the move without calling it. A hero left of x -1 always moves right and one right of
    /// x 1 always moves left. Otherwise the move is random: values 501 to 999 out of 0 to 999 mean
    /// right, which is 499 in 1000, and anything else means left.
    /// </summary>
    UnityEngine.Events.UnityAction RandomLR()
    {
        if (HeroPos.x < -1)
            return controller.TurnRight;
        else if (HeroPos.x > 1)
            return controller.TurnLeft;
        else
        {
            int a = UnityEngine.Random.Range(0, 1000);
            if (a > 500)
            {
                return controller.TurnRight;
            }
            else
            {
                return controller.TurnLeft;
            }
        }
    }
    /// <summary>
    /// Uses the same split as RandomLR: Roll for values above 500, Jump otherwise.
    /// </summary>
    UnityEngine.Events.UnityAction RandomUD()
    {
        int a = UnityEngine.Random.Range(0, 1000);
        if (a > 500)
        {
            return controller.Roll;
        }
        else
        {
            return controller.Jump;
        }
    }
    /// <summary>
    /// Picks an index as Range(100, 1000) modulo the array length; an empty array does nothing.
    /// </summary>
    void RandomCall(UnityEngine.Events.UnityAction[] calls)
    {
        int len = calls.Length;
        if (len == 0)
            return;
        calls[UnityEngine.Random.Range(100, 1000) % len]();
    }

    bool CantLeft()
    {

        // True when the hero is already left of centre or a sideways ray finds something within 10
        // units.
        return HeroPos.x < 0 || Physics.Raycast(HeroPos + new Vector3(0, centerY, 0), new Vector3(-1, 0, 0), out hit, ditectLength);
    }

    bool CantRight()
    {
        return HeroPos.x > 0 || Physics.Raycast(HeroPos + new Vector3(0, centerY, 0), new Vector3(1, 0, 0), out hit, ditectLength);
    }

    bool CantForward()
    {
        return Physics.Raycast(HeroPos + new Vector3(0, centerY, 0), new Vector3(0, 0, 1), out hit, ditectLength);
    }

    bool CantDown()
    {
        return Physics.Raycast(HeroPos + new Vector3(0, centerY, 0), new Vector3(0, 0, 1), out hit, ditectLength);
    }

    bool WillFall()
    {
        // True only when the hero is higher than 2.2 units and a downward ray from 3 units ahead
        // hits within 3 units.
        return HeroAgent.curHero.transform.position.y > centerY * 2 && Physics.Raycast(HeroPos + new Vector3(0, 0, 3), new Vector3(0, -1, 0), out hit, ditectDeepth);
    }

    bool HitL()
    {
        return Physics.Raycast(new Vector3(LL, centerY, HeroPos.z), new Vector3(0, 0, 1), out hit, ditectLength);
    }
    bool HitC()
    {
        return Physics.Raycast(new Vector3(LC, centerY, HeroPos.z), new Vector3(0, 0, 1), out hit, ditectLength);
    }
    bool HitR()
    {
        return Physics.Raycast(new Vector3(LR, centerY, HeroPos.z), new Vector3(0, 0, 1), out hit, ditectLength);
    }
    bool HitF()
    {
        return Physics.Raycast(new Vector3(HeroPos.x, centerY, HeroPos.z), new Vector3(0, 0, 1), out hit, ditectLength);
    }
    /// <summary>
    /// Returns true when both sides or neither side is blocked. Otherwise it turns toward the open
    /// side at once and returns false.
    /// </summary>
    bool LeftOrRight()
    {
        if (CantLeft() && CantRight())
            return true;
        if (CantLeft())
        {
            controller.TurnRight();
            return false;
        }
        if (CantRight())
        {
            controller.TurnLeft();
            return false;
        }
        return true;
    }
    ActionData curAct;
}
