/*
 * Loads, shows and paints a car's three model parts (frame, exterior "control" and interior
 * "operation") as children of this object, choosing in-game or out-of-game resource paths from the
 * current race mode. A joint-table change releases the old frame and loads a new one, then loads
 * the interior and exterior prefabs from paint tables looked up by ID. Each prefab load makes
 * every renderer of that part share one procedural material. It then starts a coroutine that waits
 * up to one second of real time for substance processing, writes ten colours and rebuilds the
 * textures. The decal setters reload a prefab only when its name changes and otherwise just
 * repaint; Release hands all three meshes back to ResourceManager.
 */
using MyData.Data;
using System;
using System.Collections;
using UISystem;
using UnityEngine;

namespace Revolt3.Car
{
    //===============================================
    /// <summary>
    ///  @class  CarModelFrame.
    ///  @date   2015/02/10.
    ///  @brief  차량의 프레임을 담당한다.
    /// </summary>
    //===============================================
    [Serializable]
    public class CarModelFrame : MonoBehaviour
    {
        /// <summary>
        /// Replaced on every joint-table change: the previous instance is handed to
        /// ResourceManager.ReleaseCarResource before a new one is fetched.
        /// </summary>
        [SerializeField]
        private GameObject frameMesh;       //프레임메시

        [SerializeField]
        private GameObject controlMesh;     //차량외관 메시

        [SerializeField]
        private GameObject operationMesh;   //차량내부 메시

        /// <summary>
        /// Reassigned to the frame's child named "Car_Coordinate" each time a frame loads; it keeps
        /// its old value when no frame is loaded, for example in game with the no-frame quality
        /// option set.
        /// </summary>
        public Transform CarObjCenter;      //차량의 주행 중심점
        

        /// <summary>
        /// The Animators are assigned only by out-of-game prefab loads; the in-game branches never
        /// set them.
        /// </summary>
        private Animator  controlAni_;
        private Animator  operationAni_;
        /// <summary>
        /// Filled from every child MeshRenderer of the loaded prefab; element 0's material becomes
        /// the one material shared by the whole array.
        /// </summary>
        private MeshRenderer[] controlRender_;				
        private MeshRenderer[] operationRender_;			
        /// <summary>
        /// Read back from renderer 0 after each load; the paint coroutines and
        /// IsSubstanceProcessing use it, and while it is null, painting does nothing.
        /// </summary>
        private ProceduralMaterial controlSubstance_;
        private ProceduralMaterial operationSubstance_;	
        /// <summary>
        /// The last applied tables; the decal setters compare against them to skip an identical
        /// table and to choose between a full prefab reload and a repaint only.
        /// </summary>
        private RV3_CarOperationPaintTable	OperationPaintTable_;   // <- operartion도색정보(xml)
        private RV3_CarControlPaintTable	ControlPaintTable_;     // <- Control도색정보(xml)
        /// <summary>
        /// Captured at the start of each joint-table change and then reused by later decal-driven
        /// prefab loads to pick the InGame or OutGame resource paths.
        /// </summary>
        private bool						IsInGame_;              // <- InGame여부
        private bool						IsActive_Animator;      // <- 장착모델 애니메이션 활성화 여부


