/*
 * Builds and drives a hologram copy of a direct child named "solid". At Start it walks the solid
 * hierarchy and mirrors every transform under a new sibling object named "holo". Each node that
 * has a mesh gets a MeshRenderer and MeshFilter, showing either the reference's shared static mesh
 * or a mesh baked from its skinned renderer, drawn with per-submesh copies of the serialized
 * hologram material. Both hierarchies are held in a tree of HolographMesh nodes, each pairing a
 * solid transform with its copy; SnapMeshPose on the root copies local poses and rebakes skinned
 * meshes down the tree. A static shader-name table, filled in Awake, decides which holo and solid
 * materials are gathered so the setters can push clip heights and intensity to them.
 */
using System.Collections.Generic;
using UnityEngine;
using Elvilor.Collections;

namespace Drasavo.Animation
{
    /// <summary>
    /// Marks the component for access from Lua through XLua.
    /// </summary>
    [XLua.LuaCallCSharp(XLua.GenFlag.No)]
    public class AnimCtrl_Holograph : MonoBehaviour
    {
        /// <summary>
        /// Tree node pairing a transform in the solid hierarchy (the reference) with its mirrored
        /// transform in the holo hierarchy (the copy), plus the copy's renderer, filter and
        /// displayed mesh. Children come from the TreeNode base, and SnapMeshPose casts each one to
        /// PosedMesh.
        /// </summary>
        public class PosedMesh : TreeNode<PosedMesh>
        {
            protected Transform m_transRef = null;
            protected Transform m_transCopy = null;

            /// <summary>
            /// Renderer and filter added to the copy; both stay null on nodes whose reference has
            /// no renderer, which makes InitializeMesh and the skinned bake in SnapMeshPose skip
            /// the node.
            /// </summary>
            protected Renderer m_MeshRenderer = null;
            protected MeshFilter m_MeshFilter = null;
            /// <summary>
            /// Mesh shown on the copy: a mesh owned by this node and refilled by BakeMesh for
            /// skinned nodes, or the reference's shared mesh for static ones.
            /// </summary>
            protected Mesh m_Mesh = null;

            /// <summary>
            /// Set only for nodes whose reference carries a SkinnedMeshRenderer; its presence is
            /// what is_skinned reports and what selects the bake path.
            /// </summary>
            protected SkinnedMeshRenderer m_SkinnnedMeshRendererRef = null;

            public PosedMesh(Transform transRef, Transform transCopy)
            {
                m_transRef = transRef;
                m_transCopy = transCopy;
            }

            public Transform trans_ref
            {
                get
                {
                    return m_transRef;
                }
                set
                {
                    m_transRef = value;
                }
            }
            public Transform trans_copy
            {
                get
                {
                    return m_transCopy;
                }
                set
                {
                    m_transCopy = value;
                }
            }
            public Renderer renderer
            {
                set
                {
                    m_MeshRenderer = value;
                }
            }
            public MeshFilter filter
            {
                set
                {
                    m_MeshFilter = value;
                }
            }
            public bool is_skinned
            {
                get
                {
                    return m_SkinnnedMeshRendererRef != null;
                }
            }
            public SkinnedMeshRenderer skinned_mesh_ref
            {
                get
                {
                    return m_SkinnnedMeshRendererRef;
                }
                set
                {
                    m_SkinnnedMeshRendererRef = value;
                }
            }
            /// <summary>
            /// Picks the copy's mesh once, and later calls keep the existing m_Mesh; it needs the
            /// renderer and filter to be set first. For a skinned reference it creates an empty
            /// mesh but copies the submesh count, so InitializeMaterial can make one material per
            /// submesh before the first bake fills the vertices (3 submeshes give 3 materials). For
            /// a static reference the copy shares the reference MeshFilter's sharedMesh instead of
            /// duplicating it.
            /// </summary>
            public void InitializeMesh()
            {
                if (m_MeshRenderer == null)
                    return;

                if (m_Mesh == null)
                {
                    if (m_SkinnnedMeshRendererRef != null)
                    {
                        m_Mesh = new Mesh();
                        m_Mesh.subMeshCount = m_SkinnnedMeshRendererRef.sharedMesh.subMeshCount;
                        m_MeshFilter.mesh = m_Mesh;
                    }
                    else
                    {
                        MeshFilter filter = m_transRef.GetComponent<MeshFilter>();
                        m_Mesh = filter.sharedMesh;
                        m_MeshFilter.sharedMesh = m_Mesh;
                    }
                }
            }

