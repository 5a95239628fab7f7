/*
 * Shows one car entry in a group list: an index of -1 hides the entry, and any other index looks
 * up the car table to set its icon, its localized name and a marker showing whether a piece was
 * obtained.
 */
using Revolt3.Car;
using UnityEngine;


namespace Revolt3.UI.Limit
{
    public class GroupCarItem : MonoBehaviour
    {
        [SerializeField] private MyUITexture Tex_Icon;
        [SerializeField] private UILabel Label_CarName;
        [SerializeField] private GameObject objGetPiece;

        public void Set(int _jointIndex, bool _getPiece)
        {
            if (_jointIndex == -1)
                gameObject.SetActive(false);

            else
            {
                gameObject.SetActive(true);

                objGetPiece.SetActive(_getPiece);

                // The index is resolved through the user data's car table, and its body table
                // supplies both the icon key and the string key for the name.
                CarTableData carData = GameManager.Instance.UserData.GetCarTable(_jointIndex);
				BundleMgr.Ins.LoadCarIcon(Tex_Icon, carData.BodyTable.CarBodyIcon, null, false);
                Label_CarName.text = GameManager.GetString(carData.BodyTable.CarBodyName);
            }
        }
    }
}
