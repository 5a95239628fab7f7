using UnityEngine;

namespace Revolt3.Library
{
	public static class GameObjectExtension
	{
		public static bool IsTrackOrWallLayer(this GameObject _obj)
		{
			return _obj.layer == Constants.Layer.Track || _obj.layer == Constants.Layer.Wall;
		}
	}
}
