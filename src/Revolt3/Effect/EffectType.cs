namespace Revolt3.Effect
{
    /// <summary>
    /// The race effects EffectManager plays (each one a prefab of the same name).
    /// </summary>
    public enum EffectType
    {
        None = -1,
        RaceItemBoxOpen,
        RewardItemBoxOpen,
        SparkExplosion,
        ShieldExplosion,
        NitroExplosion,
        UINitroItem,
        FireworkReady,
        FireworkExplosion,
        FireWorkExplosionNoneTarget,
        WaterBombExplosion,
        WaterPrison,
        PowerRocketExplosion,
        IceBulletExplosion,
        ElectroPulseFire,
    }
}