        //-------------------------------------------
        // 조립요소 변경 함수
        //-------------------------------------------
        public IEnumerator ChangeJointTable_Async(CarInfo v_CarInfo)
        {
            // Any race mode other than None counts as in game.
            IsInGame_ = (GameManager.Instance.CurrentRaceMode != ePlayType.None);// 게임중일여부

            OperationPaintTable_ = DataManager.GetRV3_CarOperationPaintTable(v_CarInfo.OperationPrefabID);
            ControlPaintTable_ = DataManager.GetRV3_CarControlPaintTable(v_CarInfo.ControlPrefabID);

            //프레임 부분
            if (frameMesh != null)
            {
                // The frame is released before the load below yields, so no frame exists until the
                // load callback runs.
                ResourceManager.Instance.ReleaseCarResource(frameMesh);
                frameMesh = null;
            }

            // In game, the frame is skipped entirely when the no-frame quality option is set; out
            // of game, it always loads.
            if (IsInGame_)
            {
                //게임 내에서는 품질에 따라 차량 하부를 그리지 않을 수도 있으므로 불러오지 않는다
                if (QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME))
                {
                    frameMesh = null;
                }
                else
                {
                    //인게임의 경우 로드
                    yield return StartCoroutine(ResourceManager.Instance.coLoadResource(Constants.ResourcePath.FrameInGame, v_CarInfo.FramePrefabName, ( (_go) =>
                    {
                        // Runs when the asynchronous load finishes; on a null result, CarObjCenter
                        // keeps whatever it held before.
                        frameMesh = _go;
                        if (frameMesh != null)
                        {
                            var obj = frameMesh.transform;
                            // Parenting and resetting the local transform snap the frame onto this
                            // object's origin before the child lookup.
                            InitTransform(obj);
                            CarObjCenter = obj.FindChild("Car_Coordinate");
                        }
                    })));
                }
            }
            else
            {
                //인게임중일여부에 따라 게임내 차량씬이 변경된다음 로딩
                yield return StartCoroutine(ResourceManager.Instance.coLoadResource(Constants.ResourcePath.FrameOutGame, v_CarInfo.FramePrefabName, ((_go) =>
                {
                    // Same handling as the in-game callback; only the resource path differs.
                    frameMesh = _go;
                    if (frameMesh != null)
                    {
                        var obj = frameMesh.transform;
                        InitTransform(obj);
                        CarObjCenter = obj.FindChild("Car_Coordinate");
                    }
                })));
            }

