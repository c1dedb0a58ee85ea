/*
 * Shows an error screen as its own scene. Show unloads every scene, activates the error scene and
 * creates one host object whose component then builds the canvas. While that object lives it blurs
 * the camera, sends the retry button back to the home page and answers three menu messages by
 * forwarding them to the native connection. OnDestroy undoes the blur and the subscriptions.
 */
using Elvilor.Camera;
using Elvilor.Engine;
using LitJson;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ErrorPage : MonoBehaviour
{
    private static GameObject m_gameObject = null;
    private static ErrorPage m_errorPage;
    private static Button m_bRetest;
    
    public static void Show() {
        SkySceneManager.UnloadAllScene();
        SkySceneManager.SetActiveScene("ErrorPage");
        // The static reference stops a second host from being made while one exists; OnDestroy
        // resets it so a later Show builds a fresh page.
        if (m_gameObject == null) {
            m_gameObject = new GameObject();
            m_gameObject.name = "ErrorPage";
            m_errorPage = m_gameObject.AddComponent<ErrorPage>();
        }
    }

    void Awake () {
        // The camera is created first because SetBlur below reads the Blur component of the
        // current camera.
        SCameraManager.CreateCamera(SCameraType.VUFORIA, null);
        
        GameObject go = Instantiate (Resources.Load ("ErrorPageCanvas")) as GameObject;
		
		m_bRetest = go.transform.Find("Retest").gameObject.GetComponent<Button>();
        m_bRetest.onClick.AddListener(delegate {
            ScenePageManager.RequestScenePage(ScenePageManager.HomePage);
        });
        Messenger.AddListener("INDEX_GET_SCENE_LIST", GetSceneList);
        Messenger.AddListener("INDEX_GET_MY_CONFIG", GetMyConfig);
        Messenger.AddListener("INDEX_GET_MAP", GetMap);

        SetBlur(true);
	}

	void OnDestroy() {
        m_gameObject = null;
        m_errorPage = null;
        SetBlur(false);
        Messenger.RemoveListener("INDEX_GET_SCENE_LIST", GetSceneList);
        Messenger.RemoveListener("INDEX_GET_MY_CONFIG", GetMyConfig);
        Messenger.RemoveListener("INDEX_GET_MAP", GetMap);
    }

    private void SetBlur(bool b) {
        UnityStandardAssets.ImageEffects.Blur blur = SCameraManager.currentCamera.camera.GetComponent<UnityStandardAssets.ImageEffects.Blur>();
        if (blur != null) {
            blur.enabled = b;
        }
    }

    private void GetSceneList() {
        SU2NConnection.instace.U2N_U_OpenInforList(JsonMapper.ToObject("{}"), null);
    }

    private void GetMyConfig() {
        SU2NConnection.instace.U2N_U_OpenMainMenu(null);
    }

    private void GetMap() {
        SU2NConnection.instace.U2N_U_OpenMap(JsonMapper.ToObject("{}"), null);
    }

    
    
}