            /// <summary>
            /// Copies local position, rotation and scale from reference to copy, then recurses into
            /// the children. Local values are enough because each copy sits under the copy of its
            /// reference's parent, and the root copy and the solid root are both children of the
            /// component's transform, so the world poses match. Skinned nodes are rebaked into
            /// their own mesh on every call, which is what lets the hologram follow animation.
            /// </summary>
            public void SnapMeshPose()
            {
                m_transCopy.localPosition = m_transRef.localPosition;
                m_transCopy.localRotation = m_transRef.localRotation;
                m_transCopy.localScale = m_transRef.localScale;

                if (m_MeshRenderer != null && m_SkinnnedMeshRendererRef != null)
                {
                    m_SkinnnedMeshRendererRef.BakeMesh(m_Mesh);
                    m_MeshFilter.mesh = m_Mesh;
                }

                if(m_aChildren != null)
                {
                    for(int i = 0 ; i < m_aChildren.Length ; ++i)
                    {
                        TreeNode<PosedMesh> pNode = m_aChildren[i];

                        ((PosedMesh)pNode).SnapMeshPose();
                    }
                }
            }
        }

        /// <summary>
        /// PosedMesh node that also keeps the solid renderer, so materials can be gathered from
        /// both the hologram copy and the original.
        /// </summary>
        public class HolographMesh : PosedMesh
        {
            /// <summary>
            /// Maps shader names used by solid materials (keys) to hologram shader names (values).
            /// It is filled once by InitializeShaderMapping from Awake and shared by all
            /// components, and GatherMaterialRecursively reads it without a null check, so it must
            /// be filled before any build.
            /// </summary>
            private static Dictionary<string, string> s_dictShaderMapping = null;

            protected Renderer m_RendererSolid = null;

            public HolographMesh(Transform transRef, Transform transCopy) : base(transRef, transCopy) { }

            public Renderer renderer_solid
            {
                get
                {
                    return m_RendererSolid;
                }
                set
                {
                    m_RendererSolid = value;
                }
            }

            /// <summary>
            /// Fills the table only on the first call; later calls return at once, so the Awake of
            /// every component can call it.
            /// </summary>
            public static void InitializeShaderMapping()
            {
                if (s_dictShaderMapping == null)
                {
                    s_dictShaderMapping = new Dictionary<string, string>();
                    s_dictShaderMapping.Add("Drasavo/fx/distortion_no_nrm_cutoff", "Drasavo/fx/holograph");
                    s_dictShaderMapping.Add("Drasavo/fx/distortion_no_nrm_invert_cutoff", "Drasavo/fx/holograph");
                    s_dictShaderMapping.Add("Drasavo/standard/standard_height_cutoff", "Drasavo/fx/holograph");
                    s_dictShaderMapping.Add("Drasavo/standard/standard_alphatest_height_cutoff", "Drasavo/fx/holograph_alphatest");
                }
            }

            /// <summary>
            /// Returns the hologram shader name for the material's current shader, or null when the
            /// table is unset, empty or has no entry for that name.
            /// </summary>
            public static string MatchShaderName(Material mtl)
            {
                if (s_dictShaderMapping == null || s_dictShaderMapping.Count == 0)
                    return null;
                if (s_dictShaderMapping.ContainsKey(mtl.shader.name))
                {
                    return s_dictShaderMapping[mtl.shader.name];
                }
                return null;
            }

            /// <summary>
            /// Gives the copy's renderer its own instance of the hologram material for each
            /// submesh, so a float set on one instance leaves the asset and other nodes unchanged.
            /// Does nothing when InitializeMesh chose no mesh.
            /// </summary>
            public void InitializeMaterial(Material mtlHolo)
            {
                if (m_Mesh == null)
                    return;
                Material[] aMtlArray = new Material[m_Mesh.subMeshCount];
                for (int i = 0; i < m_Mesh.subMeshCount; ++i)
                {
                    aMtlArray[i] = Instantiate(mtlHolo) as Material;
                }
                m_MeshRenderer.sharedMaterials = aMtlArray;
            }

            /// <summary>
            /// Property IDs resolved once from the shader property names; the setters pass them to
            /// Material.SetFloat for both the holo and the solid lists.
            /// </summary>
            public static int s_iParamID_YClipMax = Shader.PropertyToID("fHeightClipMax");
            public static int s_iParamID_YClipMin = Shader.PropertyToID("fHeightClipMin");
            public static int s_iParamID_HoloIntensity = Shader.PropertyToID("fHoloIntensity");

