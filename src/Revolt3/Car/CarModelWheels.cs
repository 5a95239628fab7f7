/*
 * Keeps a car's wheel renderers and swaps their tire material among four procedurally generated
 * variants according to speed. Awake caches each wheel's Transform. SetTireMaterial either gives
 * every wheel one loaded material (UI models) or runs InitSubstance. InitSubstance builds four
 * variants with rising intensities, rebuilds them 0.1 s apart and then sets InitSubstanceLoaded.
 * Only after that does SetSubstanceRebuildTexture pick a variant by speed. OnDestroy clears the
 * substances' caches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Car
{
	/// <summary> 차량 타이어 모델 </summary>
	[Serializable]
	public class CarModelWheels : MonoBehaviour
	{
		public List<MeshRenderer>	WheelMesh = new List<MeshRenderer>();	// 타이어메시
		/// <summary>
		/// In race mode, slot n holds the variant for speed step n; in UI mode, slot i holds wheel
		/// i's own material instance.
		/// </summary>
		private ProceduralMaterial[]	WheelSubstance_ = new ProceduralMaterial[ 4 ];	// 타이어 서브스턴스
        /// <summary>
        /// Starts at -1 so that the first speed update after loading always assigns a variant.
        /// </summary>
        private int TextureStep = -1;
        private bool InitSubstanceLoaded = false;

		public Transform[] WheelObj { get; private set; }	// 타이어 오브젝트

		private void OnDestroy()
		{
			for ( int i = 0; i < 4; i++ )
			{
				if ( WheelSubstance_[ i ] != null ) 
				{
					WheelSubstance_[ i ].ClearCache();
					WheelSubstance_[ i ] = null;
				}
			}
		}

		private void Awake()
		{
			// Runs once, so wheels added to WheelMesh after Awake are not reflected in WheelObj.
			WheelObj = new Transform[ WheelMesh.Count ];
			for ( int i = 0; i < this.WheelObj.Length; i++ )
			{
				this.WheelObj[ i ] = this.WheelMesh[ i ].transform;
			}
		}

		public void SetMeshVisible(bool isVisible)
		{
			for ( int i = 0; i < WheelMesh.Count; i++ )
			{
				if ( WheelMesh[ i ] != null )
				{
					WheelMesh[ i ].gameObject.SetActive(isVisible);
				}
			}
		}

		//===============================================
		///<summary>
		///	@brief 타이어 텍스처를 재설정 한다.
		///</summary>
		///<param name='_name'>
		///타이어 재질 이름
		///</param>
		///<param name='_ModelType'>
		///모델 종류
		///</param>
		//===============================================
		public void SetTireMaterial( string _name,eModelType _ModelType )
		{
            // In UI mode every wheel shares the loaded material, and each wheel's own instance is
            // read back into its slot.
            if(_ModelType.Equals(eModelType.UI))
            {
                //기어장착장착 타이어 리소스 로딩
                var tireMat = ResourceManager.Instance.LoadTireMaterial(_name);

                for (int i = 0; i < WheelMesh.Count; i++)
                {
                    WheelMesh[i].material = tireMat;
                    WheelSubstance_[i] = WheelMesh[i].material as ProceduralMaterial;
                }
            }
            else
            {
                // Other model types build the speed variants over several frames instead.
                StartCoroutine(InitSubstance(_name));
            }
		}

        /// <summary>
        /// 출발시 텍스처 H/W가속 문제
        /// </summary>
        /// <param name="_name">타이어 재질 이름</param>
        /// <returns></returns>
        private IEnumerator InitSubstance(string _name)
        {
            // Cleared first so that speed updates are ignored while the variants are rebuilt.
            InitSubstanceLoaded = false;
            //기어장착장착 타이어 리소스 로딩
            var tireMat = ResourceManager.Instance.LoadTireMaterial(_name);

            // This loop indexes WheelMesh 0 to 3 and needs at least four wheel renderers; the
            // final loop below covers every wheel.
            for (int i = 0; i < 4; i++)
            {
                this.WheelMesh[i].material = tireMat;
                this.WheelSubstance_[i] = this.WheelMesh[i].material as ProceduralMaterial;
            }

            // Slot 0, the lowest step, uses 0/0/0 for the Wheel, Tire_D and Tire_N intensities;
            // slots 1 to 3 use 1/5/5, 2/15/15 and 3/48/48.
            WheelSubstance_[0].SetProceduralFloat("Wheel_Intensity", 0f);
            WheelSubstance_[0].SetProceduralFloat("Tire_D_Intensity", 0f);
            WheelSubstance_[0].SetProceduralFloat("Tire_N_Intensity", 0f);
            this.SubstanceRebuildTexture(0);
            // The rebuilds are spaced 0.1 s apart, so the whole setup takes about 0.4 s.
            yield return new WaitForSeconds(0.1f);

            WheelSubstance_[1].SetProceduralFloat("Wheel_Intensity", 1f);
            WheelSubstance_[1].SetProceduralFloat("Tire_D_Intensity", 5f);
            WheelSubstance_[1].SetProceduralFloat("Tire_N_Intensity", 5f);
            this.SubstanceRebuildTexture(1);
            yield return new WaitForSeconds(0.1f);

            WheelSubstance_[2].SetProceduralFloat("Wheel_Intensity", 2f);
            WheelSubstance_[2].SetProceduralFloat("Tire_D_Intensity", 15f);
            WheelSubstance_[2].SetProceduralFloat("Tire_N_Intensity", 15f);
            this.SubstanceRebuildTexture(2);
            yield return new WaitForSeconds(0.1f);

            WheelSubstance_[3].SetProceduralFloat("Wheel_Intensity", 3f);
            WheelSubstance_[3].SetProceduralFloat("Tire_D_Intensity", 48f);
            WheelSubstance_[3].SetProceduralFloat("Tire_N_Intensity", 48f);
            this.SubstanceRebuildTexture(3);
            yield return new WaitForSeconds(0.1f);

            // Every wheel starts on the step-0 variant.
            for (int i = 0; i < WheelMesh.Count; i++)
            {
                this.WheelMesh[i].material = WheelSubstance_[0];
            }

            InitSubstanceLoaded = true;
        }

        public void SetSubstanceRebuildTexture(float _Speed)
        {
            if (!InitSubstanceLoaded)
                return;

            // Speed is bucketed in steps of 30 and clamped to 0–3: 75 gives 2, 130 gives 4 and is
            // clamped to 3, and a negative speed gives 0.
            int nStep = (int)(_Speed / 30f);
            if (nStep < 0) nStep = 0;
            if (nStep > 3) nStep = 3;
            // The material is reassigned only when the step changes.
            if (TextureStep == nStep) 
                return;

            TextureStep = nStep;
            

            for (int i = 0; i < WheelMesh.Count; i++)
            {
                this.WheelMesh[i].material = WheelSubstance_[TextureStep];
            }
        }

        private void SubstanceRebuildTexture(int _Slot)
        {
            if (WheelSubstance_[_Slot] == null || WheelSubstance_[_Slot].mainTexture == null)
                return;

            // Sampler settings are saved before RebuildTextures and written back afterwards, so
            // the rebuilt main texture keeps its earlier wrap, filter and anisotropy.
            int      anisoLevel    = WheelSubstance_[_Slot].mainTexture.anisoLevel;
            TextureWrapMode wrapMode      = WheelSubstance_[_Slot].mainTexture.wrapMode;
            FilterMode      filterMode    = WheelSubstance_[_Slot].mainTexture.filterMode;
            WheelSubstance_[_Slot].RebuildTextures(   );
            WheelSubstance_[_Slot].mainTexture.wrapMode     = wrapMode;
            WheelSubstance_[_Slot].mainTexture.filterMode   = filterMode;
            WheelSubstance_[_Slot].mainTexture.anisoLevel   = anisoLevel;
        }

        //===============================================
        ///<summary>
        ///	@brief 서브스턴스 텍스처를 생성 중인지 여부를 반환한다.
        ///</summary>
        //===============================================
        public bool IsSubstanceProcessing()
        {
            bool retValue = false;
            // Returns true if any filled slot is still generating; empty slots are skipped.
            for (int i = 0; i < WheelSubstance_.Length; i++ )
            {
                if (WheelSubstance_[i] != null && WheelSubstance_[i].isProcessing)
                    retValue = true;
            }

            return retValue;
        }
	}
}
