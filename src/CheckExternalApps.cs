/*
 * Keeps an inspector-edited list of ExternalApps entries and marks each one as installed or not,
 * so other code can query it by appList value through the static _instanca. Start first writes
 * disabledForIOS on two entries and then runs CheckInstalledApps. That check runs again on every
 * OnApplicationPause callback, so the flags follow apps added or removed while the game was in the
 * background. An entry counts as installed when IsAppInstalled finds an Android launch intent for
 * its appBundle, or when defaultHas is set.
 */
using UnityEngine;

public class CheckExternalApps : MonoBehaviour
{
    public static CheckExternalApps _instanca;

    public enum appList
    {
        Facebook,
        Twitter,
        Instagram,
        Viber,
        Line,
        Invite,
        DefaultShare,
        VK,
        Youtube,
        Emma,
        Masha,
        Oscar,
        LadyDog,
        TalkingSanta,
        SantaClaus
    };

    [System.Serializable]
    public class ExternalApps
    {
        public appList appName;
        public string appBundle;
        public string appBundleIOS;
        public bool installed;
        public bool defaultHas;
        public bool disabledForIOS;
    }
    [System.Serializable]
    public class ExternalAppsFinal : Malee.ReorderableArray<ExternalApps> { }
    [Malee.Reorderable]
    public ExternalAppsFinal extApps;

    
    public CheckExternalApps()
    {
        // The instance is registered in the constructor, so _instanca is set as soon as Unity
        // creates the component, before Awake or Start run.
        _instanca = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        SetUpForIOS(false);
        CheckInstalledApps();
    }

    void SetUpForIOS(bool arg)
    {
        // Only entries whose appName equals one of the first two enum members are changed; every
        // other entry keeps its inspector value of disabledForIOS.
        for (int i = 0; i < extApps.Length; i++)
        {
            if (extApps[i].appName == appList.Facebook)
            {
                extApps[i].disabledForIOS = arg;
            }
            if (extApps[i].appName == appList.Twitter)
            {
                extApps[i].disabledForIOS = arg;
            }

        }
    }

    void CheckInstalledApps()
    {
        for (int i = 0; i < extApps.Length; i++)
        {
            // defaultHas forces installed to true whatever IsAppInstalled returns.
            if (IsAppInstalled(extApps[i].appBundle) || extApps[i].defaultHas == true)
            {
                extApps[i].installed = true;
            }
            else
            {
                extApps[i].installed = false;
            }
        }
    }

    public bool ifAppInstalled(appList arg)
    {
        // Uses the first entry with this appName, so later duplicates are ignored; a name missing
        // from the list yields false.
        int i = -1;
        for (int j = 0; j < extApps.Length; j++)
        {
            
            if (extApps[j].appName == arg)
            {
                i = j;
                break;
            }
        }

        if (i < 0)
        {
            return false;
        }

        if (extApps[i].installed == true)
        {
            return true;
        }

        return false;
    }

    public bool ifAppDisabledForIOS(appList arg)
    {
        int i = -1;
        for (int j = 0; j < extApps.Length; j++)
        {
            if (extApps[j].appName == arg)
            {
                i = j;
                break;
            }
        }

        if (i < 0)
        {
            return false;
        }

        if (extApps[i].disabledForIOS == true)
        {
            return true;
        }

        return false;
    }

    private void OnApplicationPause(bool isPaused)
    {
        CheckInstalledApps();
    }

    public bool IsAppInstalled(string bundleID)
    {
        Debug.Log(" ********LaunchOtherApp ");

        AndroidJavaObject launchIntent = null;
        try
        {
            AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaObject packageManager = ca.Call<AndroidJavaObject>("getPackageManager");
            launchIntent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", bundleID);
        }
        catch (System.Exception ex)
        {
            Debug.Log("exception" + ex.Message);
        }

        // A null intent means the package manager found no launchable app for bundleID; any
        // exception from the Java calls also leaves it null, so the result is false.
        if (launchIntent == null)
            return false;
        else
            return true;

    }
}