            /// <summary>
            /// Appends to listResult, depth first, the matching materials of this node and its
            /// children. With bHoloMtl true it reads the copy's renderer and keeps materials whose
            /// shader name is a table value; with false it reads the solid renderer and keeps those
            /// whose shader name is a table key. The inner loop breaks on the first match, so each
            /// material is added once at most. Reading Renderer.materials makes Unity hand out
            /// per-renderer instances, so the setters affect only this object.
            /// </summary>
            public void GatherMaterialRecursively(ref List<Material> listResult, bool bHoloMtl = true)
            {
                if (bHoloMtl)
                {
                    if (m_MeshRenderer != null)
                    {
                        Dictionary<string, string>.ValueCollection aValSet = s_dictShaderMapping.Values;
                        for (int i = 0; i < m_MeshRenderer.materials.Length; ++i)
                        {
                            Material mtl = m_MeshRenderer.materials[i];
                            if (mtl != null)
                            {
                                foreach (string strMtlShader in aValSet)
                                {
                                    if (strMtlShader == mtl.shader.name)
                                    {
                                        listResult.Add(mtl);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    if (m_RendererSolid != null)
                    {
                        Dictionary<string, string>.KeyCollection aValSet = s_dictShaderMapping.Keys;
                        for (int i = 0; i < m_RendererSolid.materials.Length; ++i)
                        {
                            Material mtl = m_RendererSolid.materials[i];
                            if (mtl != null)
                            {
                                foreach (string strMtlShader in aValSet)
                                {
                                    if (strMtlShader == mtl.shader.name)
                                    {
                                        listResult.Add(mtl);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }

                if(m_aChildren != null)
                {
                    // The cast holds because BuildHoloGraphHierarchy creates every child as a
                    // HolographMesh.
                    foreach(TreeNode<PosedMesh> pChildNode in m_aChildren)
                    {
                        ((HolographMesh)pChildNode).GatherMaterialRecursively(ref listResult, bHoloMtl);
                    }
                }
            }
        }

        /// <summary>
        /// The "solid" child found in Start; when it is absent, no hologram is built.
        /// </summary>
        private GameObject m_gameobjSolid = null;

        /// <summary>
        /// Root of the node tree, whose copy is the "holo" object. It stays null until Start builds
        /// the graph, so UpdateMeshPose does nothing before then.
        /// </summary>
        private HolographMesh m_Root = null;

        /// <summary>
        /// Template material that is cloned once per submesh of every mesh node in the hologram.
        /// </summary>
        [SerializeField]
        private Material m_mtlHolo = null;
        
        /// <summary>
        /// Filled once at build time, and the Set methods reach only these materials. If the
        /// template's shader is not one of the table values, the holo list stays empty and the
        /// SetHolo calls have no effect.
        /// </summary>
        private List<Material> m_listMtlSolid = new List<Material>();
        private List<Material> m_listMtlHolo = new List<Material>();

        public AnimCtrl_Holograph()
        {
        }

        /// <summary>
        /// Null until Start has built the graph, and null for good when no "solid" child exists.
        /// </summary>
        public GameObject gameobj_holo
        {
            get
            {
                if (m_Root != null && m_Root.trans_copy != null)
                {
                    return m_Root.trans_copy.gameObject;
                }
                return null;
            }
        }
        public GameObject gameobj_solid
        {
            get
            {
                return m_gameobjSolid;
            }
        }

        public Material mtl_holo
        {
            get
            {
                return m_mtlHolo;
            }
            set
            {
                m_mtlHolo = value;
            }
        }

        void Awake()
        {
            HolographMesh.InitializeShaderMapping();
        }
        /// <summary>
        /// Runs after Awake, so the shader table is ready before materials are gathered. Only a
        /// direct child named "solid" is used.
        /// </summary>
        void Start()
        {
            Transform solid = this.transform.Find("solid");
            if(solid != null)
            {
                m_gameobjSolid = solid.gameObject;
                BuildHoloGraph(m_gameobjSolid);
            }
        }

        /// <summary>
        /// Creates an empty object under this component as the copy root, mirrors the solid tree
        /// into it, snaps the pose once, hides the copy and then gathers the holo and solid
        /// materials. The holo object starts inactive, so a caller must activate gameobj_holo to
        /// show it.
        /// </summary>
        void BuildHoloGraph(GameObject gameobjRootSolid)
        {
            GameObject gameobjHolo = new GameObject();
            gameobjHolo.transform.parent = this.transform;

            m_Root = new HolographMesh(gameobjRootSolid.transform, gameobjHolo.transform);
            BuildHoloGraphHierarchy(m_Root, "holo");

            // Copy All Bone's Transform from Solid's skinned mesh once. (Otherwise the game object : holo is empty)
            // Take the root game object as the entry point of Transform cloning (which includes Position,Rotation, Scale changes among each scene's refresh, then SetActive(true) will work well)
            m_Root.SnapMeshPose();

            gameobjHolo.SetActive(false);

            m_listMtlHolo.Clear();
            m_Root.GatherMaterialRecursively(ref m_listMtlHolo,true);

            m_listMtlSolid.Clear();
            m_Root.GatherMaterialRecursively(ref m_listMtlSolid,false);
        }

        /// <summary>
        /// Mirrors one node and recurses. The optional name is given only for the root; children
        /// take the name of their reference child. A SkinnedMeshRenderer wins over a MeshRenderer,
        /// and either way the copy gets a plain MeshRenderer and MeshFilter, since skinned shapes
        /// are shown as baked meshes. Transforms without a renderer, such as bones, are still
        /// copied as empty objects, so the hierarchy keeps its shape and local poses stay valid.
        /// </summary>
        private void BuildHoloGraphHierarchy(HolographMesh node,string strNameOverriden=null)
        {
            if (strNameOverriden != null && strNameOverriden != "")
                node.trans_copy.name = strNameOverriden;

            bool bHasMesh = false;

            SkinnedMeshRenderer pSkinnedMeshRenderer = node.trans_ref.GetComponent<SkinnedMeshRenderer>();
            if(pSkinnedMeshRenderer != null)
            {
                bHasMesh = true;
                node.skinned_mesh_ref = pSkinnedMeshRenderer;
                node.renderer_solid = pSkinnedMeshRenderer;
            }
            else
            {
                MeshRenderer pMeshRenderer = node.trans_ref.GetComponent<MeshRenderer>();
                if(pMeshRenderer != null)
                {
                    bHasMesh = true;
                    node.renderer_solid = pMeshRenderer;
                }
            }

            if(bHasMesh)
            {
                node.renderer = node.trans_copy.gameObject.AddComponent<MeshRenderer>();
                node.filter = node.trans_copy.gameObject.AddComponent<MeshFilter>();

                // InitializeMesh must run first, because InitializeMaterial sizes its material
                // array from the mesh's submesh count.
                node.InitializeMesh();
                node.InitializeMaterial(m_mtlHolo);
            }

            if (node.trans_ref.childCount > 0)
            {
                // Room for the children is allocated from the reference's child count before each
                // child node is created and linked through its parent property.
                node.AllocateChildren(node.trans_ref.childCount);

                for (int i = 0; i < node.trans_ref.childCount; ++i)
                {
                    Transform transChild = node.trans_ref.GetChild(i);

                    // Create a new game object as node's child and set to holo's parent.
                    GameObject gameobjChild = new GameObject(transChild.name);
                    gameobjChild.transform.parent = node.trans_copy;

                    // Create the corresponding child node for holo.
                    HolographMesh child = new HolographMesh(transChild, gameobjChild.transform);
                    child.parent = node;

                    BuildHoloGraphHierarchy(child);
                }
            }
        }

        /// <summary>
        /// Sets the same value on every gathered hologram material; the clip setters below work the
        /// same way on their own property and list. Calls made before Start, or with an empty list,
        /// change nothing.
        /// </summary>
        public void SetHoloIntensity(float fValue)
        {
            foreach(Material mtl in m_listMtlHolo)
            {
                mtl.SetFloat(HolographMesh.s_iParamID_HoloIntensity, (float)fValue);
            }
        }

        public void SetHoloYClipMin(float fValue)
        {
            foreach(Material mtl in m_listMtlHolo)
            {
                mtl.SetFloat(HolographMesh.s_iParamID_YClipMin, (float)fValue);
            }
        }

        public void SetHoloYClipMax(float fValue)
        {
            foreach(Material mtl in m_listMtlHolo)
            {
                mtl.SetFloat(HolographMesh.s_iParamID_YClipMax, (float)fValue);
            }
        }

        /// <summary>
        /// Writes the clip height to the solid materials gathered from the original renderers,
        /// which are per-renderer instances, so other objects using the same material assets keep
        /// their values.
        /// </summary>
        public void SetSolidYClipMin(float fValue)
        {
            foreach(Material mtl in m_listMtlSolid)
            {
                mtl.SetFloat(HolographMesh.s_iParamID_YClipMin, (float)fValue);
            }
        }

        public void SetSolidYClipMax(float fValue)
        {
            foreach(Material mtl in m_listMtlSolid)
            {
                mtl.SetFloat(HolographMesh.s_iParamID_YClipMax, (float)fValue);
            }
        }

        /// <summary>
        /// Rebakes and recopies the whole tree. Nothing in this component calls it every frame, so
        /// the caller must call it whenever the hologram should follow the solid's current pose.
        /// </summary>
        public void UpdateMeshPose()
        {
            if(m_Root != null)
            {
                m_Root.SnapMeshPose();
            }
        }
    }
}
