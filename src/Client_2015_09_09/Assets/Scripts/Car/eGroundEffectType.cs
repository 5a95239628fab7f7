/// <summary>
/// The ground effect group of a RV3_GroundMaterial (its GroundEffectType column).
/// </summary>
public enum eGroundEffectType
{
    ASPHALT,
}
