/*
 * Cargo-screen car info item that toggles an extra info object and, whenever its car texture is
 * shown, draws owned cars with the normal shader and cars the user lacks with the gray one.
 */
using UnityEngine;
using Revolt3;

namespace UISystem.Cargo
{
    public class uItemCarInfo_Cargo : uItemCarInfo_Mode
    {
        [SerializeField] private GameObject objCarInfo_ = null;
        [SerializeField] protected Shader carShaderNormal_ = null;
        [SerializeField] protected Shader carShaderGray_ = null;

        protected override void SetActive_CarTex(bool _active)
        {
            base.SetActive_CarTex(_active);
            // The shader is chosen only when showing, after the base class has set visibility, so
            // hiding keeps the last shader.
            if (_active)
            {
                carTex_.shader = GameManager.Instance.UserData.CheckHaveCar(carTable_.CarJointID) ? carShaderNormal_ : carShaderGray_;
            }
        }

        public void SetActiveCarInfo(bool _active)
        {
            objCarInfo_.SetActive(_active);
        }

        public override void Release()
        {
            base.Release();
            objCarInfo_ = null;
        }
    }
}
