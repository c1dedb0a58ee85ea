using UnityEngine;
using LitJson;

// 初始化一些必要的 Component
// 由于无法保证 C# 脚本的执行顺序
// 此处禁止使用 Awake 方法
public class ElviLorStartup : MonoBehaviour {
	/// <summary>
	/// Components are added here, not in Awake, so their order is fixed: ElviLorManager comes last
	/// and can rely on the others.
	/// </summary>
	void Start () {
    //启用调试工具
    ElvilorDebug.Start();
		gameObject.AddComponent<ConnectionManager>();
		gameObject.AddComponent<ScenesManager>();
    gameObject.AddComponent<ElviLorInputEvent>();
    gameObject.AddComponent<ResourceManager>();
    gameObject.AddComponent<CacheManager>();
    gameObject.AddComponent<UIManager>();
    gameObject.AddComponent<ElviLorManager>();
    // Removes itself so setup runs only once.
    Destroy(GetComponent<ElviLorStartup>());
	}
}
