/*
 * Fills a car info panel from a CarTableData: body type, class icon, localized name, one stat item
 * per entry in items_, and the current and maximum total scores. On Start, Init reads the user's
 * selected car data and passes it to Set, but stops if the main car UI or its car is missing or
 * bDontAutoInit is set. Other code can call Set directly with any table data.
 */
namespace UISystem.Lobby {

	using UnityEngine;

	using Revolt3;
	using Revolt3.Car;
	using Revolt3.UI;

	public class uCarInfo : MonoBehaviour {

		[SerializeField] UILabel labName_ = null;
		[SerializeField] UILabel labScoreNow_ = null;
		[SerializeField] UILabel labScoreTotal_ = null;

		[SerializeField] UISprite iconClass_ = null;
		[SerializeField] uSetBodyType bodyType_ = null;
		[SerializeField] uCarStateItem[] items_ = null;

		[SerializeField] bool bDontAutoInit = false;


		void Start() => Init();
		public void Init() {
			if (UIMainCar.Ins == null) {
				return;
			}

			if (UIMainCar.Ins.MyCar == null) {
				return;
			}

			if (bDontAutoInit) {
				return;
			}
			CarTableData _tableData = GameManager.Instance.UserData.SelectedCarTableData;
			Set(_tableData);
		}

		public void Set(CarTableData _tableData) {
			bodyType_.Init(_tableData.BodyTable.BodyType);
			iconClass_.spriteName = Constants.GetCarClassIcon(_tableData, false);
			string str = GameManager.GetString(_tableData.BodyTable.CarBodyName);
			labName_.text = str;
			labName_.MakePixelPerfect();

			UIState curState = _tableData.MajorStatWithReinforce;
			UIState maxState = _tableData.GetMaxStat();
			// Every item gets the same pair of stats, the current one with reinforcement and the
			// maximum.
			for (int i = 0; i < items_.Length; ++i) {
				items_[i].Set(curState, maxState);
			}

			// Scores are floored before display, so 1234.9 shows as 1234.
			labScoreNow_.text = Mathf.FloorToInt(curState.TotalScore).ToString();
			labScoreTotal_.text = Mathf.FloorToInt(maxState.TotalScore).ToString();
		}
	}
}
