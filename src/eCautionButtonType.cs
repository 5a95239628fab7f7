// Button pair of a yes/no message box.
public enum eCautionButtonType
{
	YES_NO,
	CONFIRM_CANCLE,
}
