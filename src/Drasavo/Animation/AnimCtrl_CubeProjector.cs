/*
 * Drives a cube-shell loading and projection effect one frame at a time: it scales the cube in,
 * shows load progress on gauge materials and text, slides the first three shells from their rest
 * pose to an expanded pose, spins while a scan plane sweeps, and then slides to a banished pose.
 * Start captures the rest pose of every transform in the shell hierarchy and reads key poses from
 * two helper objects, which it then destroys. It also collects the gauge and scan-plane materials
 * by shader name. A caller calls Spawn, then calls the OnUpdate_ method for the current phase each
 * frame. Each timed phase shares one timer, sets it back to zero when the phase finishes and fires
 * its callback so the caller can move on.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using XLua;

namespace Drasavo.Animation
{
	// XLua에 append
	[LuaCallCSharp(GenFlag.No)]
	public class AnimCtrl_CubeProjector : MonoBehaviour
	{
		//============================================================
		// VfxLoad_CubeProjector의 애니메이션 컨트롤러
		// (XLua에서 컨트롤하기 부적합하기 때문에, myscript에서 별도로 관리)
		//============================================================
		
		//============================================================
		// Project const data
		//============================================================
		// Param id
		private static int s_iParamID_Intensity		= Shader.PropertyToID("fIntensity");
		/// <summary>
		/// These shader property IDs are looked up once and shared by all instances; fIntensity is
		/// written to both the progress-gauge materials and the scan-plane materials.
		/// </summary>
		private static int s_iParamID_Percentage	= Shader.PropertyToID("fPercentage");
		private static int s_iParamID_PulseOffset	= Shader.PropertyToID("fPulseOffset");
		private static int s_iParamID_PulseIntensity= Shader.PropertyToID("fPulseIntensity");

		//============================================================
		// Cube structures
		//============================================================
		private class TransPose		// 트랜스폼 포즈 (TR 행렬 보존)
		{
			/// <summary>
			/// Vector3 and Quaternion are structs, so a TransPose keeps its own copy of the values
			/// and does not follow later changes to the transform it was taken from.
			/// </summary>
			public Vector3 m_vLocalPos;
			public Vector3 m_vLocalScale;
			public Quaternion m_quatLocalRot;

			// 생성자
			public TransPose(Vector3 vLocalPos, Quaternion quatLocalRot, Vector3 vLocalScale)
			{
				m_vLocalPos = vLocalPos;
				m_quatLocalRot = quatLocalRot;
				m_vLocalScale = vLocalScale;
			}

			// 생성자
			public TransPose(Transform trans)
			{
				m_vLocalPos = trans.localPosition;
				m_quatLocalRot = trans.localRotation;
				m_vLocalScale = trans.localScale;
			}

			// 붙여넣기
			public static void PastePose(Transform trans, TransPose pose)
			{
				// Writes position, rotation and scale back in local space, so the result depends
				// on the parent the transform has at the time.
				trans.localPosition = pose.m_vLocalPos;
				trans.localRotation = pose.m_quatLocalRot;
				trans.localScale = pose.m_vLocalScale;
			}
		};
		
		/// <summary>
		/// Holds one shell's chain of nested transforms together with the pose each had when
		/// Initialize ran; these stored poses are the rest pose that Reset restores and that Expand
		/// starts from.
		/// </summary>
		private class CubeShell
		{
			/// <summary>
			/// The expected hierarchy is subN/translate/rotation/cube_shell, with the percentage
			/// Text and scan_plane under cube_shell.
			/// </summary>
			public Transform m_transSubRoot;	// subroot		// VfxNorm의 action flow. 리셋 대상
			public TransPose m_poseSubRoot;
			public Transform m_transSubPos;		// subpos		// 움직임을 주는 container. 리셋 대상
			public TransPose m_poseSubPos;
			public Transform m_transSubRot;		// subrot		// 회전을 주는 container. 리셋 대상
			public TransPose m_poseSubRot;
			public Transform m_transSubMdl;		// subroot/subpos/subrot/cube	// 실제 메쉬 모델. 리셋 대상
			public TransPose m_poseSubMdl;
			
			public Text m_txtPercentage;		// <Text>로딩 퍼센테이지 텍스트
			public Transform m_transScanPlane;	// scan_plane	// 스캔 이펙트 평면

			// 생성자
			public CubeShell() { }

			// 초기화
			public void Initialize(Transform transSubRoot)
			{
				// Each level is looked up only if its parent was found, so a missing child leaves
				// that level and every deeper field and pose null.
				m_transSubRoot = transSubRoot;
				if (m_transSubRoot != null)
				{
					m_poseSubRoot = new TransPose(m_transSubRoot);
					
					m_transSubPos = m_transSubRoot.Find("translate");
					if (m_transSubPos != null)
					{
						m_poseSubPos = new TransPose(m_transSubPos);
						
						m_transSubRot = m_transSubPos.Find("rotation");
						if (m_transSubRot != null)
						{
							m_poseSubRot = new TransPose(m_transSubRot);
							
							m_transSubMdl = m_transSubRot.Find("cube_shell");
							if (m_transSubMdl != null)
							{
								m_poseSubMdl = new TransPose(m_transSubMdl);
								
								// Passing true also finds a Text on an inactive child; the first
								// match in the subtree is used.
								m_txtPercentage = m_transSubMdl.GetComponentInChildren<Text>(true);
								m_transScanPlane = m_transSubMdl.Find("scan_plane");
							}
						}
					}
				}
			}

			// 리셋
			public void Reset()
			{
				// Puts all four levels back to the poses captured in Initialize, undoing anything
				// Expand or Banish has applied.
				TransPose.PastePose(m_transSubRoot, m_poseSubRoot);
				TransPose.PastePose(m_transSubPos, m_poseSubPos);
				TransPose.PastePose(m_transSubRot, m_poseSubRot);
				TransPose.PastePose(m_transSubMdl, m_poseSubMdl);

				UpdateText("0%");
				if (m_transScanPlane != null)
				{
					// -45 degrees is the middle of the Projecting sweep, where the sine term is
					// zero, so the plane starts the sweep from this rotation without a jump.
					m_transScanPlane.localRotation = Quaternion.Euler(0,-45,0);
					m_transScanPlane.gameObject.SetActive(false);
				}
			}

			// 텍스트 업데이트
			public void UpdateText(string strText)
			{
				if (m_txtPercentage != null)
				{
					m_txtPercentage.text = strText;
				}
			}
		}
		
		/// <summary>
		/// Groups the shells that sit directly under one root; the same type holds the live cube
		/// and the two key-pose copies, so shell i in each group can be matched by index.
		/// </summary>
		private class CubeShellGroup
		{
			public Transform m_transRoot;		// root				// 리셋 대상
			public TransPose m_poseRoot;
			
			public CubeShell[] m_aShells;

			// 생성자
			public CubeShellGroup() { }

			// 초기화
			public void Initialize(Transform transRoot)
			{
				m_transRoot = transRoot;
				if (m_transRoot != null)
				{
					m_poseRoot = new TransPose(m_transRoot);

					// The array length is the root's total child count, but slots are filled only
					// for children named sub0, sub1 and so on; for example, three children named
					// sub0, sub1 and extra give a length of 3 with slot 2 left null.
					int iCount = m_transRoot.childCount;
					m_aShells = new CubeShell[iCount];
					for (int i = 0; i < m_aShells.Length; i++)
					{
						// Find takes a child name here, so only direct children of the root match.
						Transform transChild = m_transRoot.Find("sub" + i);
						if (transChild != null)
						{
							m_aShells[i] = new CubeShell();
							m_aShells[i].Initialize(transChild);
						}
					}
				}
			}

			public int sub_count
			{
				// Gives 0 when Initialize got a null root, which makes the loop in Start do
				// nothing.
				get	{ return m_aShells != null ? m_aShells.Length : 0; }
			}

			// 서브 루트 트랜스폼 구하기
			public Transform GetSubRoot(int iIndex)
			{
				// Returns null when the index is at or past the array length or the slot has no
				// shell; the other GetSub and GetPose accessors below follow the same pattern.
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_transSubRoot;
					}
				}

				return null;
			}

			// 서브 루트 포즈 구하기
			public TransPose GetPose_SubRoot(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_poseSubRoot;
					}
				}

				return null;
			}

			// 서브 위치 트랜스폼 구하기
			public Transform GetSubPos(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_transSubPos;
					}
				}

				return null;
			}

			// 서브 위치 포즈 구하기
			public TransPose GetPose_SubPos(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_poseSubPos;
					}
				}

				return null;
			}

			// 서브 회전 트랜스폼 구하기
			public Transform GetSubRot(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_transSubRot;
					}
				}

				return null;
			}

			// 서브 회전 포즈 구하기
			public TransPose GetPose_SubRot(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_poseSubRot;
					}
				}

				return null;
			}

			// 서브 모델 트랜스폼 구하기
			public Transform GetSubMdl(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_transSubMdl;
					}
				}

				return null;
			}

			// 서브 모델 트랜스폼 포즈 구하기
			public TransPose GetPose_SubMdl(int iIndex)
			{
				if (iIndex < m_aShells.Length)
				{
					CubeShell shell = m_aShells[iIndex];
					if (shell != null)
					{
						return shell.m_poseSubMdl;
					}
				}

				return null;
			}

			// 리셋
			public void Reset()
			{
				// Restores the root pose first and then each shell's levels, text and scan plane.
				TransPose.PastePose(m_transRoot, m_poseRoot);
				for (int i = 0; i < m_aShells.Length; i++)
				{
					m_aShells[i].Reset();
				}
			}

			// 모든 Percentage 텍스트 갱신
			public void UpdateAllText(string strText)
			{
				for (int i = 0; i < m_aShells.Length; i++)
				{
					m_aShells[i].UpdateText(strText);
				}
			}

			// 모든 scan plane의 활성화 여부 제어
			public void SetAllScanPlaneActivity(bool bEnabled)
			{
				for (int i = 0; i < m_aShells.Length; i++)
				{
					// Shells without a scan_plane child are skipped.
					if (m_aShells[i].m_transScanPlane != null)
					{
						m_aShells[i].m_transScanPlane.gameObject.SetActive(bEnabled);
					}
				}
			}

			// 모든 scan plane의 로테이션 설정
			public void SetScanPlaneRotation(Quaternion quat)
			{
				for (int i = 0; i < m_aShells.Length; i++)
				{
					if (m_aShells[i].m_transScanPlane != null)
					{
						m_aShells[i].m_transScanPlane.localRotation = quat;
					}
				}
			}
		}

		/// <summary>
		/// Pairs a renderer with the material instance taken from it in Start, so later parameter
		/// writes go to that renderer's own copy.
		/// </summary>
		private class RendererEntry
		{
			public Renderer m_renderer;
			public Material m_mtl;
			
			public RendererEntry(Renderer renderer, Material mtl)
			{
				m_renderer = renderer;
				m_mtl = mtl;
			}
		}
		
		//============================================================
		// Props
		//============================================================
		[SerializeField]	// 생성 주기
		private float m_fPeriodSpawn = 0.5f;
		/// <summary>
		/// Seconds that Spawn takes to scale from zero to full size; the other period values below
		/// are also in seconds, since each phase divides the elapsed frame time by its period.
		/// </summary>
		public float period_spawn
		{
			get { return m_fPeriodSpawn; }
			set { m_fPeriodSpawn = value; }
		}

		[SerializeField]	// 펼침 주기
		private float m_fPeriodExpand = 2.0f;
		public float period_expand
		{
			get { return m_fPeriodExpand; }
			set { m_fPeriodExpand = value; }
		}

		/// <summary>
		/// Multiplies elapsed loading time to give the pulse offset; it has no property and is set
		/// only through serialization.
		/// </summary>
		[SerializeField]	// 펄스 긑도
		private float m_fPulseSpeed = 1;

		[SerializeField]	// 로드 완료 홀딩 주기
		private float m_fPeriodLoadComplete = 1;
		public float period_load_finish
		{
			get { return m_fPeriodLoadComplete; }
			set { m_fPeriodLoadComplete = value; }
		}

		/// <summary>
		/// Its hierarchy must mirror the cube's subN/translate/rotation/cube_shell layout, because
		/// key poses are looked up by the same shell index.
		/// </summary>
		[SerializeField]
		private GameObject m_gameobjPoseExpand;		// 펼침 상태 포즈 카피

		[SerializeField]
		private GameObject m_gameobjPoseBanished;	// 파괴 상태 포즈 카피


		/// <summary>
		/// Length of one Projecting cycle; the scan plane sweep runs m_fScanPlaneSpeed times within
		/// it.
		/// </summary>
		[SerializeField]	// 프로젝팅 대기 시간
		private float m_fPeriodProjecting = 6;
		public float period_projecting
		{
			get { return m_fPeriodProjecting; }
			set { m_fPeriodProjecting = value; }
		}

		/// <summary>
		/// Degrees per second around the local Y axis during Projecting and Banish; Expand starts
		/// at 25 times this value.
		/// </summary>
		[SerializeField]	// 프로젝인 중 회전속도
		private float m_fProjectSpinSpeed = 10;
		public float project_spin_speed
		{
			get { return m_fProjectSpinSpeed; }
			set { m_fProjectSpinSpeed = value; }
		}

		/// <summary>
		/// Scan-plane material intensity reached at the end of Expand, which ramps it up from 0.
		/// </summary>
		[SerializeField]	// scanplane 깊이
		private float m_fScanPlaneIntensity = 2.5f;
		public float scan_plane_intensity
		{
			get { return m_fScanPlaneIntensity; }
			set { m_fScanPlaneIntensity = value; }
		}

		[SerializeField]	// scanplane 스피드
		private float m_fScanPlaneSpeed = 1;
		public float scan_plane_speed
		{
			get { return m_fScanPlaneSpeed; }
			set { m_fScanPlaneSpeed = value; }
		}

		[SerializeField]	// 파괴 주기
		private float m_fPeriodBanish = 1;
		public float period_banish
		{
			get { return m_fPeriodBanish; }
			set { m_fPeriodBanish = value; }
		}
		
		//============================================================
		// Runtime vars
		//============================================================
		// 및 리셋 대상
		private CubeShellGroup m_Self;
		/// <summary>
		/// Only the captured poses of these groups are used; their transforms belong to the helper
		/// objects that Start destroys.
		/// </summary>
		private CubeShellGroup m_KeyExpand;		// 펼침 상태 포즈
		private CubeShellGroup m_KeyBanished;	// 파괴 상태 포즈
		
		// 메터리얼 엔트리
		private List<RendererEntry> m_listMtlEntry;
		/// <summary>
		/// Materials whose shader is mesh_glow_tex; only the scan-plane intensity writes to them.
		/// </summary>
		private List<RendererEntry> m_listMtlEntryScanPlane;

		// 타이머
		private float m_fTimer;
		/// <summary>
		/// One timer is shared by every phase; Loading only ever adds to it, while the timed phases
		/// clamp it and set it back to 0 when they finish.
		/// </summary>
		public float timer
		{
			get { return m_fTimer; }
			set { m_fTimer = value; }
		}
		
		// 상태
		public enum ANIM_STATE : int
		{
			/// <summary>
			/// Nothing in this class reads the state; the caller uses it to choose which OnUpdate_
			/// method to call.
			/// </summary>
			INACTIVE = 0,
			SPAWN,						// 출현. 0 -> 펼침 상태로 점증
			LOADING,					// 로딩 대기. Percentage 갱신 및 펄싱
			LOAD_COMPLETE,				// 로드 완료. 완료 대기
			EXPAND,						// 펼침. 펼침 -> 약간 모인 상태로 점증
			PROJECTING,					// 프로젝션 중. 홀딩 후 반복적으로 겹침
			BANISH,						// 파괴. 약간 모인 상태 -> 완전히 모인 상태로 점증
		};
		
		
		/// <summary>
		/// Reset sets this to INACTIVE; otherwise it changes only through the property.
		/// </summary>
		private ANIM_STATE m_eState;
		public ANIM_STATE state
		{
			get { return m_eState; }
			set { m_eState = value; }
		}

		//============================================================
		// Callbacks
		//============================================================
		private System.Action m_evtSpawnEnd;
		/// <summary>
		/// Each of these callbacks fires on the frame its phase's timer reaches the period; if the
		/// caller keeps calling the same OnUpdate_ method afterwards, the phase starts again from
		/// zero.
		/// </summary>
		public System.Action on_spawn_end
		{
			get { return m_evtSpawnEnd; }
			set { m_evtSpawnEnd = value; }
		}
		
		private System.Action m_evtLoadCompleted;
		public System.Action on_load_completed
		{
			get { return m_evtLoadCompleted; }
			set { m_evtLoadCompleted = value; }
		}
		
		private System.Action m_evtExpandEnd;
		public System.Action on_expand_end
		{
			get { return m_evtExpandEnd; }
			set { m_evtExpandEnd = value; }
		}
		
		private System.Action m_evtProjectEnd;
		public System.Action on_proj_end
		{
			get { return m_evtProjectEnd; }
			set { m_evtProjectEnd = value; }
		}
		
		private System.Action m_evtBanishEnd;
		public System.Action on_banish_end
		{
			get { return m_evtBanishEnd; }
			set { m_evtBanishEnd = value; }
		}

		//============================================================
		// Methods
		//============================================================
		
		// 리셋
		public void Reset()
		{
			// Returns the effect to its hidden starting state so it can be spawned again.
			m_eState = ANIM_STATE.INACTIVE;
			m_fTimer = 0;
			m_Self.Reset();
			// A zero scale hides the cube until OnUpdate_Spawn grows it, and the spin collected
			// during earlier runs is cleared.
			transform.localRotation = Quaternion.identity;
			transform.localScale = Vector3.zero;

			// Empty gauge, base intensity 1, and a pulse at offset 0 with intensity 0, so no pulse
			// shows.
			UpdateAllProgressGauge(0);
			UpdateAllIntensityGauge(1);
			UpdateAllPulseGauge(0, 0);
		}

		// 스폰
		public void Spawn()
		{
			// Spawn can run before Unity has called Start on an inactive object, so Start is run
			// here; Unity's later Start call then returns early.
			if (m_Self == null)
			{
				Start();
			}
			Reset();
			gameObject.SetActive(true);
		}
		
		//============================================================
		// Unity callbacks
		//============================================================
		//------------------------------------------------------------
		// 인잇
		//------------------------------------------------------------
		void Start()
		{
			// The null check lets Start run only once, whether Spawn or Unity calls it first.
			if (m_Self != null)
			{
				return;
			}

			// Cube를 찾아서 서브오브젝트 Transform 객체 레지스터링
			m_Self = new CubeShellGroup();
			// The component's own transform is the root, so its direct children sub0, sub1 and so
			// on become the shells.
			m_Self.Initialize(transform);		// 현재 transform에서 시작
			
			// 메터리얼 엔트리 구성
			for (int i = 0; i < m_Self.sub_count; i++)
			{
				Transform transShell = m_Self.GetSubMdl(i);
				if (transShell != null)
				{
					// Inactive renderers are included so that parts hidden at start, such as the
					// scan plane, still get entries.
					Renderer[] aRenderer = transShell.GetComponentsInChildren<Renderer>(true);
					if (aRenderer != null)
					{
						foreach (Renderer renderer in aRenderer)
						{
							// Reading Renderer.material gives this renderer its own material
							// instance, which is stored and reused by all later gauge writes.
							Material mtl = renderer.material;
							// Materials are sorted by shader name; a renderer whose material uses
							// any other shader is not driven.
							if (mtl.shader.name == "Drasavo/fx/progress_gauge")
							{
								if (m_listMtlEntry == null)
								{
									m_listMtlEntry = new List<RendererEntry>();
								}

								m_listMtlEntry.Add(new RendererEntry(renderer, mtl));
							}
							else if (mtl.shader.name == "Drasavo/fx/mesh_glow_tex")
							{
								if (m_listMtlEntryScanPlane == null)
								{
									m_listMtlEntryScanPlane = new List<RendererEntry>();
								}

								m_listMtlEntryScanPlane.Add(new RendererEntry(renderer, mtl));
							}
						}
					}
				}
			}

			// Pose 카피 오브젝트 레지스터링
			if (m_gameobjPoseExpand != null)
			{
				// Key poses are copied into TransPose values before the helper object is
				// destroyed, so they remain usable afterwards.
				m_KeyExpand = new CubeShellGroup();		// 펼침 상태 포즈
				m_KeyExpand.Initialize(m_gameobjPoseExpand.transform);
				// Unity's Destroy takes effect at the end of the frame; InterpPose writes only to
				// the live cube's transforms, never to these.
				Destroy(m_gameobjPoseExpand.gameObject);	// 포즈 표시용  오브젝트이므로 파괴
			}

			if (m_gameobjPoseBanished != null)
			{
				m_KeyBanished = new CubeShellGroup();		// 파괴 상태 포즈
				m_KeyBanished.Initialize(m_gameobjPoseBanished.transform);
				Destroy(m_gameobjPoseBanished.gameObject);	// 포즈 표시용  오브젝트이므로 파괴
			}

			// Sets the initial hidden state, restored poses and gauge values once the material
			// lists exist.
			Reset();
		}

		//------------------------------------------------------------
		// 업데이트
		//------------------------------------------------------------
		// 선형 보간 파라미터 계산
		private static float UpdateLinearParam(ref float fTimer, float fPeriod)
		{
			// The timer grows by the frame time while it is below the period and is clamped to the
			// period after that. On the frame it crosses, the ratio can go past 1: with a period
			// of 0.5, a timer of 0.45 and a frame time of 0.1, it returns 1.1. Lerp and Slerp
			// clamp their input, and callers test for a value of 1 or more.
			fTimer = (fTimer < fPeriod) ? fTimer + Time.deltaTime : fPeriod;
			return fTimer / fPeriod;
		}
		
		// 상태별 업데이트
		//------------------------------------------------------------
		// 생성
		//------------------------------------------------------------
		public void OnUpdate_Spawn()
		{
			// With the default 0.5-second period and a 0.1 frame time, the scale goes through 0.2,
			// 0.4, and so on up to 1.
			float fInterp = UpdateLinearParam(ref m_fTimer, m_fPeriodSpawn);
			transform.localScale = Vector3.Lerp(Vector3.zero, Vector3.one, fInterp);
			if (fInterp >= 1)		// end
			{
				// The timer is set back to 0 before the callback, so the next phase starts from
				// zero even if the callback changes the state.
				m_fTimer = 0;		// reset
				if (m_evtSpawnEnd != null)
				{
					m_evtSpawnEnd();
				}
			}
		}
		
		//------------------------------------------------------------
		// 로딩 중 퍼센트 & 펄싱 컨트롤. 부가 컨트롤
		//------------------------------------------------------------
		// 모든 percentage 갱신
		public void UpdateAllProgressGauge(float fPercentage)
		{
			if (m_listMtlEntry != null)
			{
				foreach (RendererEntry entry in m_listMtlEntry)
				{
					// The value is written to the stored instance and then assigned back, which
					// keeps the renderer using that same instance.
					entry.m_mtl.SetFloat(s_iParamID_Percentage, fPercentage);
					entry.m_renderer.material = entry.m_mtl;
				}
			}
		}
		
		// 모든 intensity 갱신
		public void UpdateAllIntensityGauge(float fIntensity)
		{
			if (m_listMtlEntry != null)
			{
				foreach (RendererEntry entry in m_listMtlEntry)
				{
					entry.m_mtl.SetFloat(s_iParamID_Intensity, fIntensity);
					entry.m_renderer.material = entry.m_mtl;
				}
			}
		}
		
		// 모든 펄스 intensity & offset 갱신
		public void UpdateAllPulseGauge(float fOffset, float fIntensity = 1)
		{
			// Reset passes an intensity of 0 to hide the pulse, while Loading relies on the
			// default of 1.
			if (m_listMtlEntry != null)
			{
				foreach (RendererEntry entry in m_listMtlEntry)
				{
					entry.m_mtl.SetFloat(s_iParamID_PulseOffset, fOffset);
					entry.m_mtl.SetFloat(s_iParamID_PulseIntensity, fIntensity);
					entry.m_renderer.material = entry.m_mtl;
				}
			}
		}
		
		// 모든 scan plane intensity 갱신
		private void UpdateAllScanPlaneIntensity(float fIntensity)
		{
			if (m_listMtlEntryScanPlane != null)
			{
				foreach (RendererEntry entry in m_listMtlEntryScanPlane)
				{
					entry.m_mtl.SetFloat(s_iParamID_Intensity, fIntensity);
					entry.m_renderer.material = entry.m_mtl;
				}
			}
		}

		//------------------------------------------------------------
		// 로딩
		//------------------------------------------------------------
		// 로딩 업데이트
		public void OnUpdate_Loading()
		{
			// This phase never ends on its own; the timer keeps growing, so the pulse offset rises
			// by m_fPulseSpeed units per second until the caller moves on.
			m_fTimer += Time.deltaTime;		// 펄스 업데이트
			UpdateAllPulseGauge(m_fTimer * m_fPulseSpeed);
		}

		// 로딩 프로그레스 업데이트
		public void UpdateLoadingProgress(float fProgressOverall)
		{
			UpdateAllProgressGauge(fProgressOverall);	// 게이지
			UpdatePercentageText(fProgressOverall);		// 퍼센트 텍스트
		}

		// 퍼센티지 업데이트
		public void UpdatePercentageText(float fPercentage)
		{
			// Maps a 0-to-1 fraction to a whole percent: 0.456 becomes 46%, -0.1 becomes 0%, and
			// 1.2 becomes 100%.
			int iPercentage = Mathf.Clamp(Mathf.RoundToInt(fPercentage * 100), 0, 100);
			m_Self.UpdateAllText(iPercentage.ToString() + '%');
		}

		// 텍스트 업데이트
		public void UpdateText(string strText)
		{
			m_Self.UpdateAllText(strText);
		}
		
		//------------------------------------------------------------
		// 로드 완료
		//------------------------------------------------------------
		public void OnUpdate_LoadComplete()
		{
			// The gauge intensity starts at 7 and falls linearly to 1 over the first half of the
			// period, then stays at 1: at a ratio of 0.25 it is 6 × 0.5 + 1 = 4.
			float fInterp = UpdateLinearParam(ref m_fTimer, m_fPeriodLoadComplete);
			
			// progress gauge 압축 + intensity up
			float fIntensityProgress = 6 * Mathf.Clamp(1 - fInterp * 2, 0, 1) + 1;
			UpdateAllIntensityGauge(fIntensityProgress);

			if (fInterp >= 1)
			{
				m_fTimer = 0;
				// Scan planes are switched on here, so they are already visible when Expand raises
				// their intensity from 0.
				m_Self.SetAllScanPlaneActivity(true);		// scan plane 활성화

				if (m_evtLoadCompleted != null)
				{
					m_evtLoadCompleted();
				}
			}
		}
		
		//------------------------------------------------------------
		// 확장
		//------------------------------------------------------------
		// 확장 업데이트
		public void OnUpdate_Expand()
		{
			float fInterp = UpdateLinearParam(ref m_fTimer, m_fPeriodExpand);
			// A sine ease-out: a ratio of 0.5 gives sin(π/4) ≈ 0.707. The same eased value drives
			// the slide, the spin speed and the scan-plane intensity. With the default speed of
			// 10, the spin falls from 250 to 10 degrees per second, and the scan-plane intensity
			// rises from 0 to m_fScanPlaneIntensity.
			float fInterp_Sin = Mathf.Sin(fInterp * Mathf.PI * 0.5f);
			
			// Slide
			InterpPose(m_Self, m_KeyExpand, 0, 0, fInterp_Sin);
			// The source group is m_Self, whose stored poses are the rest poses captured in Start,
			// so shells 0, 1 and 2 move from rest toward the expanded key; any further shells keep
			// their pose.
			InterpPose(m_Self, m_KeyExpand, 1, 1, fInterp_Sin);
			InterpPose(m_Self, m_KeyExpand, 2, 2, fInterp_Sin);

			// 회전 스피드 약간 갱신
			transform.localRotation *= Quaternion.Euler(0, Time.deltaTime * Mathf.Lerp(m_fProjectSpinSpeed * 25, m_fProjectSpinSpeed, fInterp_Sin), 0);

			// scan plane의 intensity 갱신
			UpdateAllScanPlaneIntensity(fInterp_Sin * m_fScanPlaneIntensity);
			
			// When Expand finishes, the shells sit at the expanded pose, which is where Banish
			// starts.
			if (fInterp >= 1)
			{
				m_fTimer = 0;
				if (m_evtExpandEnd != null)
				{
					m_evtExpandEnd();
				}
			}
		}
		
		//------------------------------------------------------------
		// 프로젝팅
		//------------------------------------------------------------
		// 프로젝팅 업데이트
		public void OnUpdate_Projecting()
		{
			// 회전 상태 갱신
			transform.localRotation *= Quaternion.Euler(0, Time.deltaTime * m_fProjectSpinSpeed, 0);

			// 주기 타이머
			float fInterp = UpdateLinearParam(ref m_fTimer, m_fPeriodProjecting);
			
			// Scanplane 로테이션
			float fScanPlaneInterp = Mathf.Sin(fInterp * Mathf.PI * 2 * m_fScanPlaneSpeed) * 0.5f + 0.5f;
			// The sine is mapped to 0..1 and then to 0..-90 degrees: at a ratio of 0.25 with speed
			// 1, sin(π/2) = 1 gives -90, and at a ratio of 0 the plane is at -45. A speed of 1
			// gives one full back-and-forth sweep per period.
			Quaternion quatOffset = Quaternion.Euler(0, -90 * fScanPlaneInterp, 0);
			m_Self.SetScanPlaneRotation(quatOffset);

			// The spin keeps adding up across cycles, because only the timer is set back to 0.
			if (fInterp >= 1)
			{
				m_fTimer = 0;
				if (m_evtProjectEnd != null)
				{
					m_evtProjectEnd();
				}
			}
		}
		
		//------------------------------------------------------------
		// 파괴
		//------------------------------------------------------------
		// 파괴 업데이트
		public void OnUpdate_Banish()
		{
			// 화전 상태 갱신
			transform.localRotation *= Quaternion.Euler(0, Time.deltaTime * m_fProjectSpinSpeed, 0);
			
			// A linear slide of shells 0, 1 and 2 from the expanded key pose to the banished key
			// pose, while the cube keeps spinning at the projecting speed.
			float fInterp = UpdateLinearParam(ref m_fTimer, m_fPeriodBanish);
			
			// Slide
			InterpPose(m_KeyExpand, m_KeyBanished, 0, 0, fInterp);
			InterpPose(m_KeyExpand, m_KeyBanished, 1, 1, fInterp);
			InterpPose(m_KeyExpand, m_KeyBanished, 2, 2, fInterp);

			if (fInterp >= 1)
			{
				m_fTimer = 0;
				if (m_evtBanishEnd != null)
				{
					m_evtBanishEnd();
				}
			}
		}
		
		// 서브 포즈 보간
		private void InterpPose(CubeShellGroup keySrc, CubeShellGroup keyDst, int iSrcIndex, int iDstIndex, float fInterp)
		{
			// 서브 루트
			Transform trans = m_Self.GetSubRoot(iSrcIndex);
			// The transforms always come from m_Self, while the start and end poses come from the
			// two groups passed in. Each of the four levels (root, translate, rotation, model) is
			// slid separately, so a shell's nested offsets are blended one level at a time.
			TransPose poseSrc = keySrc.GetPose_SubRoot(iSrcIndex);
			TransPose poseDst = keyDst.GetPose_SubRoot(iDstIndex);
			Slide(trans, poseSrc, poseDst, fInterp);
			
			// 서브 위치
			trans = m_Self.GetSubPos(iSrcIndex);
			poseSrc = keySrc.GetPose_SubPos(iSrcIndex);
			poseDst = keyDst.GetPose_SubPos(iDstIndex);
			Slide(trans, poseSrc, poseDst, fInterp);
			
			// 서브 회전
			trans = m_Self.GetSubRot(iSrcIndex);
			poseSrc = keySrc.GetPose_SubRot(iSrcIndex);
			poseDst = keyDst.GetPose_SubRot(iDstIndex);
			Slide(trans, poseSrc, poseDst, fInterp);
			
			// 모델 서브
			trans = m_Self.GetSubMdl(iSrcIndex);
			poseSrc = keySrc.GetPose_SubMdl(iSrcIndex);
			poseDst = keyDst.GetPose_SubMdl(iDstIndex);
			Slide(trans, poseSrc, poseDst, fInterp);
		}

		// 트랜스폼 포즈 보간
		private static void Slide(Transform trans, TransPose poseStart, TransPose poseEnd, float fInterp)
		{
			// Position and scale are interpolated linearly and rotation by spherical
			// interpolation; Unity clamps the factor to 0..1, so a ratio slightly above 1 lands
			// exactly on the end pose.
			Vector3 vLocalPos = Vector3.Lerp(poseStart.m_vLocalPos, poseEnd.m_vLocalPos, fInterp);
			trans.localPosition = vLocalPos;
			
			Quaternion quatLocalRot = Quaternion.Slerp(poseStart.m_quatLocalRot, poseEnd.m_quatLocalRot, fInterp);
			trans.localRotation = quatLocalRot;
			
			Vector3 vLocalScale = Vector3.Lerp(poseStart.m_vLocalScale, poseEnd.m_vLocalScale, fInterp);
			trans.localScale = vLocalScale;
		}
	}
}