            //조립 요소의 경우도 품질에 따라 차량 내부가 그려지지 않을 수도 있으므로 불러오지 않는다
            if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME))
            {
                // The interior is skipped only when both conditions hold: the no-frame quality
                // option is set and the car is in a race. Out of game, it loads either way.
                OnLoadOperationPrefab(OperationPaintTable_);
            }
            //인게임 중이 아닌 경우에는 내부차량을 항상 로드해서 사용한다(차량 튜닝화면)
            else if (!IsInGame_)
            {
                OnLoadOperationPrefab(OperationPaintTable_);
            }

            // The exterior loads in every case; these calls run only after the frame coroutine
            // above has finished.
            OnLoadControlPrefab(ControlPaintTable_);
        }

        /// <summary>
        /// Synchronous counterpart of ChangeJointTable_Async: it runs the same steps through Init,
        /// but the frame comes from GetCarResource immediately instead of through a load coroutine.
        /// </summary>
        public void ChangeJointTable(CarInfo v_CarInfo)
        {
            Init(v_CarInfo);
        }

        /// <summary>
        /// Each null part is skipped, so this can be called before, between or after loads; it
        /// behaves the same as SetSetActive.
        /// </summary>
        public void SetMeshVisible(bool isVisible)
        {
            if (frameMesh != null)
            {
                frameMesh.SetActive(isVisible);
            }
            if (controlMesh != null)
            {
                controlMesh.SetActive(isVisible);
            }
            if (operationMesh != null)
            {
                operationMesh.SetActive(isVisible);
            }
        }

        /// <summary>
        /// Only drops references; unlike Release, it does not return any mesh to ResourceManager.
        /// </summary>
        private void OnDestroy()
        {
            frameMesh = null;
            controlMesh		= null;
            operationMesh	= null;
            controlRender_		= null;			
            operationRender_	= null;		
            OperationPaintTable_	= null;	
            ControlPaintTable_		= null;		
            controlSubstance_		= null;			
            operationSubstance_		= null;	
            controlAni_	= null;
            operationAni_	= null;
        }

		///<summary>
		///	@brief 인스턴싱한 오브젝트를 GameObject의 하위로 위치시키고, 로컬 위치, 회전,
		///	크기값을 초기화 한다.
		///</summary>
		///<param name='Transform transform'>
        ///초기화할 Transform정보
		///</param>
		private  void	 InitTransform( Transform transform )
		{
			// Reparenting first keeps the world placement, so the three resets that follow are
			// what put the part at this object's origin, with no rotation and unit scale.
			transform.parent		= this.gameObject.transform;
			transform.localPosition = Values.vector3Zero_;
			transform.localRotation = Values.rotateZero_;
			transform.localScale	= Values.vector3One_;
		}

		//===============================================
		///<summary>
		///	@brief 정보를 초기화한다.
		///</summary>
		///<param name='CarInfo info'>
        ///차량정보
		///</param>
		//===============================================
		private void Init( CarInfo v_CarInfo )
		{
			// Same mode check as the coroutine path; the result also steers the two prefab loads
			// at the end of this method.
			IsInGame_ = ( GameManager.Instance.CurrentRaceMode != ePlayType.None );// 게임중일여부

			OperationPaintTable_ = DataManager.GetRV3_CarOperationPaintTable(v_CarInfo.OperationPrefabID);
			ControlPaintTable_   = DataManager.GetRV3_CarControlPaintTable(v_CarInfo.ControlPrefabID);

            //프레임 부분
			if (frameMesh != null)
			{
				// The old frame instance goes back to ResourceManager before a replacement is
				// fetched.
				ResourceManager.Instance.ReleaseCarResource(frameMesh);
				frameMesh = null;
			}
			// With the quality option set, frameMesh stays null, so the block below is skipped and
			// CarObjCenter is left unchanged.
			if (IsInGame_)
			{
				// 게임 중
                //게임 내에서는 품질에 따라 차량 하부를 그리지 않을 수도 있으므로 불러오지 않는다
                frameMesh =  QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME) ?
                             null :
                             ResourceManager.Instance.GetCarResource(Constants.ResourcePath.FrameInGame, v_CarInfo.FramePrefabName);
			}
			else
			{
				frameMesh = ResourceManager.Instance.GetCarResource(Constants.ResourcePath.FrameOutGame, v_CarInfo.FramePrefabName);
			}

			// A single placement step serves both branches because GetCarResource returns
			// synchronously here.
			if (frameMesh != null)
			{
				Transform obj = frameMesh.transform;
                InitTransform(obj);
				CarObjCenter = obj.FindChild("Car_Coordinate");
			}

			//조립 요소의 경우도 품질에 따라 차량 내부가 그려지지 않을 수도 있으므로 불러오지 않는다
			if (!QualityManager.Instance.IsGameOption(eQUALITY_OPTION.NOT_DRAW_CAR_INFRAME))
			{
				OnLoadOperationPrefab(OperationPaintTable_);
			}
			//인게임 중이 아닌 경우에는 내부차량을 항상 로드해서 사용한다(차량 튜닝화면)
			else if (!IsInGame_)
			{
				OnLoadOperationPrefab(OperationPaintTable_);
			}			

			OnLoadControlPrefab(ControlPaintTable_);
		}

        //===============================================================
        /// <summary>
        /// @brief 멤버변수를 제거한다.
        /// </summary>
        //===============================================================
        public void Release()
        {
            //프레임 메시 릴리즈
            if (frameMesh != null)
            {
                // Each part is returned to ResourceManager and then nulled, so a later load does
                // not try to release it again.
                ResourceManager.Instance.ReleaseCarResource(frameMesh);
                frameMesh = null;
            }

            //차량외관 메시 릴리즈
            if (controlMesh != null)
            {
                ResourceManager.Instance.ReleaseCarResource(controlMesh);
                controlMesh = null;
            }
            
            //운전석 메시 릴리즈
            if (operationMesh != null)
            {
                ResourceManager.Instance.ReleaseCarResource(operationMesh);
                operationMesh = null;
            }
                                                                        
			// Only meshes, renderers, tables and substances are cleared here; the Animator
			// references and IsInGame_ keep their values.
			controlRender_ = null;			
			operationRender_ = null;
            
            OperationPaintTable_ = null;
            ControlPaintTable_ = null;
            
            controlSubstance_ = null;
			operationSubstance_ = null;
        }

		///<summary>
		///	@brief 프레임 조립부 표시여부를 설정한다.
		///</summary>
		///<param name='bool _active'>
		///true:표시, false:미표시
		///</param>
		//===============================================
		public void SetFrame( bool _active )
		{
			//프레임메시를 액티브하면 애니메이션이 재설정되어 위치값이 초기화됨. 액티브 하지 않음.
			if ( controlMesh != null && UIManager.Instance.GetCurMainUIType() != eMainUI.MU_UPGRADE ) controlMesh.SetActive(_active);
			// The interior is toggled on every screen, unlike the exterior on the line above,
			// which is left alone on the upgrade screen.
			if ( operationMesh != null ) operationMesh.SetActive(_active);
		}

        //===============================================
        ///<summary>
        ///	@brief 차량내부, 외부 Animator 활성화 여부를 설정한다.
        ///</summary>
        ///<param name='bool _active'>
        ///true:활성화, false:비활성화
        ///</param>
        //===============================================
        public void SetActive_Animator(bool _active)
        {
            // The flag is stored even when the Animators are missing.
            IsActive_Animator = _active;

            // Both Animators must exist: if only one was loaded, neither is changed.
            if (operationAni_ != null && controlAni_ != null)
            {
                operationAni_.enabled = controlAni_.enabled = _active;
                // Root motion follows the same flag, so disabling the Animators also stops them
                // from moving their objects.
                operationAni_.applyRootMotion = controlAni_.applyRootMotion = _active;
            }
        }

        public void PlayAni_Operation(DelegateDefault _callback)
        {
            // This is a full-path hash, compared against fullPathHash in CorPlayAni, so the layer
            // and state names must match the controller exactly.
            int hash = Animator.StringToHash("Base Layer.Frame_OP");
            operationAni_.enabled = true;
            StartCoroutine(CorPlayAni(operationAni_, hash, _callback));   
        }
        public void PlayAni_Control(DelegateDefault _callback)
        {
            // Same flow as the interior animation, but it targets the exterior Animator and its
            // own state.
            int hash = Animator.StringToHash("Base Layer.Frame_Con");
            controlAni_.enabled = true;
            StartCoroutine(CorPlayAni(controlAni_, hash, _callback));
        }

        //===============================================
        ///<summary>
        ///	@brief 차량외관, 내부 애니메이션을 재생하고 끝나면 콜백을 호출한다.
        ///</summary>
        ///<param name='_animator'>재생할 애니메이터</param>
        ///<param name='_hash'>재생할 상태 해시</param>
        ///<param name='_callback'>재생 완료 콜백</param>
        //===============================================
        private IEnumerator CorPlayAni(Animator _animator, int _hash, DelegateDefault _callback)
        {
            // Setting the "Play" parameter and jumping straight to the state both happen before
            // the wait loops start.
            _animator.enabled = true;
            _animator.SetBool("Play", true);
            _animator.Play(_hash);

            // Phase one waits until the Animator reports the target state; without it, the next
            // loop would finish at once while the old state is still current.
            while(_animator.GetCurrentAnimatorStateInfo(0).fullPathHash != _hash)
            {
                yield return new WaitForFixedUpdate();
            }
            // Phase two waits for the state to be left, which is the completion signal. A state
            // that never exits keeps this coroutine waiting, and the callback never fires.
            while (_animator.GetCurrentAnimatorStateInfo(0).fullPathHash == _hash)
            {
                yield return new WaitForFixedUpdate();
            }

            if (_callback != null)
                _callback();

            // The Animator is disabled only after the callback, so it stops evaluating at the pose
            // reached at the end.
            _animator.enabled = false;
        }

        //===============================================
        ///<summary>
        ///	@brief 차량외관, 내부 애니메이션 배속 조절
        ///</summary>
        ///<param name='float fSpeedMult'>
        ///배속
        ///</param>
        //===============================================
        public void SetAniSpeed( float fSpeedMult )
        {
            // Each Animator is set on its own, so one missing Animator does not block the other.
            // For example, 2 plays both twice as fast and 0 pauses them.
            if ( operationAni_ != null )
            {
                operationAni_.speed = fSpeedMult;
            }

            if ( controlAni_ != null )
            {
                controlAni_.speed = fSpeedMult;
            }
        }
        
        //===============================================
        ///<summary>
        ///	@brief 프레임, 외관, 내부 메시의 활성화 여부를 설정한다.
        ///</summary>
        ///<param name='v_Visible'>
        ///활성화여부
        ///</param>
        //===============================================
        public void SetSetActive(bool v_Visible)
        {
            // Toggles all three parts, skipping any that are not loaded.
            if(frameMesh != null)
                frameMesh.SetActive(v_Visible);

            if(controlMesh != null)
                controlMesh.SetActive(v_Visible);

            if(operationMesh != null)
                operationMesh.SetActive(v_Visible);
        }
		
		//===============================================
		///<summary>
		///	@brief 운전석 텍스처를 재설정 한다.
		///</summary>
		///<param name='RV3_CarOperationPaintTable _Table'>
		///운전석정보
		///</param>
		//===============================================
		public void SetOperationDecal( RV3_CarOperationPaintTable _Table )
		{
            // A null table is ignored and leaves the current interior and its paint as they are.
            if (_Table == null)
                return;

			// The check is by reference: the same instance means there is nothing to do, while a
			// different instance with equal content still goes through.
			if ( this.OperationPaintTable_ == _Table )
				return;

			// No current table, or a different prefab name, forces a full reload, which also
			// paints. Otherwise only the colours are reapplied to the existing substance.
			if ( this.OperationPaintTable_ == null || this.OperationPaintTable_.OperationPrefab != _Table.OperationPrefab )
			{
				// 도료가 다를경우 우선 도료셋업한후 모델을 셋한다.				
				OnLoadOperationPrefab( _Table );
			}
			else
			{
				// 바로 도료를 변경한다.
				StartCoroutine( this.CorOnLoadOperationPainting( _Table ) );
			}

			// Stored after dispatch; the loader and the paint coroutine receive the table as a
			// parameter and do not read this field.
			this.OperationPaintTable_ = _Table;
		}

		// 운전석 
		private void OnLoadOperationPrefab( RV3_CarOperationPaintTable _Table )
		{
            if (_Table == null)
                return;

			// The previous interior instance goes back to ResourceManager, and its Animator
			// reference is dropped with it.
			if (operationMesh != null)
			{
				ResourceManager.Instance.ReleaseCarResource(operationMesh);
				operationMesh = null;
				operationAni_ = null;
                Debug.LogError("!!! OnLoadOperationPrefab");
			}

			if (IsInGame_)
			{
				// OperationPrefab프리팹은 GlobalResource파일에서 불러온다.
				string strPrefab = _Table.OperationPrefab.Substring( 0, _Table.OperationPrefab.Length - 1 ) + "1";
				// In game, the prefab name's last character is replaced with "1" (e.g. "Seat_3"
				// becomes "Seat_1"), and the prefab is fetched from the in-game path.
				operationMesh = ResourceManager.Instance.GetCarResource( Constants.ResourcePath.OperationInGame, strPrefab );
				if ( operationMesh != null )
				{
                    InitTransform(operationMesh.transform);
					//운전석메시취득
					operationRender_ = operationMesh.GetComponentsInChildren<MeshRenderer>();
				}
				else
				{
					Debug.LogError( "CarModelFrame : Awake : InGame operationMesh == null  : Mesh Name(" + strPrefab + ")");
				}

				// Reading .material gives renderer 0 its own instance. Assigning that instance to
				// every renderer lets one SetProceduralColor pass repaint the whole interior.
				if ( operationRender_ != null && operationRender_.Length > 0 )
				{
                    //운전석 서브스탠스 취득
					operationSubstance_ = operationRender_[ 0 ].material as ProceduralMaterial;

                    //차량전체 운전석 서브스탠스 렌더러에 설정
					for ( int i = 0; i < operationRender_.Length; i++ )
					{
						operationRender_[ i ].material = operationSubstance_;
					}
				}

				// 색상 적용.
				StartCoroutine( CorOnLoadOperationPainting( _Table ) );
			}
			else
			{
				// OperationPrefab프리팹은 Dynamic 파일에서 불러온다.
				operationMesh = ResourceManager.Instance.GetCarResource(Constants.ResourcePath.OperationOutGame, _Table.OperationPrefab);
                // Out of game, the original prefab name is used, and the prefab's Animator is also
                // picked up for the frame animations.
                if (operationMesh != null)
                {
                    InitTransform(operationMesh.transform);
                    //운전석메시취득
                    operationRender_ = operationMesh.GetComponentsInChildren<MeshRenderer>();
                    //운전석 애니메이터 컴포넌트 취득
                    operationAni_ = operationMesh.GetComponent<Animator>();
                }
                else
                {
                    Debug.LogError("!!! OperationOutGame : operationMesh == null : " + _Table.OperationPrefab);
                }

				// Same material sharing as the in-game branch.
				if ( operationRender_ != null && operationRender_.Length > 0 )
				{
                    //운전석 서브스탠스 취득
					operationSubstance_ = operationRender_[ 0 ].material as ProceduralMaterial;

                    //차량전체 운전석 서브스탠스 렌더러에 설정
					for ( int i = 0; i < operationRender_.Length; i++ )
					{
						operationRender_[ i ].material = operationSubstance_;
					}
				}
				
				// 색상 적용.
				StartCoroutine( CorOnLoadOperationPainting( _Table ) );
			}
		}

		private IEnumerator CorOnLoadOperationPainting( RV3_CarOperationPaintTable _Table )
		{
            // Without a substance there is nothing to paint, so the table is dropped.
            if (operationSubstance_ == null)
                yield break;
            
            bool isProcessing = true;
            // Real time is used so that a Time.timeScale of 0 cannot stretch the one-second limit.
            float fTime = Time.realtimeSinceStartup;
            while(isProcessing)
            {
                isProcessing = operationSubstance_.isProcessing;
                // The yield sits between reading isProcessing and the timeout check, so at least
                // one frame passes even when processing is already done.
                yield return new WaitForEndOfFrame();

                // For example, if the substance is still processing after 1.0 s of real time, the
                // wait ends anyway and painting proceeds on top of it.
                if(Time.realtimeSinceStartup - fTime >= 1f)
                {
                    isProcessing = false;
                }
            }

            OnLoadOperationPainting(_Table);
		}

        /// <summary>
        /// The ten table colours map in order to Body_Color_01 through Body_Color_10 via
        /// ToColorARGB, and RebuildTextures regenerates the textures from the new inputs.
        /// </summary>
        private void OnLoadOperationPainting(RV3_CarOperationPaintTable _Table)
        {
            if (operationSubstance_ != null)
            {
                operationSubstance_.SetProceduralColor("Body_Color_01", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor1));
                operationSubstance_.SetProceduralColor("Body_Color_02", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor2));
                operationSubstance_.SetProceduralColor("Body_Color_03", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor3));
                operationSubstance_.SetProceduralColor("Body_Color_04", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor4));
                operationSubstance_.SetProceduralColor("Body_Color_05", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor5));
                operationSubstance_.SetProceduralColor("Body_Color_06", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor6));
                operationSubstance_.SetProceduralColor("Body_Color_07", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor7));
                operationSubstance_.SetProceduralColor("Body_Color_08", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor8));
                operationSubstance_.SetProceduralColor("Body_Color_09", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor9));
                operationSubstance_.SetProceduralColor("Body_Color_10", Revolt3.Library.Convert.ToColorARGB(_Table.OperationColor10));
                operationSubstance_.RebuildTextures();
            }
            else
            {
            }
        }

		///<summary>
		///	@brief 차량외관 텍스처를 재설정 한다.
		///</summary>
		///<param name='RV3_CarControlPaintTable _Table'>
		///차량외관정보
		///</param>
		public void SetControlDecal( RV3_CarControlPaintTable _Table )
		{
            // A null table is ignored and leaves the current exterior and its paint as they are.
            if (_Table == null)
                return;

			// The check is by reference, as in SetOperationDecal.
			if (this.ControlPaintTable_ == _Table)
				return;
			
			// A prefab name change, or no current table, reloads the exterior; otherwise only its
			// colours are repainted.
			if ( this.ControlPaintTable_ == null || this.ControlPaintTable_.ControlPrefab != _Table.ControlPrefab ) 
			{
				// 도료가 다를경우 우선 도료셋업한후 모델을 셋한다.
				OnLoadControlPrefab( _Table );
			}
			else
			{
				// 바로 도료를 변경한다.
				StartCoroutine( this.CorOnLoadControlPainting( _Table ) );
			}
			
			// Stored after dispatch, for the next comparison.
			this.ControlPaintTable_ =  _Table;
		}

		//===============================================
		///<summary>
		///	@brief 차량외관 텍스처를 로드한다.
		///</summary>
		///<param name='RV3_CarControlPaintTable _Table'>
		///차량외관정보
		///</param>
		//===============================================
		private void OnLoadControlPrefab( RV3_CarControlPaintTable _Table )
		{
            // A null table leaves the existing exterior in place.
            if (_Table == null)
                return;

			// The old exterior and its Animator reference are released before the replacement is
			// fetched.
			if ( controlMesh != null )
			{
				ResourceManager.Instance.ReleaseCarResource(controlMesh);
				controlMesh = null;
				controlAni_ = null;
			}

			if ( IsInGame_ )
			{
				// 차량외관 프리팹은 GlobalResource파일에서 불러온다.
				string strPrefab = _Table.ControlPrefab.Substring( 0, _Table.ControlPrefab.Length - 1 ) + "1";
				// The in-game name gets the same last-character replacement with "1" as the
				// interior.
				controlMesh = ResourceManager.Instance.GetCarResource( Constants.ResourcePath.ControlInGame, strPrefab);
				if ( controlMesh != null )
				{
                    InitTransform(controlMesh.transform);

					//차량 외관메시 취득
					controlRender_ = controlMesh.GetComponentsInChildren<MeshRenderer>();
				}
				else
				{
					Debug.LogError( "CarModelFrame : Awake : InGame controlMesh == null  : Mesh Name(" + strPrefab + ")");
				}

				if ( controlRender_ != null && controlRender_.Length > 0 )
				{
                    //차량외관 서브스탠스 취득
					controlSubstance_ = controlRender_[ 0 ].material as ProceduralMaterial;

                    //차량전체 차량외관 서브스탠스 렌더러에 설정
					for ( int i = 0; i < controlRender_.Length; i++ )
					{
						controlRender_[ i ].material =  controlSubstance_;
					}
				}
				else
				{
					Debug.LogError(	"CarModelFrame : Awake : Control == null  : car Name(" + strPrefab + ")");
				}
			}
			else
			{
				// 외관프리프은 Dynamic파일에서 불러온다.
				controlMesh = ResourceManager.Instance.GetCarResource(Constants.ResourcePath.ControlOutGame, _Table.ControlPrefab);
				// Out of game, the original name is used, and the exterior Animator is picked up
				// as well.
				if ( controlMesh != null )
				{
                    InitTransform(controlMesh.transform);

					//차량 외관메시 취득
					controlRender_ = controlMesh.GetComponentsInChildren<MeshRenderer>();
					// 차량 외관 애니메이터 컴포넌트 취득.
					controlAni_ = controlMesh.GetComponent<Animator>();
				}

				// The shared material is taken from renderer 0 first and read back into
				// controlSubstance_ after the loop, so both end up as the same instance.
				if ( controlRender_ != null && controlRender_.Length > 0 )
				{
					//차량 외관 서브스탠스 취득
					ProceduralMaterial mat = controlRender_[ 0 ].material as ProceduralMaterial;
					for ( int i = 0; i < controlRender_.Length; i++ )
					{
                        //차량전체 차량외관 서브스탠스 렌더러에 설정
						controlRender_[ i ].material =  mat;
					}
                    controlSubstance_ = controlRender_[0].material as ProceduralMaterial;
				}
			}

			// 색상 적용.
			StartCoroutine( this.CorOnLoadControlPainting( _Table ) );
		}

		//===============================================
		///<summary>
		///	@brief 차량외관 컬러값 변경
		///</summary>
		///<param name='RV3_CarControlPaintTable _Table'>
		///차량외관정보
		///</param>
		//===============================================
		private IEnumerator CorOnLoadControlPainting( RV3_CarControlPaintTable _Table )
		{
			// Same bounded wait as the interior coroutine: it waits while processing, for at most
			// about one second of real time, with at least one frame.
			if(controlSubstance_ == null)
                yield break;

            float fTime = Time.realtimeSinceStartup;
            bool isProcessing = true;
            while(isProcessing)
            {
                isProcessing = controlSubstance_.isProcessing;
                yield return new WaitForEndOfFrame();

                if(Time.realtimeSinceStartup - fTime >= 1f)
                {
                    isProcessing = false;
                }
            }

            OnLoadControlPainting(_Table);
		}

        /// <summary>
        /// Writes the exterior table's ten colours into the same ten inputs as the interior, then
        /// rebuilds.
        /// </summary>
        private void OnLoadControlPainting(RV3_CarControlPaintTable _Table)
        {
            if (controlSubstance_ != null)
            {
                controlSubstance_.SetProceduralColor("Body_Color_01", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor1));
                controlSubstance_.SetProceduralColor("Body_Color_02", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor2));
                controlSubstance_.SetProceduralColor("Body_Color_03", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor3));
                controlSubstance_.SetProceduralColor("Body_Color_04", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor4));
                controlSubstance_.SetProceduralColor("Body_Color_05", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor5));
                controlSubstance_.SetProceduralColor("Body_Color_06", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor6));
                controlSubstance_.SetProceduralColor("Body_Color_07", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor7));
                controlSubstance_.SetProceduralColor("Body_Color_08", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor8));
                controlSubstance_.SetProceduralColor("Body_Color_09", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor9));
                controlSubstance_.SetProceduralColor("Body_Color_10", Revolt3.Library.Convert.ToColorARGB(_Table.ControlColor10));
                controlSubstance_.RebuildTextures();
            }
        }

        ///<summary>
        ///	@brief 미사일 피격을 위한 차량충돌박스 텀을 재설정 함.
        ///  차량의 중량이 가벼울 경우 기본으로만 충돌을 체크하면 뒤에 뒤따라오는
        ///  차량에 미사일이 맞지 않는 현상을 보완
        ///  차량 충돌박스 크기를 기준으로 후방 타겟 박스의 X축을 3.5만큼 늘린다.
        ///</summary>
        //===============================================
        public void SetRearMissColliderScale()
        {
            // Also finds colliders on inactive children, because GetComponentsInChildren is called
            // with its default arguments.
            BoxCollider[] boxColliders = gameObject.GetComponentsInChildren<BoxCollider>();
			
			// If no collider is on the CarColliderBox layer, this (1,1,1) default is used as the
			// base size.
			Vector3 v_vect = Vector3.one;
            for(int i = 0; i < boxColliders.Length; i++)
			{
				if(boxColliders[i].gameObject.layer == Constants.Layer.CarColliderBox )
				{
					Vector3 v_AddVect = boxColliders[i].size;
					Vector3 v_scale = boxColliders[i].transform.localScale;
					// The first matching box's size is multiplied by its local scale; e.g. size
					// (2,1,4) at scale (1,1,0.5) gives (2,1,2).
					v_vect = new Vector3(v_AddVect.x * v_scale.x, v_AddVect.y * v_scale.y, v_AddVect.z * v_scale.z);
					break;
				}
			}
            
            // The second pass resizes only the two tagged collider kinds and leaves all others
            // untouched.
            for(int i = 0; i < boxColliders.Length; i++)
            {
                if(boxColliders[i].CompareTag(Constants.Tag.NitroMe ) )
                {
					// Scale is reset to one so that the new size alone sets the extent; otherwise
					// the old scale would multiply it again.
					boxColliders[i].transform.localScale = Vector3.one;
					boxColliders[i].size = v_vect;
                }
                else if(boxColliders[i].CompareTag(Constants.Tag.NitroRearMissTarget ))
                {
					boxColliders[i].transform.localScale = Vector3.one;
					// Only X grows by 3.5: a base of (2,1,2) gives (5.5,1,2).
					boxColliders[i].size = new Vector3(v_vect.x+ 3.5f, v_vect.y, v_vect.z);
                }
                else
                {
                }
            }
        }

		//===============================================
		///<summary>
		///	@brief 서브스턴스 텍스처를 생성 중인지 여부를 반환한다.
		///</summary>
        //===============================================
        public bool IsSubstanceProcessing()
        {
            // Returns true while either substance is still generating textures; a missing
            // substance counts as not processing.
            bool retValue = false;

            if (controlSubstance_ != null && controlSubstance_.isProcessing)
                retValue = true;
            if (operationSubstance_ != null && operationSubstance_.isProcessing)
                retValue = true;

            return retValue;
        }
    }
}
