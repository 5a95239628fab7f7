/// <summary>
/// Tells the lobby loader whether to tear down tutorial race state first.
/// </summary>
public class UILoadLobbyValue : UISystem.UIValueBase
{
	public bool isTutorial_ = false;
}
