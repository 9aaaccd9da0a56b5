/*
 * Shows the end-of-match PVP result. Open stores player one's score, kills and coins, shows a
 * waiting message, and starts DelayUntilP2End. That coroutine waits for the rival in
 * ViewPVPMatch.pvpAI to finish, uploads the outcome, grants any reward, and calls ShowResult if
 * the panel is still open. ShowResult copies the rival's stats, fills the sheet and disposes of
 * pvpAI. When the panel was closed during the wait, the finished result is flagged with
 * LastGameResultReady so OpenLastResult can show it later.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;


public class ViewPVPResult 
{

	private static GameObject panel = null;
    private static GameObject content;

    private static GameObject content_msg;

    private static int s_p1;
    private static int s_p2;

    private static int k_p1;
    private static int k_p2;

    private static int c_p1;
    private static int c_p2;


    private static Prop p;


    private static string n_p1;
    private static string n_p2;

    private static bool lastGameNotEnd;
    public static bool LastGameNotEnd { get { return lastGameNotEnd; } }


    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewPVPResult");

        content = panel.transform.Find("content").gameObject;


        Button panel_btn = panel.transform.Find("content_msg/btn_close").GetComponent<Button>();
        panel_btn.onClick.AddListener(Close);
        content_msg = panel.transform.Find("content_msg").gameObject;


        Button btn = content.transform.Find("btn_ok").GetComponent<Button>();
        btn.onClick.AddListener(Close);
    }
	
	public static bool LastGameResultReady=false;
    public static void Open(int score_p1, int kill_p1, int coin_p1)
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);

        s_p1 = score_p1;
        k_p1 = kill_p1;
        c_p1 = coin_p1;

        n_p1 = DataHelper.LoadString("nickName", "");
        if (n_p1 == "")
        { n_p1 = "我"; }

        lastGameNotEnd = true;
        ShowWait();
        CoroutineRunner.StartCoroutineRunner(DelayUntilP2End());
    }

    /// <summary>
    /// Calls ShowResult first, because SetUpUI writes the regular title, and then replaces that
    /// title with the last-round one.
    /// </summary>
    public static void OpenLastResult()
    {
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        ShowResult();
        content.transform.Find("title/text").GetComponent<Text>().text = "上局结算";
    }


    static System.Collections.IEnumerator DelayUntilP2End()
    {
		// If the rival has not already ended, this polls every 0.1 seconds until the game is over.
		if(!ViewPVPMatch.pvpAI.p2_end)
        {
            while (!ViewPVPMatch.pvpAI.isGameEnd)
            {
                yield return new WaitForSeconds(0.1f);
            }
        }
		
        // 0 is a win, 1 is a loss when player one scored less, and 2 is a draw; for example, 120
        // against 120 gives 2.
        int state = 0;
        if (s_p1 < ViewPVPMatch.pvpAI.p2_score)
        {

            state = 1;

        }
        else if (s_p1 == ViewPVPMatch.pvpAI.p2_score)
        {
            state = 2;

        }

        ViewPVPMatch.pvpAI.UploadScores(state, s_p1);


        // A loss gets an empty prop. A win or draw picks one of four rewards, since
        // Random.Range(0, 4) with ints returns 0 to 3, and grants it at once.
        if (state == 1)
        {
            p = new Prop(0, "", 0);
        }
        else
        {
            int rewardType = UnityEngine.Random.Range(0, 4);
            switch (rewardType)
            {
                case 0:
                    p = new Prop(1, "钻石",5);
                    break;
                case 1:
                    p = new Prop(2, "体力",2);
                    break;
                case 2:
                    p = new Prop(300, "血瓶", 1);
                    break;
                case 3:
                    p = new Prop(203, "磁铁", 1);
                    break;
                default:
                    p = new Prop(1, "钻石", 5);
                    break;
            }

            DataProp.GetAeward(p);
        }
        yield return new WaitForSeconds(1.5f);
        LastGameResultReady = true;
        lastGameNotEnd = false;
        // If the panel was closed during the wait, the result is only flagged as ready for
        // OpenLastResult.
        if (panel.activeSelf)
        {
            ShowResult();
        }
    }

    static void SetUpUI()
    {
        content.transform.Find("title/text").GetComponent<Text>().text = "结算";
        content.transform.Find("name/label_p1").GetComponent<Text>().text = n_p1;
        content.transform.Find("name/label_p2").GetComponent<Text>().text = n_p2;

        content.transform.Find("score/p1/score").GetComponent<Text>().text = ""+s_p1;
        content.transform.Find("score/p2/score").GetComponent<Text>().text = "" + s_p2;

        content.transform.Find("kill/p1/score").GetComponent<Text>().text = "" + k_p1;
        content.transform.Find("kill/p2/score").GetComponent<Text>().text = "" + k_p2;

        content.transform.Find("gold/p1/score").GetComponent<Text>().text = "" + c_p1;
        content.transform.Find("gold/p2/score").GetComponent<Text>().text = "" + c_p2;

        content.transform.Find("name/win").gameObject.SetActive(false);
        content.transform.Find("name/loss").gameObject.SetActive(false);
        // Uses >=, so a draw shows the win side, the reward item and doubled coins. A loss halves
        // the coins with integer division, so 7 coins show X14 on a win and X3 on a loss.
        if (s_p1 >= s_p2)
        {
            //reward
            content.transform.Find("reward/reward2").gameObject.SetActive(true);
            content.transform.Find("reward/reward1/text").GetComponent<Text>().text = "胜利金币加倍！";
            content.transform.Find("reward/reward2/icon").GetComponent<Image>().sprite = GameRes.GetIcon(p.id);
            content.transform.Find("reward/reward2/num").GetComponent<Text>().text = "X" + p.num;
            content.transform.Find("reward/reward1/num").GetComponent<Text>().text = "X" + c_p1 * 2;
            content.transform.Find("name/win").gameObject.SetActive(true);
        }
        else
        {
            //reward
            content.transform.Find("reward/reward2").gameObject.SetActive(false);
            content.transform.Find("reward/reward1/text").GetComponent<Text>().text = "失败金币减半";
            content.transform.Find("reward/reward1/num").GetComponent<Text>().text = "X" + c_p1 / 2;

            content.transform.Find("name/loss").gameObject.SetActive(true);
        }
    }

    static void ShowResult()
    {
        s_p2 = ViewPVPMatch.pvpAI.p2_score;
        k_p2 = ViewPVPMatch.pvpAI.p2_killcount;
        c_p2 = ViewPVPMatch.pvpAI.p2_coin;
        n_p2 = ViewPVPMatch.pvpAI.rival_name;

        SetUpUI();
        
        // The rival's figures are copied into the static fields above before pvpAI is destroyed,
        // so this call must stay after them.
        ViewPVPMatch.pvpAI.Destory();

        lastGameNotEnd = false;
        LastGameResultReady = false;
        content_msg.SetActive(false);
        content.SetActive(true);
        content.transform.localScale = Vector3.zero;
        // SetUpdate(true) makes the scale-in run even when Time.timeScale is zero.
        content.transform.DOScale(Vector3.one, 0.35f).SetUpdate(true);
    }
    static void ShowWait()
    {
        content.SetActive(false);
        content_msg.SetActive(true);
        content_msg.transform.localScale = Vector3.zero;
        content_msg.transform.DOScale(Vector3.one, 0.35f).SetUpdate(true);
    }
    /// <summary>
    /// Both the close button on the waiting message and the OK button lead here; an active game is
    /// quit through the current controller.
    /// </summary>
    static void Close()
    {
        panel.SetActive(false);
        if (GameAttribute.InGame)
        {
            GameAttribute.curController.GameQuit();
        }
    }
}
