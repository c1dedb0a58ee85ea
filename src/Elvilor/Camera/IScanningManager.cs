using UnityEngine.Events;
using Elvilor.Engine;
using LitJson;

namespace Elvilor.Camera
{
    /// <summary>
    /// What the page's "scanning" block needs of an image-target manager (local data sets or
    /// cloud recognition): its keys, the parse of the block, and its scanning and loading events.
    /// </summary>
    public interface IScanningManager
    {
        string vuforia_app_license_key { set; }
        string cloud_reco_client_access_key { set; }
        string cloud_reco_client_sercet_key { set; }

        void ParseScanning(JsonData js);

        void AddListener_StartScanning(SScanningCallback callback);
        void AddListener_EndScanning(SScanningCallback callback);
        void AddListener_StartLoading(UnityAction callback);
        void AddListener_EndLoading(UnityAction callback);
        void AddListener_OnLoadProgress(ResLoaderProgress callback);
    }
}
