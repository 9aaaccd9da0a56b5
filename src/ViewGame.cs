/*
 * Drives the in-game HUD as a static view over one Unity panel. Open lazily calls Init, which
 * finds every widget once by path and caches it in static fields. Open then resets the counters
 * and picks a layout for the current game type. Gameplay code afterwards pushes values into the
 * public Update, Reach, HP-cell and power-up-icon methods. The pause, restart, quit and revive
 * paths all hide the overlay through CloseDialog before they hand control to
 * GameAttribute.curController.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using DG.Tweening;

using UnityEngine.EventSystems;
using UnityEngine.Events;

public class ViewGame {

    /// <summary>
    /// Power-up ids in the same order as the children of the left panel, since RefreshPowerUpNum
    /// pairs entry i with child i; these are also the ids ClickUsePowerUp gets back from the button
    /// names.
    /// </summary>
    private static int[] powerUps = { 300, 203, 302, 204 };

    private static GameObject panel;
    private static GameObject dialogs;

    private static GameObject pause_dialog;
    private static Image goImage;
   

    /// <summary>
    /// Spawned power-up icons in display order; list index i sits at x = 95 * i under
    /// powerupParent.
    /// </summary>
    private static List<GameObject> curPowerUpItemList = new List<GameObject>();


    private static Image maxHP;
    /// <summary>
    /// Points at hpRed or hpGold and is only assigned in HPCellReset or HPCellEVO, so one of them
    /// must run before UpdateHP.
    /// </summary>
    private static Image curHP;

    private static Image hpRed;
    private static Image hpGold;
    /// <summary>
    /// HP represented by one 71-pixel-wide cell of the bar: 200 normally and 400 after HPCellEVO.
    /// </summary>
    private static int hpCellValue = 200;



    private static Image skillIcon;
    private static Image skillCool;
    private static Button btn_pause;

    private static Text scoreLabel;
    private static Text coinLabel;
    private static Text diamondLabel;
    private static Transform coinIcon;

    private static Transform goal;
    private static GameObject goalPass;
    private static Text passScoreLabel;
    private static Text passKillLabel;
    private static GameObject passScoreGet;
    private static GameObject passKillGet;

    private static GameObject goalPvp;
    private static Text pvpMeScoreLabel;
    private static Text pvpPlayerScoreLabel;

    private static GameObject goalRush;
    private static Image rushSValue;
    private static Image rushMValue;
    private static Image rushLValue;
    private static Text rushCount;

    private static Transform buttom;

    private static GameObject mpBar;
    private static Image runBarValue;

    private static Image mpBarValue;

    private static Transform left;

    private static Transform powerupParent;
    private static GameObject powerupItem;

    

    /// <summary>
    /// Runs once, from Open while panel is null, and caches every widget by hierarchy path, so
    /// renaming a child in the panel breaks the matching Find here.
    /// </summary>
    private static void Init()
    {
        panel = ViewRoot.GetPanel("ViewGame");
        Transform topLeft = panel.transform.Find("top_left");
        btn_pause = topLeft.Find("btn_pause").GetComponent<Button>();
        btn_pause.onClick.AddListener(ClickPause);
        maxHP = topLeft.Find("hp").GetComponent<Image>();


        hpRed = topLeft.Find("hp/value_red").GetComponent<Image>();
        hpGold = topLeft.Find("hp/value_gold").GetComponent<Image>();


        skillIcon = topLeft.Find("skill").GetComponent<Image>();
        skillCool = skillIcon.transform.Find("cool").GetComponent<Image>();

        Transform topRight = panel.transform.Find("top_right");
        scoreLabel = topRight.Find("score/value").GetComponent<Text>();
        coinLabel = topRight.Find("coin/value").GetComponent<Text>();
        diamondLabel = topRight.Find("diamond/value").GetComponent<Text>();

        coinIcon = topRight.Find("coin/icon");
        // Converts the coin icon to a position in a 720x1280 reference space; for example, a
        // screen 1080 wide with the icon at x = 540 gives 720 * 0.5 = 360, then multiplied by
        // ViewWidget.scaleRatex.
        coinPos = Camera.main.WorldToScreenPoint(coinIcon.position);
        coinPos = new Vector3(720 * (coinPos.x / Screen.width) * ViewWidget.scaleRatex, 1280 *(coinPos.y / Screen.height), 0);
    
        goal = topRight.Find("goal");

        goalPass = goal.Find("pass").gameObject;
        passScoreLabel = goalPass.transform.Find("score/value").GetComponent<Text>();
        passKillLabel = goalPass.transform.Find("kill/value").GetComponent<Text>();
        passScoreGet = goalPass.transform.Find("score/get").gameObject;
        passKillGet = goalPass.transform.Find("kill/get").gameObject;

        goalPvp = goal.Find("pvp").gameObject;
        pvpMeScoreLabel= goalPvp.transform.Find("me/value").GetComponent<Text>();
        pvpPlayerScoreLabel = goalPvp.transform.Find("player/value").GetComponent<Text>();

        goalRush = goal.Find("rush").gameObject;
        rushSValue = goalRush.transform.Find("bar/1").GetComponent<Image>();
        rushMValue = goalRush.transform.Find("bar/2").GetComponent<Image>();
        rushLValue = goalRush.transform.Find("bar/3").GetComponent<Image>();
        rushCount = goalRush.transform.Find("value").GetComponent<Text>();

       



        dialogs = panel.transform.Find("dialogs").gameObject;
        pause_dialog = dialogs.transform.Find("pause_dialog").gameObject;
        Button btn_quit = pause_dialog.transform.Find("btn_quit").GetComponent<Button>();
        Button btn_restart = pause_dialog.transform.Find("btn_restart").GetComponent<Button>();
        Button btn_continue = pause_dialog.transform.Find("btn_continue").GetComponent<Button>();

        btn_quit.onClick.AddListener(ClickQuit);
        btn_restart.onClick.AddListener(ClickReStart);
        btn_continue.onClick.AddListener(ClickContinue);

        goImage = dialogs.transform.Find("go").GetComponent<Image>();

        Transform right = panel.transform.Find("right");
        runBarValue = right.Find("run_bar/value").GetComponent<Image>();


        buttom = panel.transform.Find("buttom");


        

        mpBar = buttom.Find("mp_bar").gameObject;
        mpBarValue = buttom.Find("mp_bar/value").GetComponent<Image>();


        powerupParent = buttom.Find("powerupParent");
        powerupItem = buttom.Find("powerupItem").gameObject;
        // The template stays inactive; AddPowerUpIcon clones it and activates each clone.
        powerupItem.SetActive(false);
       


        left = panel.transform.Find("left");
        // Every child of left must carry a Button, because GetComponent is dereferenced straight
        // away; all of them share ClickUsePowerUp, which tells them apart by name.
        foreach (Transform tf in left)
        {
            Button button = tf.GetComponent<Button>();
            button.onClick.AddListener(ClickUsePowerUp);
        }
    }
    /// <summary>
    /// Layout for any game type other than CLASSIC, PVP and RUSH: shows the pass goal with both
    /// targets read from the current level's goal array, at indices 1 and 2.
    /// </summary>
    private static void StyleDefault()
    {
        btn_pause.enabled = true;

        // Each Style method first hides every goal child so that only the one it activates stays
        // visible.
        foreach (Transform tf in goal)
        {
            tf.gameObject.SetActive(false);
        }
        goalPass.SetActive(true);
        left.gameObject.SetActive(true);
        Level curLevel = DataLevel.Current.GetLevel(GameAttribute.CurLevelID);
        passScoreGet.SetActive(false);
        passKillGet.SetActive(false);
        passScoreLabel.text = 0 + "/" + curLevel.goal[1];
        passKillLabel.text = 0 + "/" + curLevel.goal[2];
    }
    private static void StylePVP()
    {
        // Disabling the component leaves the pause button visible but unclickable in PVP, and the
        // power-up column is hidden.
        btn_pause.enabled = false;

        foreach (Transform tf in goal)
        {
            tf.gameObject.SetActive(false);
        }
        goalPvp.SetActive(true);
        left.gameObject.SetActive(false);

        pvpMeScoreLabel.text = "0";
        pvpPlayerScoreLabel.text = "0";

        goalPvp.transform.Find("me/name").GetComponent<Text>().text = "我";
        goalPvp.transform.Find("player/name").GetComponent<Text>().text = ViewPVPMatch.playerName;
    }

    /// <summary>
    /// Classic mode shows no goal panel at all.
    /// </summary>
    private static void StyleCLASSIC()
    {
        btn_pause.enabled = true;

        foreach (Transform tf in goal)
        {
            tf.gameObject.SetActive(false);
        }
        left.gameObject.SetActive(true);
    }


    private static void StyleRush()
    {
        btn_pause.enabled = true;

        foreach (Transform tf in goal)
        {
            tf.gameObject.SetActive(false);
        }
        goalRush.SetActive(true);
        left.gameObject.SetActive(true);



        // The rush bars are zeroed here because UpdateGoalRushKill only writes the middle and last
        // bars once the kill count passes the earlier thresholds.
        rushSValue.fillAmount = 0;
        rushMValue.fillAmount = 0;
        rushLValue.fillAmount = 0;

        rushCount.text = "0";
    }
    public static void Open()
    {
        // Init runs only on the first Open; later opens reuse the cached widgets and only reset
        // the values below.
        if (panel == null)
        {
            Init();
        }
        panel.SetActive(true);
        scoreLabel.text = "0";
        coinLabel.text = "0";
        diamondLabel.text = "0";


        runBarValue.fillAmount = 0;
        // Width 30 matches UpdateMpBar with value 0, that is 30 + 320 * 0.
        mpBarValue.rectTransform.sizeDelta = new Vector2(30, 34);


        if (GameAttribute.gameType == GameAttribute.GameType.CLASSIC)
        {
            StyleCLASSIC();
        }
        else if (GameAttribute.gameType == GameAttribute.GameType.PVP)
        {
            StylePVP();
        }else if(GameAttribute.gameType == GameAttribute.GameType.RUSH)
        {
            StyleRush();
        }
        else
        {
            StyleDefault();
        }
        RefreshPowerUpNum();

        ShowSkillIcon();
    }
    public static void ShowSkillIcon()
    {
        // Skill icons are looked up at 400 plus the hero id.
        skillIcon.sprite = GameRes.GetIcon(400 + HeroAgent.ID);
        skillCool.fillAmount = 0;
        Text skillText = skillIcon.transform.Find("label").GetComponent<Text>();
        // Ids 3 and 4 share a label, and any unknown id falls back to the label used for id 0.
        switch (HeroAgent.ID)
        {
            case 0:
                skillText.text = "消灭奖励";
                break;
            case 1:
                skillText.text = "二段跳";
                break;
            case 2:
                skillText.text = "护盾";
                break;
            case 3:
                skillText.text = "金币加成";
                break;
            case 4:
                skillText.text = "金币加成";
                break;
            default:
                skillText.text = "消灭奖励";
                break;
        }
    }
    /// <summary>
    /// Rewrites each power-up button's count; when the count is 0 or less, the price tag's
    /// visibility follows NetTimeUtil.doubleBlack, and otherwise it is hidden.
    /// </summary>
    private static void RefreshPowerUpNum()
    {
        Debug.Log("RefreshPowerUpNum");
        for (int i = 0; i < powerUps.Length; i++)
        {
            int id = powerUps[i];
            PowerUp info = DataPowerUp.GetPowerUp(id);
            int num = info.num;
            Transform btn = left.GetChild(i);
            btn.Find("value").GetComponent<Text>().text = num.ToString();
            if (num <= 0)
            {
                btn.Find("price").gameObject.SetActive(NetTimeUtil.doubleBlack);
            }
            else
            {
                btn.Find("price").gameObject.SetActive(false);
            }
        }
    }
    public static void Close()
    {
        panel.SetActive(false);
    }
    /// <summary>
    /// Shows the pause overlay, pauses the controller, reports the pause to AndroidInterface and
    /// mutes the music; CloseDialog undoes the overlay and the mute.
    /// </summary>
    static void ClickPause()
    {
        dialogs.SetActive(true);
        pause_dialog.SetActive(true);
        GameAttribute.curController.GamePause();

        AndroidInterface.Instance.GamePause();
        SoundManage.SetPauseBGMMute(true);
    }

    static void ClickContinue()
    {
        CloseDialog();
        GameAttribute.curController.CancelPause();
    }
    /// <summary>
    /// Restart costs 1 Phy point, 2 in PVP and 3 in HARD. When the player lacks enough, nothing
    /// happens and the pause dialog stays open.
    /// </summary>
    static void ClickReStart()
    {
        int need = 1;
        if (GameAttribute.gameType == GameAttribute.GameType.PVP)
        {
            need = 2;
        }else if(GameAttribute.gameType == GameAttribute.GameType.HARD)
        {
            need = 3;
        }

        
        if (Player.PhyEnough(need))
        {
            CloseDialog();
            GameAttribute.curController.GameReStart();

            // Phy is deducted only after the restart has been issued.
            Player.ModifyPhy(-need);
        }
        
        
    }
    static void ClickQuit()
    {
        CloseDialog();
        GameAttribute.curController.GameQuit();
    }

    /// <summary>
    /// The revive offer opens after a 1-second delay on CoroutineRunner; declining it ends the game
    /// through ClickCancelRevive.
    /// </summary>
    public static void ShowReviveDialog(string tip)
    {
        CoroutineRunner.StartCoroutineRunner(DelayShow(tip));
    }

    static IEnumerator DelayShow(string tip)
    {
        yield return new WaitForSeconds(1f);
        ViewGiftbag.OpenRevivePack(1, ClickCancelRevive, tip);
    }

    static void ClickCancelRevive()
    {
        CloseDialog();
        GameAttribute.curController.End();
    }

    /// <summary>
    /// Shared close path that hides the pause dialog, the GO image and the overlay and restores the
    /// music, so every dialog exit goes through here.
    /// </summary>
    private static void CloseDialog()
    {
        pause_dialog.SetActive(false);

        goImage.gameObject.SetActive(false);
        
        dialogs.SetActive(false);
        SoundManage.SetPauseBGMMute(false);
    }
    public static void UpdateScore(int value)
    {
        scoreLabel.text = value.ToString();
    }

    public static void UpdateGoalScore(string value)
    {
        passScoreLabel.text = value;
    }
    public static void UpdateGoalKill(string value)
    {
        passKillLabel.text = value;
    }

    public static void UpdatePVPScore(int meScore,int playerScore)
    {
        pvpMeScoreLabel.text = meScore.ToString();
        pvpPlayerScoreLabel.text = playerScore.ToString();
    }
    /// <summary>
    /// goals holds three ascending kill thresholds that split the bar into three segments. With
    /// goals {10,25,50} and 30 kills, the first bar gets 3.0 and the second 20/15, both clamped
    /// full by Image.fillAmount, while the third gets 5/25 = 0.2.
    /// </summary>
    public static void UpdateGoalRushKill(int killCount,int[] goals)
    {
        rushSValue.fillAmount = (float)killCount / goals[0];
        int v2 =killCount- goals[0];
        if (v2 > 0)
        {
            rushMValue.fillAmount = (float)v2 / (goals[1] - goals[0]);
        }
        int v3 = killCount - goals[1];
        if (v3>0)
        {
            rushLValue.fillAmount = (float)v3 / (goals[2] - goals[1]);
        }

        rushCount.text = killCount.ToString();
    }

    public static void ReachGoalScore()
    {
        passScoreGet.SetActive(true);
    }

    public static void ReachGoalKill()
    {
        passKillGet.SetActive(true);
    }
    static Tweener coinTween;

    static Vector3 coinPos;
   
    /// <summary>
    /// The label always updates, but a new punch-scale is started only when the previous one has
    /// finished, so rapid coin gains do not stack tweens.
    /// </summary>
    public static void UpdateCoin(int value)
    {
        coinLabel.text = value.ToString();
        if (coinTween != null && coinTween.IsPlaying())
        {
            return;
        }
        coinTween = coinIcon.DOPunchScale(new Vector2(0.2f, 0.2f), 0.15f, 3);
    }
    public static Vector3 CoinPos()
    {
        return coinPos;
    }
    public static void UpdateDiamond(int value)
    {
        diamondLabel.text = value.ToString();
    }
    /// <summary>
    /// Bar widths are 71 pixels per HP cell. For example, a max of 600 with cells of 200 gives 3 *
    /// 71 = 213, and after HPCellEVO the same 600 gives 1.5 cells, or 106.5.
    /// </summary>
    public static void UpdateHP(float curValue, float maxValue)
    {
        maxHP.rectTransform.sizeDelta = new Vector2((maxValue / hpCellValue) * 71, 63);
        curHP.rectTransform.sizeDelta = new Vector2((curValue / hpCellValue) * 71, 63);
    }
    /// <summary>
    /// Switches to the gold bar with cells of 400, so the same HP draws half as wide.
    /// </summary>
    public static void HPCellEVO()
    {
        hpCellValue = 400;
        curHP = hpGold;
        hpGold.gameObject.SetActive(true);
        hpRed.gameObject.SetActive(false);
    }
    public static void HPCellReset()
    {
        hpCellValue = 200;
        curHP = hpRed;
        hpGold.gameObject.SetActive(false);
        hpRed.gameObject.SetActive(true);
    }



    public static void UpdateRunBar(float value)
    {
        runBarValue.fillAmount = value;
    }

    /// <summary>
    /// value is the fill fraction: width runs from 30 at 0 to 350 at 1. The text, white colour and
    /// power marker appear only when mp exceeds 100, and the power marker also needs a fill above
    /// 0.98.
    /// </summary>
    public static void UpdateMpBar(float mp,float value)
    {
        mpBarValue.rectTransform.sizeDelta = new Vector2(30+320*value, 34); 
        if (mp > 100)
        {
            mpBar.transform.Find("text").gameObject.SetActive(true);
            mpBarValue.color = Color.white;
            if (value > 0.98f)
            {
                mpBar.transform.Find("power").gameObject.SetActive(true);
                TweenText();
            }
            else
            {
                mpBar.transform.Find("power").gameObject.SetActive(false);
            }
        }
        else
        {
            mpBar.transform.Find("power").gameObject.SetActive(false);
            mpBar.transform.Find("text").gameObject.SetActive(false);
            mpBarValue.color = Color.red;
        }
    }

    static Tweener tween;
    /// <summary>
    /// Pulses the MP text 10 yoyo loops of 0.15 s each; while a pulse is still playing, repeat
    /// calls return early.
    /// </summary>
    static void TweenText()
    {
        if (tween != null && tween.IsPlaying())
        {
            return;
        }
        mpBar.transform.Find("text").localScale = Vector3.one;
        tween = mpBar.transform.Find("text").DOScale(new Vector3(1.2f, 1.2f, 1), 0.15f).SetLoops(10, LoopType.Yoyo);
    }
    


   
    /// <summary>
    /// Reads the power-up id from the clicked button's name after its 8-character prefix, so
    /// "powerUp_204" gives 204.
    /// </summary>
    static void ClickUsePowerUp()
    {
        string target =EventSystem.current.currentSelectedGameObject.name;
        int id = int.Parse(target.Substring(8));
        int num = DataPowerUp.GetPowerUp(id).num;
        // With stock, the item is used at once; without it, a purchase is offered whose callback
        // redraws the counts.
        if(num > 0)
        {
            HeroAgent.UsePowerUp(id, false);
            UmengAnalyze(id);
            RefreshPowerUpNum();
        }
        else
        {
            // Ids 204 and 302 have their own offers, and every other id shares the third one;
            // NetTimeUtil.doubleBlack chooses between a direct DataShop.Buy and a ViewGiftbag
            // pack.
            if(id == 204)
            {
                if (NetTimeUtil.doubleBlack)
                {
                    DataShop.Buy("DDXZ.And.V1.GiftPack2", 0, RefreshPowerUpNum);
                }
                else
                {
                    ViewGiftbag.OpenCallMechaPack(RefreshPowerUpNum);
                }
                
            }else if(id == 302)
            {
                if (NetTimeUtil.doubleBlack)
                {
                    DataShop.Buy("DDXZ.And.V1.UniqueSkill1", 0, RefreshPowerUpNum);
                }
                else
                {
                    ViewGiftbag.OpenUniqueSkillPack(RefreshPowerUpNum);
                }
            }
            else
            {
                if (NetTimeUtil.doubleBlack)
                {
                    DataShop.Buy("DDXZ.And.V1.GiftPack4", 0, RefreshPowerUpNum);
                }
                else
                {
                    ViewGiftbag.OpenPropPack(RefreshPowerUpNum);
                }


                
            }
        }
            
    }

    /// <summary>
    /// Reports one use of the power-up to Umeng analytics under a readable name with its price; ids
    /// outside the four known ones are reported as "unknow_" plus the id.
    /// </summary>
    static void UmengAnalyze(int id)
    {
        int price = DataPowerUp.GetPowerUp(id).price;
        string powerUpId = "unknow_" + id;
        switch (id)
        {
            case 300: powerUpId = "blood_vial"; break;
            case 203: powerUpId = "magnet"; break;
            case 302: powerUpId = "stroke"; break;
            case 204: powerUpId = "mecha"; break;
        }
        Umeng.GA.Use(powerUpId, 1, price);
    }

    /// <summary>
    /// Clones the hidden template, places it one 95-pixel slot to the right of the last icon, and
    /// names it with the id so getIndex can find it later.
    /// </summary>
    public static void AddPowerUpIcon(int id)
    {
       
        GameObject go = GameObject.Instantiate(powerupItem);
        go.SetActive(true);
        go.transform.SetParent(powerupParent);
        go.transform.localPosition = new Vector3(95 * curPowerUpItemList.Count, 0, 0);
        go.transform.localScale = Vector3.one;
        go.transform.localRotation = Quaternion.identity;
        go.transform.Find("icon").GetComponent<Image>().sprite = GameRes.GetIcon(1000+id);
        go.name = "" + id;
        curPowerUpItemList.Add(go);
    }
    /// <summary>
    /// Finds an icon by comparing names; it returns the first match, or -1 when no icon has that
    /// id.
    /// </summary>
    static int getIndex(int id)
    {
        int result = -1;
        for (int i = 0; i < curPowerUpItemList.Count; i++)
        {
            if(curPowerUpItemList[i].name == ("" + id))
            {
                return i;
            }
        }
        return result;
    }
    /// <summary>
    /// The id must have an icon, since a -1 index would fail here. The remaining icons are then
    /// shifted left to close the gap.
    /// </summary>
    public static void RemovePowerUpIcon(int id)
    {
        GameObject.Destroy(curPowerUpItemList[getIndex(id)]);
        curPowerUpItemList.RemoveAt(getIndex(id));
       
        for (int i = 0; i < curPowerUpItemList.Count; i++)
        {
            curPowerUpItemList[i].transform.localPosition = new Vector3(95 * i, 0, 0);
        }
    }

    public static void UpdatePowerUpCool(int id,float value)
    {
        // Also requires an existing icon for id; value goes straight into the cool overlay's fill.
        curPowerUpItemList[getIndex(id)].transform.Find("cool").GetComponent<Image>().fillAmount = value;
    }

    public static void UpdateSkillCool(float value)
    {
        skillCool.fillAmount = value;
    }


    /// <summary>
    /// GO animation: it fades in over 0.1 s and shrinks from 5x to 1.5x over 0.2 s. After a
    /// 1-second delay it grows back to 5x, fades out over 0.3 s and then deactivates.
    /// </summary>
    public static void ShowGo()
    {
        dialogs.SetActive(true);
        goImage.gameObject.SetActive(true);
        goImage.color= new Color(1,1,1,0);
        goImage.DOFade( 1, 0.1f);
        goImage.transform.localScale = new Vector2(5, 5); 
        goImage.transform.DOScale(new Vector3(1.5f,1.5f), 0.2f).SetEase(Ease.InQuad);
        goImage.transform.DOScale(new Vector2(5,5), 0.3f).SetDelay(1);
        goImage.DOFade( 0,  0.3f).SetDelay(1).OnComplete(
            ()=> { goImage.gameObject.SetActive(false); });
        
    }


    public static void SetCallPowerUpShow(bool value)
    {
        // Works only if the left panel has a child named "powerUp_204", the same naming
        // ClickUsePowerUp parses.
        left.Find("powerUp_204").gameObject.SetActive(value);
    }
}
