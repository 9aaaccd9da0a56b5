/*
 * Holds the UI: Init builds the root every view hangs under and the event system that takes the
 * player's touches. GetPanel loads a view from Resources/View and puts it under the root with its
 * own name, so views are reached by paths such as "ViewHome/bottom/btn_enter_pass".
 * SetUIEventEnable blocks and unblocks every click, for example while a payment is pending.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ViewRoot
{
    private static Transform root;

    public static void Init()
    {
        root = new GameObject("UIRoot").transform;
        GameObject eventSystem = new GameObject("EventSystem");
        eventSystem.AddComponent<EventSystem>();
    }

    public static GameObject GetPanel(string name)
    {
        GameObject panel = GameObject.Instantiate(Resources.Load<GameObject>("View/" + name));
        panel.name = name;
        panel.transform.SetParent(root, false);
        return panel;
    }

    /// <summary>
    /// A transform by its path from the UI root; null while the view at the head of the path has
    /// not been built yet.
    /// </summary>
    public static Transform GetTransformByPath(string path)
    {
        string panelName = path.Split('/')[0];
        Transform panel = root.Find(panelName);
        if (panel == null)
        {
            return null;
        }
        return panelName == path ? panel : panel.Find(path.Substring(panelName.Length + 1));
    }

    public static void SetUIEventEnable(bool value)
    {
        EventSystem.current.enabled = value;
    }
}
