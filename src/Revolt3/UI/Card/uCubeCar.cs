/*
 * Passes Set through to the base Car class, always replacing the count with zero.
 */
using UnityEngine;

namespace Revolt3.UI.Card
{
    public class uCubeCar : Car
    {
        public bool Set(int _Count, bool _Select)
        {
            _Count = 0;
            return base.Set(_Count, _Select);
        }
    }

}
