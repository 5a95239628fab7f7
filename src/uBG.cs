/*
 * Sizes the attached UIWidget, and any BoxCollider, to the UI dimensions plus 5 when the object
 * wakes; clicking it closes the current sub UI popup.
 */
using UnityEngine;
using UISystem;

public class uBG : MonoBehaviour
{

	private UIWidget widget_;
	private float width;
	private float height;

	void OnDestroy()
	{

	}

	// Use this for initialization
	void Awake()
	{
		widget_ = GetComponent<UIWidget>();

		// Without a widget, sizing is skipped entirely, so any collider keeps its own size.
		if (widget_ == null)
			return;
		
		SetSize();
	}

	void Start()
	{

	}

	
	void SetSize()
	{
		width = Screen.width;
		height = Screen.height;

		widget_.width = Values.GetUIWidth() + 5;
		widget_.height = Values.GetUIHeight() + 5;

		BoxCollider boxColl = GetComponent<BoxCollider>();

		if (boxColl != null)
			boxColl.size = Values.Vector3Set(widget_.width, widget_.height, 0);
	}

	//SubUI배경 눌러서 팝업 닫기
	public void OnClick_Close()
	{
        SubUIBase cSubUIBase = UIManager.Instance.GetCurSubUI();

        cSubUIBase.OnBtnClose();
    }

}
