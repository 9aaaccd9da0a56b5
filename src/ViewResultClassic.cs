/*
 * Shows the classic-mode result. Four sections pop in one after another, showing this run's score,
 * the stored history score, the coin and diamond rewards, and the player's rank from DataRank.
 * Init runs once, on the first Open, to wire the restart and quit buttons; both hide the panel and
 * hand control back to the game controller.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

public class ViewResultClassic
{

    private static GameObject panel;
    private static Transform content;

    private static Transform bottom;




    static void Init()
    {
        panel = ViewRoot.GetPanel("ViewResultClassic");

        content = panel.transform.Find("content");

        bottom = panel.transform.Find("bottom").transform;

        Button btn_quit = bottom.Find("btn_quit").GetComponent<Button>();

        Button btn_restart = bottom.Find("btn_restart").GetComponent<Button>();
        btn_restart.onClick.AddListener(ClickRestart);

        btn_quit.onClick.AddListener(ClickQuit);




    }




    public static void Open(int score, int coin, int diamond, int plusScoreRate, bool isUp)
    {
        if (!panel)
            Init();

        panel.SetActive(true);

        // From() makes each section grow from zero to its current scale over 0.3 s, with each one
        // starting 0.1 s after the previous one.
        content.Find("score_history").DOScale(Vector3.zero, 0.3f).From();
        content.Find("score_this").DOScale(Vector3.zero, 0.3f).From().SetDelay(0.1f);
        content.Find("rank").DOScale(Vector3.zero, 0.3f).From().SetDelay(0.2f);
        content.Find("award").DOScale(Vector3.zero, 0.3f).From().SetDelay(0.3f);


        content.Find("score_history/score").GetComponent<Text>().text = DataClassic.HistoryScore.ToString();
        content.Find("score_this/score").GetComponent<Text>().text = score.ToString();
        content.Find("award/value_coin").GetComponent<Text>().text = coin.ToString();
        content.Find("award/value_diamond").GetComponent<Text>().text = diamond.ToString();



        content.Find("rank/arrow").gameObject.SetActive(isUp);

        // When the rank went up, the arrow bobs 10 units up and back ten times (0.35 s each, 3.5 s
        // in all) and the rank number rolls in over 2 s. Otherwise the rank is set at once.
        if (isUp)
        {
            content.Find("rank/arrow").DOLocalMoveY(10, 0.35f).SetRelative().SetLoops(10, LoopType.Yoyo);
            content.Find("rank/value").GetComponent<Text>().DOText(DataRank.MyRank.ToString(), 2f, true, ScrambleMode.Numerals);
        }
        else
        {
            content.Find("rank/value").GetComponent<Text>().text = DataRank.MyRank.ToString();
        }








    }

    static void ClickQuit()
    {
        panel.SetActive(false);
        GameAttribute.curController.GameQuit();
    }

    static void ClickRestart()
    {
        panel.SetActive(false);
        GameAttribute.curController.GameReStart();
    }
}
