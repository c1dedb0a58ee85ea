/*
 * Holds one lazily created, persistent GameObject that draws a scrolling list of strings with
 * Unity's immediate-mode GUI, plus buttons to empty the list or destroy the object. OnDestroy
 * clears the static reference, so the next access builds a fresh panel.
 */
using System.Collections.Generic;
using UnityEngine;

public class ElvilorDebug : MonoBehaviour{
	private static ElvilorDebug m_instance = null;
	public static ElvilorDebug instance {
		get
		{
			if (m_instance == null) {
				GameObject o = new GameObject ();
				o.name = "ScreenDebug";
				// Keeps the panel alive across scene loads.
				GameObject.DontDestroyOnLoad (o);
				m_instance =o.AddComponent<ElvilorDebug> () ;

			
			}
			return m_instance;
		}
	}
	public static void Debug(string str){
	}
	/// <summary>
	/// Turns the debug tool on (ElviLorStartup's first step): the panel is built.
	/// </summary>
	public static void Start(){
		ElvilorDebug panel = instance;
	}
	Vector2 scrollPosition = new Vector2();
	List<string> longString=new List<string>();

	//显示界面上的显示信息
	void OnGUI()
	{ 
		// The view is 100 pixels narrower and 200 shorter than the screen, so 1920x1080 gives
		// 1820x880.
		scrollPosition=GUILayout.BeginScrollView(scrollPosition, GUILayout.Width(Screen.width-100),GUILayout.Height(Screen.height-200));  
		GUIStyle missileStyle = new GUIStyle();
		missileStyle.normal.background=null;	
		missileStyle.normal.textColor=new Color(1,1,1);  
		missileStyle.fontSize=25;//字体大小  
		for(int i=0;i<longString.Count;i++){
			GUILayout.Label(longString[i],missileStyle);
		}
		GUILayout.EndScrollView ();
		if(GUILayout.Button ("clear")) {
			longString.Clear ();
		}
		if(GUILayout.Button ("关闭")) {
			longString.Clear ();
			Destroy (this.gameObject);
		}
	}
	void OnDestroy(){
		m_instance = null;
	}
}
