using System.Collections.Generic;
using UnityEngine;

namespace Revolt3.Library
{
	// Pool of inactive clones of a prefab kept under a parent; grows by _growCount clones when empty if _canGrow.
	public class MemoryPoolForGameObject
	{
		private GameObject m_Original;
		private GameObject m_Parent;
		private int m_GrowCount;
		private bool m_CanGrow;
		private List<GameObject> m_All = new List<GameObject>();
		private Stack<GameObject> m_Free = new Stack<GameObject>();

		public MemoryPoolForGameObject(GameObject _original, int _count, GameObject _parent, int _growCount, bool _canGrow)
		{
			m_Original = _original;
			m_Parent = _parent;
			m_GrowCount = _growCount;
			m_CanGrow = _canGrow;
			Grow(_count);
		}

		private void Grow(int _count)
		{
			if (m_Original == null)
				return;
			for (int i = 0; i < _count; ++i)
			{
				GameObject obj = Object.Instantiate(m_Original);
				if (m_Parent != null)
					obj.transform.SetParent(m_Parent.transform, false);
				obj.SetActive(false);
				m_All.Add(obj);
				m_Free.Push(obj);
			}
		}

		public GameObject Get()
		{
			if (m_Free.Count == 0 && m_CanGrow)
				Grow(m_GrowCount);
			if (m_Free.Count == 0)
				return null;
			GameObject obj = m_Free.Pop();
			obj.SetActive(true);
			return obj;
		}

		public void Release(GameObject _obj)
		{
			if (_obj == null || m_Free.Contains(_obj))
				return;
			_obj.SetActive(false);
			if (m_Parent != null)
				_obj.transform.SetParent(m_Parent.transform, false);
			m_Free.Push(_obj);
		}

		public void ReleaseAll()
		{
			foreach (GameObject obj in m_All)
				Release(obj);
		}
	}
}
