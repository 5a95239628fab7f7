namespace Revolt3.Library
{
	// A set of flags addressed by bit index.
	public class BitFlag
	{
		private int m_Bits = 0;

		public BitFlag(int _index)
		{
			Set(_index);
		}

		public bool IsSet(int _index)
		{
			return (m_Bits & (1 << _index)) != 0;
		}

		public void Set(int _index)
		{
			m_Bits |= 1 << _index;
		}

		public void Reset(int _index)
		{
			m_Bits &= ~(1 << _index);
		}

		public void SetFlag(int _index, bool _on)
		{
			if (_on)
				Set(_index);
			else
				Reset(_index);
		}
	}
}
