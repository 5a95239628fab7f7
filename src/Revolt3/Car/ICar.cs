using UnityEngine;

namespace Revolt3.Car
{
    /// <summary>
    /// A car as the AI sees the others: where it is, how fast it goes.
    /// </summary>
    public interface ICar
    {
        float Speed { get; }
        Vector3 Position { get; }
        Vector3 Velocity { get; }
        Transform CachedTransform { get; }
        GameObject CachedGameObject { get; }
    }
}
