/*
 * Holds one pool per item class and maps each Base.TYPE value to its pool, so callers can get and
 * return items by type alone. All pools are created in the constructor with the same capacity,
 * Revolt3.Constants.EffectCount. Get and Release must agree on the type: an item should go back
 * through Release with the same Type it was obtained for. ReleaseAll disposes every pool and is
 * called from OnDestroy.
 */
using UnityEngine;

namespace Revolt3.Race.Item
{
    public class ItemFactory
    {
        /// <summary>
        /// The twelve pools below each hold one concrete item class; the switches in Get and
        /// Release route to them by Type.
        /// </summary>
        private Revolt3.Library.MemoryPool<BoosterItem> boosterPool;
        private Revolt3.Library.MemoryPool<Firework> fireworkPool;
        private Revolt3.Library.MemoryPool<ElectroPulse> electroPulsePool;
        private Revolt3.Library.MemoryPool<ShockWave> shockWavePool;
        private Revolt3.Library.MemoryPool<Star> starPool;
        private Revolt3.Library.MemoryPool<PowerRocket> powerRocketPool;
        private Revolt3.Library.MemoryPool<Shield> shieldPool;
        private Revolt3.Library.MemoryPool<SuperBooster> superBoosterPool;
        private Revolt3.Library.MemoryPool<NitroFuel> nitroFuelPool;
        private Revolt3.Library.MemoryPool<WaterBomb> waterBombPool;
        private Revolt3.Library.MemoryPool<Butter> butterPool;

        private Revolt3.Library.MemoryPool<IceBullet> iceBulletPool;

        public ItemFactory() {

            boosterPool = new Revolt3.Library.MemoryPool<BoosterItem>(Revolt3.Constants.EffectCount);
            fireworkPool = new Revolt3.Library.MemoryPool<Firework>(Revolt3.Constants.EffectCount);
            waterBombPool = new Revolt3.Library.MemoryPool<WaterBomb>(Revolt3.Constants.EffectCount);

            electroPulsePool = new Revolt3.Library.MemoryPool<ElectroPulse>(Revolt3.Constants.EffectCount);
            shockWavePool = new Revolt3.Library.MemoryPool<ShockWave>(Revolt3.Constants.EffectCount);
            starPool = new Revolt3.Library.MemoryPool<Star>(Revolt3.Constants.EffectCount);
            powerRocketPool = new Revolt3.Library.MemoryPool<PowerRocket>(Revolt3.Constants.EffectCount);
            shieldPool = new Revolt3.Library.MemoryPool<Shield>(Revolt3.Constants.EffectCount);
            superBoosterPool = new Revolt3.Library.MemoryPool<SuperBooster>(Revolt3.Constants.EffectCount);
            nitroFuelPool = new Revolt3.Library.MemoryPool<NitroFuel>(Revolt3.Constants.EffectCount);
            butterPool = new Revolt3.Library.MemoryPool<Butter>(Revolt3.Constants.EffectCount);

            iceBulletPool = new Revolt3.Library.MemoryPool<IceBullet>( Revolt3.Constants.EffectCount );
        }

        /// <summary>
        /// Returns an item taken from the pool that matches the requested type.
        /// </summary>
        public Revolt3.Race.Item.Base Get(Revolt3.Race.Item.Base.TYPE type)
        {
            switch (type)
            {
                case Revolt3.Race.Item.Base.TYPE.Booster: return boosterPool.Get();
                case Revolt3.Race.Item.Base.TYPE.FireWork: return fireworkPool.Get();
                case Revolt3.Race.Item.Base.TYPE.WaterBomb: return waterBombPool.Get();

                case Revolt3.Race.Item.Base.TYPE.ElectroPulse: return electroPulsePool.Get();
                case Revolt3.Race.Item.Base.TYPE.ShockWave: return shockWavePool.Get();
                case Revolt3.Race.Item.Base.TYPE.Star: return starPool.Get();
                case Revolt3.Race.Item.Base.TYPE.PowerRocket: return powerRocketPool.Get();
                case Revolt3.Race.Item.Base.TYPE.Shield: return shieldPool.Get();
                case Revolt3.Race.Item.Base.TYPE.SuperBooster: return superBoosterPool.Get();
                case Revolt3.Race.Item.Base.TYPE.NitroFuel: return nitroFuelPool.Get();
                case Revolt3.Race.Item.Base.TYPE.Butter: return butterPool.Get();

                case Revolt3.Race.Item.Base.TYPE.IceBullet: return iceBulletPool.Get();
             }
            // Any TYPE value without a case here gives null, so callers must check the result.
            return null;
        }

