using System.Collections.Generic;

namespace MyData.Data
{
    /// <summary>
    /// A list of table rows, made from the arrays DataManager returns.
    /// </summary>
    public class DataList<T> : List<T>
    {
        public DataList( IEnumerable<T> _rows ) : base( _rows )
        {
        }

        public static implicit operator DataList<T>( T[] _rows )
        {
            return new DataList<T>( _rows );
        }
    }
}
