/*
 * Runs the loading sequence as a coroutine. It fills the load bar in two timed phases around a
 * one-time initialisation of game resources and player data, then calls the supplied callback.
 */
using UnityEngine;
using System;
using System.Collections;

public class LoginController {
    private static LoginController instance;
    
    public LoginController()
    {
    }

    public static LoginController Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new LoginController();
            }
            return instance;
        }
    }
    
    /// <summary>
    /// 登录进度读取
    /// </summary>
    /// <param name="callBack"></param>
    public void Enter(Action callBack)
    {
        CoroutineRunner.StartCoroutineRunner(IELoad(callBack));
    }



    IEnumerator IELoad(Action callBack)
    {
        float progress = 0;
        ViewLoad.UpdateBar(progress);
        yield return new WaitForSeconds(0.5f);
        while (progress < 0.5f)
        {
            progress += Time.deltaTime ;
            ViewLoad.UpdateBar(progress);
            // yield return 1 waits one frame. At one unit per second this phase lasts about half a
            // second, and progress can end slightly above 0.5.
            yield return 1;
        }
        // Both inits run synchronously in a single frame once the bar reaches half.
        GameRes.Init();
        Player.Init();
        while (progress < 1)
        {
            // At 0.3 per second, the remaining half takes roughly 1.7 seconds.
            progress += Time.deltaTime *0.3f;
            ViewLoad.UpdateBar(progress);
            yield return 1;
        }
        yield return new WaitForSeconds(0.2f);
        // callBack must not be null.
        callBack.Invoke();
    }
}
