/*
 * The scenery behind the menus and the runs: the menu scene with the heroes, the map, the sky and
 * one run theme at a time, each a scene object from Resources/Scene/Environments that this
 * component shows or hides as the player moves between the home screen, the map and a run.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
    public static Environment Instance;

    private GameObject menu;
    private GameObject map;
    private GameObject sky;
    private GameObject theme;

    void Awake()
    {
        Instance = this;
        menu = Part("Menu");
        map = Part("Map");
        sky = Part("Sky");
        Hide();
    }

    GameObject Part(string name)
    {
        GameObject part = Instantiate(Resources.Load<GameObject>("Scene/Environments/" + name));
        part.name = name;
        part.transform.SetParent(transform, false);
        return part;
    }

    /// <summary>
    /// The home screen's scenery.
    /// </summary>
    public void ShowDefault()
    {
        Hide();
        menu.SetActive(true);
    }

    public void Reset()
    {
        ShowDefault();
    }

    public void FadeToMap()
    {
        Hide();
        map.SetActive(true);
        sky.SetActive(true);
    }

    public void Hide()
    {
        menu.SetActive(false);
        map.SetActive(false);
        sky.SetActive(false);
        if (theme != null)
        {
            theme.SetActive(false);
        }
    }

    /// <summary>
    /// The scenery of a run in the given theme (0 to 2), under the sky.
    /// </summary>
    public void BuildEnvironment(int themeID)
    {
        Hide();
        if (theme != null)
        {
            Destroy(theme);
        }
        theme = Part("Theme_" + themeID);
        sky.SetActive(true);
    }

    public void SwichToMenu()
    {
        if (theme != null)
        {
            Destroy(theme);
            theme = null;
        }
        ShowDefault();
    }

    public void SkyHide()
    {
        sky.SetActive(false);
    }
}
