// Stand-in for UnityEngine (Unity engine): a placeholder prefab that the host has filled with what
// the real prefab holds becomes a complete prefab (stand-in only API, like EngineLoop).
namespace UnityEngine
{
    public sealed partial class GameObject
    {
        /// <summary>Stand-in only: this placeholder (a Resources prefab the host has filled with what the
        /// real prefab holds) and its children answer Find and GetComponent as a prefab does from now on:
        /// what is not there is null, also in the copies made of it.</summary>
        public void SetPrefabComplete()
        {
            m_IsPlaceholder = false;
            foreach (Transform child in m_Transform)
                child.gameObject.SetPrefabComplete();
        }
    }
}
