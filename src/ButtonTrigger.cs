/*
 * Adds a press effect to a UI element: pressing scales the element down, and releasing scales it
 * back to full size. The press scale comes from the RectTransform size, so larger elements shrink
 * less. It also forwards a sound name to the UI sound player.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using DG.Tweening;

[RequireComponent(typeof(EventTrigger))]
[DisallowMultipleComponent]
public class ButtonTrigger : MonoBehaviour
{
    private EventTrigger et;
    // Use this for initialization
    void Start()
    {
        Vector2 temp = transform.GetComponent<RectTransform>().sizeDelta;
        // The scale is 0.9 plus the diagonal divided by 5000, capped at 0.97. For example, a
        // 200x100 size gives 223.6/5000 + 0.9 ≈ 0.945. Any diagonal above 350 reaches the cap.
        float len = temp.magnitude / 5000 + 0.9f;
        if (len > 0.97f)
            len = 0.97f;
        et = transform.GetComponent<EventTrigger>();
        // This replaces the whole trigger list, so any entries set up in the inspector are
        // dropped.
        et.triggers = new List<EventTrigger.Entry>();

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = EventTriggerType.PointerDown;
        entry.callback = new EventTrigger.TriggerEvent();
        entry.callback.AddListener((BaseEventData eventdata) =>
        {
            // SetUpdate(true) runs the tween independently of Time.timeScale, so the press effect
            // still plays while the game is paused.
            transform.DOScale(len, 0.2f).SetUpdate(true);
        });
        
        EventTrigger.Entry entry2 = new EventTrigger.Entry();
        entry2.eventID = EventTriggerType.PointerUp;
        entry2.callback = new EventTrigger.TriggerEvent();
        entry2.callback.AddListener((BaseEventData eventdata) =>
        {
            transform.DOScale(1, 0.2f).SetUpdate(true);
        });
        et.triggers.Add(entry);
        et.triggers.Add(entry2);
    }

    /// <summary>
    /// Callable from UI events, which pass the sound name as a string.
    /// </summary>
    public void SoundPlay(string name)
    {
        SoundManage.PlayUISound(name);
    }
}
