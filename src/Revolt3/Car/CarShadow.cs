/*
 * Sets up a projector shadow for the car at Start. It finds the Projector among the children and
 * the CarController among the parents, places the projector 0.8 units above this object and adds
 * the Default and CarBody layers to its ignore mask. It also gives the projector its own material
 * copy, and SetMeshVisible toggles the projector's object.
 */
using UnityEngine;

namespace Revolt3.Car
{
	public class CarShadow : MonoBehaviour
	{
		private Projector		Shadow;						// Projector
		private CarController	CarControl;					// 차량 조종자
		private Transform		Target;						// Projector 비율
		private float			initRatio;					// 가로 비율
		private float			initSize;					// 그림자 크기
		private Quaternion		initRot;					// 그림자 회전값
		[Range( 0.0f, 1.0f )]								// 그림자 사이즈
		[SerializeField]
		private float			Scale = 0.5f;
		
		private void Start()
		{
			Shadow = GetComponentInChildren<Projector>();
			CarControl = GetComponentInParent<CarController>();
			Target = CarControl.transform;
			initRatio = Shadow.aspectRatio;
			initSize = Shadow.orthographicSize;
			Shadow.transform.localPosition = new Vector3( 0.0f, 0.8f, 0.0f );
			initRot = Quaternion.Euler( 90f, 0f, 0f );
            // Using |= keeps any layers already ignored in the inspector.
            Shadow.ignoreLayers |= Constants.LayerMask.Default | Constants.LayerMask.CarBody;
            if(Shadow.material != null)
            {
                string shaderName = Shadow.material.shader.name;
                // A shader whose name is outside these groups is looked up again by name with
                // Shader.Find.
                if(!shaderName.Contains("Standard") && !shaderName.Contains("Mobile/") && !shaderName.Contains("Legacy Shaders/"))
                {
                    Shadow.material.shader = Shader.Find(shaderName);
                }

			    // Instantiate gives this shadow its own material, so later changes do not reach
			    // other projectors sharing the asset.
			    Shadow.material = Instantiate( Shadow.material ) as Material;
            }
            else
            {
                Debug.LogError("CarShadow : Shadow.material == null : Name = " + CarControl.name);
            }
            
		}

        public void SetMeshVisible(bool isVisible)
        {
            if (Shadow != null)
            {
                Shadow.gameObject.SetActive(isVisible);
            }
        }
	}
}
