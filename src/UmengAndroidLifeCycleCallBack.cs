using UnityEngine;
using Umeng;

public class UmengAndroidLifeCycleCallBack : MonoBehaviour
    {
        private void Awake()
        {
            // Kept across scene loads so pause, resume and quit keep reaching the analytics
            // session.
            DontDestroyOnLoad(transform.gameObject);
        }

        private void OnApplicationPause(bool isPause)
        {
            if (isPause) 
                Analytics.onPause(); 
            else
                Analytics.onResume();
        }
        
        private void OnApplicationQuit()
        {
            Analytics.onKillProcess();
        }
    }
