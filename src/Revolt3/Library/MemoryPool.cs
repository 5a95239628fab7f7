using System.Collections.Generic;

namespace Revolt3.Library
{
	// Pool of reusable objects: Get hands out a free one (or a new one), Release gives it back.
	public class MemoryPool<T> where T : class, new()
	{
		private List<T> m_All = new List<T>();
		private Stack<T> m_Free = new Stack<T>();

		public MemoryPool(int _count)
		{
			for (int i = 0; i < _count; ++i)
			{
				T item = new T();
				m_All.Add(item);
				m_Free.Push(item);
			}
		}

		public T Get()
		{
			if (m_Free.Count > 0)
				return m_Free.Pop();
			T item = new T();
			m_All.Add(item);
			return item;
		}

		public void Release(T _item)
		{
			if (_item != null && !m_Free.Contains(_item))
				m_Free.Push(_item);
		}

		public T[] ToArray()
		{
			return m_All.ToArray();
		}

		public void Dispose()
		{
			m_All.Clear();
			m_Free.Clear();
		}
	}
}
