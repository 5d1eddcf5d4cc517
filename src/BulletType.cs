/// <summary>
/// Bullet kinds, where the three special ones match the rocket, laser and plasma upgrades.
/// </summary>
public enum BulletType
{
   Normal,
   Combustion,
   Unstopable,
   Hemorrhage
}
