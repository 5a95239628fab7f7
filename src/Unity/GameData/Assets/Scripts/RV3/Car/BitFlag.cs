namespace Revolt3.Car
{
    /// <summary>
    /// A set of flags by index (a car's states).
    /// </summary>
    public class BitFlag
    {
        private int bits_;

        public BitFlag( int _initialIndex )
        {
            Set( _initialIndex );
        }

        public bool IsSet( int _index )
        {
            return ( bits_ & ( 1 << _index ) ) != 0;
        }

        public void Set( int _index )
        {
            bits_ |= 1 << _index;
        }

        public void Reset( int _index )
        {
            bits_ &= ~( 1 << _index );
        }

        public void SetFlag( int _index, bool _on )
        {
            if( _on )
            {
                Set( _index );
            }
            else
            {
                Reset( _index );
            }
        }
    }
}
