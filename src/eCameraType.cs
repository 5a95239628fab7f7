// Camera prefab (Camera/<name>); the race cameras cycle far, close, fps and their index is saved.
public enum eCameraType
{
	CT_NONE,
	CT_MAIN_LOBBY,
	CT_RACE_FAR,
	CT_RACE_CLOSE,
	CT_RACE_FPS,
	CT_RACE_SPLINE,
}