        /// <summary>
        /// The pool is chosen from data.Type, not from the object's runtime class. If Type and the
        /// actual class disagree, the cast throws an InvalidCastException. A null argument throws
        /// when Type is read. A type with no case is ignored and is not pooled.
        /// </summary>
        public void Release(Revolt3.Race.Item.Base data)
        {
            switch (data.Type)
            {
                case Revolt3.Race.Item.Base.TYPE.Booster: boosterPool.Release((BoosterItem)data); break;
                case Revolt3.Race.Item.Base.TYPE.FireWork: fireworkPool.Release((Firework)data); break;
                case Revolt3.Race.Item.Base.TYPE.WaterBomb: waterBombPool.Release((WaterBomb)data); break;

                case Revolt3.Race.Item.Base.TYPE.ElectroPulse: electroPulsePool.Release((ElectroPulse)data); break;
                case Revolt3.Race.Item.Base.TYPE.ShockWave: shockWavePool.Release((ShockWave)data); break;
                case Revolt3.Race.Item.Base.TYPE.Star: starPool.Release((Star)data); break;
                case Revolt3.Race.Item.Base.TYPE.PowerRocket: powerRocketPool.Release((PowerRocket)data); break;
                case Revolt3.Race.Item.Base.TYPE.Shield: shieldPool.Release((Shield)data); break;
                case Revolt3.Race.Item.Base.TYPE.SuperBooster: superBoosterPool.Release((SuperBooster)data); break;
                case Revolt3.Race.Item.Base.TYPE.NitroFuel: nitroFuelPool.Release((NitroFuel)data); break;
                case Revolt3.Race.Item.Base.TYPE.Butter: butterPool.Release((Butter)data); break;

                case Revolt3.Race.Item.Base.TYPE.IceBullet: iceBulletPool.Release((IceBullet)data); break;

            }
        }

        /// <summary>
        /// Only items in the shock-wave pool are reset here; the other pools are left as they are.
        /// </summary>
        public void Restart()
        {
            foreach (Revolt3.Race.Item.Base item in shockWavePool.ToArray()) item.Reset();
        }

        /// <summary>
        /// Each pool is checked for null before Dispose, so this still runs if construction stopped
        /// part way.
        /// </summary>
        public void ReleaseAll()
        {
            if (boosterPool != null) boosterPool.Dispose();
            if (fireworkPool != null) fireworkPool.Dispose();
            if (waterBombPool != null) waterBombPool.Dispose();

            if (electroPulsePool != null) electroPulsePool.Dispose();
            if (shockWavePool != null) shockWavePool.Dispose();
            if (starPool != null) starPool.Dispose();
            if (powerRocketPool != null) powerRocketPool.Dispose();
            if (shieldPool != null) shieldPool.Dispose();
            if (superBoosterPool != null) superBoosterPool.Dispose();
            if (nitroFuelPool != null) nitroFuelPool.Dispose();
            if (butterPool != null) butterPool.Dispose();
            if (iceBulletPool != null) iceBulletPool.Dispose();

        }

        /// <summary>
        /// The class is not a MonoBehaviour, so Unity does not call this method; whoever owns the
        /// factory has to call it.
        /// </summary>
        public void OnDestroy()
        {
            ReleaseAll();
        }
    }
}
