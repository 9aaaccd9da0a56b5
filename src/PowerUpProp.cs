/*
 * Handles a power-up pickup. The power-up id is read from the object name, and when the hero comes
 * within 1 unit the pickup fires once. It then deactivates until Reset re-enables it.
 */
using UnityEngine;

//道具生成
public class PowerUpProp : Unit
{
    private int id;
    private Transform self;
    private bool isTrigger;

    //获取道具类
    void Start()
    {
        self = transform;
        // The first 8 characters are skipped and the rest is parsed. For example, "powerUp_400"
        // gives 400.
        id = int.Parse(self.name.Substring(8));
    }

    public override void Reset()
    {
        isTrigger = false;
        self.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        // isTrigger stops a second pickup in the frames before the deactivation takes effect.
        if (isTrigger)
            return;

        if (HeroAgent.curHero == null)
            return;

        if (Vector3.Distance(self.position, HeroAgent.heroPos) < 1)
        {
            //触发技能
            isTrigger = true;
            SoundManage.PlaySound("powerUp");
            HeroAgent.UsePowerUp(id, true);
            self.gameObject.SetActive(false);

            GameAttribute.curController.PowerUpsTrigger();
        }
    }
}
