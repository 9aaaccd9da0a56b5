/*
 * The game's shared resources: the sounds, loaded once during the loading bar, and the icons.
 * GetIcon gives the icon of a prop, power-up or skill id; GetHeroHead gives a hero's head, a
 * sprite named 1000 plus the hero id, which the PVP match view reads back as the rival's hero.
 */
using UnityEngine;

public class GameRes
{
    public static void Init()
    {
        SoundManage.Init();
    }

    public static Sprite GetIcon(int id)
    {
        return Resources.Load<Sprite>("Icon/" + id);
    }

    public static Sprite GetHeroHead(int heroId)
    {
        return Resources.Load<Sprite>("Icon/HeroHead/" + (1000 + heroId));
    }
}
