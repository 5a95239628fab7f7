/*
 * Shows a wait message that cannot be dismissed while update data is checked. OnOpen sets a check
 * text chosen by the system language. It then starts a loop that switches between a delay text and
 * a retry text after fixed waits taken from Constants. The loop runs until the popup closes or is
 * disabled, and both of those stop all coroutines on this component.
 */
using System.Collections;
using Revolt3;
using UnityEngine;

namespace UISystem {
	public class uMsgBox_Wait : SubUIBase {
		// UI element
		[SerializeField]
		private UILabel labMsg_;


		///////////////////////////////////////////////////////////////

		// 서브UI 타입 리턴
		public override eSubUI GetUIType() {
			return eSubUI.SU_MSGBOX_WAIT;
		}

		// ESC키에 대한 액션
		public override void OnKeyEscape() { }

		// 오픈
		public override IEnumerator OnOpen(UIValueBase _value) {
			string strText = GetCheckText();
			SetTextField(strText);

			// Uses this component's own StartCoroutine, so StopAllCoroutines in OnClose and
			// OnDisable ends the loop.
			StartCoroutine(UpdateCheckState());

			return base.OnOpen(_value);
		}

		// 닫기
		public override IEnumerator OnClose() {
			StopAllCoroutines();
			return base.OnClose();
		}

		// 상태 갱신
		IEnumerator UpdateCheckState()
		{
			while (true)
			{
				// Example: with MaxDelayUpdateCheckTime D and MaxRetryUpdateCheckTime R, the delay
				// text appears at D, the retry text at D+R, the delay text again at 2D+R, and so
				// on.
				yield return new WaitForSeconds(Constants.MaxDelayUpdateCheckTime);
				string strText = GetDelayText();
				SetTextField(strText);

				yield return new WaitForSeconds(Constants.MaxRetryUpdateCheckTime);
				strText = GetRetryText();
				SetTextField(strText);
			}
		}

		// 업데이트 확인 중 텍스트 가져오기
		string GetCheckText()
		{
			switch (Application.systemLanguage)
			{
				case SystemLanguage.ChineseSimplified:
					return "正在检查更新文件";

				case SystemLanguage.ChineseTraditional:
					return "正在檢查有無更新檔";

				case SystemLanguage.Korean:
					return "업데이트 파일 유무를 검사 중입니다.";

				case SystemLanguage.Japanese:
					return "アップデートファイルの有無を検査しています";

				case SystemLanguage.French:
					return "Vérification des données disponibles de mises à jour";

				case SystemLanguage.Dutch:
					return "Überprüfe verfügbare Update-Daten";

				case SystemLanguage.Russian:
					return "Проверить доступные обновления данных";

				case SystemLanguage.Spanish:
					return "Chequeando la data de actualización disponible";

				case SystemLanguage.Portuguese:
					return "Verificando diponibilidade de Atualizações de Dados";

				case SystemLanguage.Italian:
					return "Controllo Disponibile aggiornamento di Data";

				case SystemLanguage.Turkish:
					return "Güncelleme dosyası kontrol ediliyor";

				// Languages that have no case get the English text.
				default:
					return "Checking Available Update Data";
			}
		}

		// 업데이트 딜레이 텍스트 가져오기
		string GetDelayText()
		{
			switch (Application.systemLanguage)
			{
				case SystemLanguage.Korean:
					return "네트워크가 불안하여 서버응답이 지연되고 있습니다.";

				default:
					return "Not connected to the current server.";
			}
		}

		// 업데이트 재시도 텍스트 가져오기
		string GetRetryText()
		{
			switch (Application.systemLanguage)
			{
				case SystemLanguage.Korean:
					return "서버 연결을 다시 시도하는 중입니다.";

				default:
					return "Trying again to connect to the server.";
			}
		}

		void SetTextField(string strText)
		{
			// Does nothing when the label is not assigned.
			if (labMsg_ != null)
			{
				labMsg_.text = strText;
			}
		}

		void OnDisable()
		{
			StopAllCoroutines();
		}
	}
}
