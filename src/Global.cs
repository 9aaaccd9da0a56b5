/*
 * Boots the game's tables when Main wakes, before the loading view: the level tables, the
 * tutorial, power-ups and the May Day tasks come before anything that grants props, heroes before
 * the shop that lists the hero packs (Player.Init), the classic records before the ranking built
 * from them. GameRes and Player finish the boot during the loading bar.
 */
public class Global
{
    public static void Init()
    {
        DataLevel.InitData();
        DataGuide.Init();
        DataPowerUp.Init();
        DataMayDay.Init();
        DataHero.Init();
        DataClassic.Init();
        DataRank.Init();
    }
}
