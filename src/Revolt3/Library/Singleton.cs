using UnityEngine;

namespace Revolt3.Library
{
	// Lazy scene singleton: the first Instance finds the component in the scene or makes a kept object holding it.
	public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		private static T m_Instance = null;

		public static T Instance
		{
			get
			{
				if (m_Instance == null)
				{
					m_Instance = (T)FindObjectOfType(typeof(T));
					if (m_Instance == null)
					{
						GameObject obj = new GameObject(typeof(T).Name);
						DontDestroyOnLoad(obj);
						m_Instance = obj.AddComponent<T>();
					}
				}
				return m_Instance;
			}
		}
	}
}
