/*
 * Fills a car piece info panel from a CarTableData: class, body type, name, a 175-pixel square
 * icon, grade background colour, a piece counter and the stat comparison rows.
 */
using UnityEngine;
using MyData.Data;
using Revolt3;

namespace UISystem.Cargo
{
    public class uPieceInfo : MonoBehaviour
    {
        [SerializeField] private UILabel labCarName_ = null;
		[SerializeField] private UISprite carGradeBg_;
		[SerializeField] private MyUITexture iconCar_ = null;
		[SerializeField] private uCarBodyType carBodyType_ = null;
        [SerializeField] private uSetClass setClass_ = null;
		[SerializeField] private uWidgetWithLabel wwlPiecesCount_ = null;

		[SerializeField] private uCarStateItem_Compare[] carState_;

        private readonly int maxCarSize_ = 175;

        public void Set(Revolt3.Car.CarTableData _table, bool _upgrade = false)
        {
            setClass_.Set(_table);
			carBodyType_.Init(_table.BodyTable.BodyType);

			int pieceCount = GameManager.Instance.UserData.GetInvenCount(_table.BodyTable.CarKitID);
			int targetPieceCount;
			// The counter shows owned kit pieces over a target. An unowned car needs CarKitValue
			// pieces, so 3 owned of 10 gives "3/10". An owned car below upgrade level 2 needs
			// CarUpgradeValue pieces, and level 2 or above shows the Max string.
			if(GameManager.Instance.UserData.CheckHaveCar(_table.CarJointID))
			{
				int upgrade = GameManager.Instance.UserData.GetUpgradeLevel(_table, false);
				if(upgrade < 2)
				{
					targetPieceCount = _table.UpgradeTable.CarUpgradeValue;
					wwlPiecesCount_.text_ = Values.MakeString(pieceCount.ToString(), "/", targetPieceCount.ToString());
				}
				else
				{
					wwlPiecesCount_.text_ = Revolt3.Constants.STR.Max;
				}
			}
			else
			{
				targetPieceCount = _table.BodyTable.CarKitValue;
				wwlPiecesCount_.text_ = Values.MakeString(pieceCount.ToString(), "/", targetPieceCount.ToString());
			}

			// 이름
			labCarName_.text = GameManager.GetString(_table.BodyTable.CarBodyName);

			// 차량 보유 이미지
			BundleMgr.Ins.LoadCarIcon(iconCar_, _table.BodyTable.CarBodyIcon);

			iconCar_.height = iconCar_.width = maxCarSize_;

			carGradeBg_.color = Values.CarGradeBgColor[_table.BodyTable.CarGrade];
			Revolt3.Car.UIState carState = _table.MajorStatWithReinforce;
			Revolt3.Car.UIState carState_Max = _table.GetMaxStat();

			// The upgrade preview runs only when a next level exists. The current operation,
			// control and tire levels and steps are kept and only the upgrade level changes to
			// NextLv, so each row compares current, next and max stats.
			if(_upgrade && _table.UpgradeTable.NextLv > 0)
			{
				Revolt3.Car.UIState afterState = _table.GetStat(
					_table.OperationLV, _table.operationStep,
					_table.ControlLV, _table.controlStep,
					_table.TireLV, _table.tireStep,
					_table.UpgradeTable.NextLv);

				for(int i = 0; i < carState_.Length; i++)
				{
					carState_[i].Set(carState, afterState, carState_Max, true);
				}
			}
			else
			{
				for(int i = 0; i < carState_.Length; i++)
				{
					carState_[i].Set(carState, carState_Max);
				}
			}
		}
    }

}
