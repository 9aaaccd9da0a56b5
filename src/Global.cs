/*
 * Boots the game's data when Main wakes, before the loading view: the level tables, the tutorial,
 * power-ups and the May Day tasks come before anything that grants props, heroes before the shop
 * that lists the hero packs, the classic records before the ranking built from them, then the
 * daily tasks and the sign-in. GameRes and Player finish the boot during the loading bar.
 */
public class Global
{
    public static void Init()
    {
        DataLevel.InitData();
        DataGuide.Init();
        DataPowerUp.Init();
        DataMayDay.Init();
        DataProp.Init();
        DataHero.Init();
        DataShop.Init();
        DataClassic.Init();
        DataRank.Init();
        DataTask.Init();
        DataSign.Init();
    }
}
