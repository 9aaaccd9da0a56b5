/*
 * Boots the game. Awake initialises the view root and global state before Start opens the loading
 * view. Update sends the Escape key to an exit path, and pause or quit events store the leave
 * time.
 */
using UnityEngine;

public class Main : MonoBehaviour
{
    public Transform boss;
    public int count;
    private void Awake()
    {
        ViewRoot.Init();
        Global.Init();
    }
    // Use this for initialization
    void Start()
    {
        ViewLoad.Open();
    }

    // Update is called once per frame
    void Update()
    {
        // On Android the back button arrives as Escape. The SDK's own exit is used when it reports
        // support; otherwise a prompt calls Quit on confirmation.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (AndroidInterface.Instance.UseSDKExit())
            {
                AndroidInterface.Instance.SDKExit();
            }
            else
            {
                ViewMsg.Open("真的要残忍离开吗？", Quit, "提示");
            }
            
        }
    }

    void Quit()
    {
        AndroidInterface.Instance.ExitGame();
    }
    void OnApplicationQuit()
    {
        // Stored as a DateTime string through DataHelper, which can be read back with
        // LoadDateTime.
        DataHelper.Save("quitTime", System.DateTime.Now);
    }
    void OnApplicationPause(bool isPause)
    {
        if (isPause)
        {
            DataHelper.Save("quitTime", System.DateTime.Now);
        }
        else 
        {
            // On resume, Player.CalPhy runs after the pause time was saved above.
            Player.CalPhy();
        }
    }
}
