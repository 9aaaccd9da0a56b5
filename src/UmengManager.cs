/*
 * Keeps an analytics session in step with app pause, resume and quit, from an object that survives
 * scene loads.
 */
using Umeng;
using UnityEngine;

public class UmengManager : MonoBehaviour {
    void Awake() {
        DontDestroyOnLoad(transform.gameObject);
    }
    void OnApplicationPause(bool isPause) {
        if (isPause)
            Analytics.onPause();
        else
            Analytics.onResume();
    }

    void OnApplicationQuit() {
        Analytics.onKillProcess();
    }
}
