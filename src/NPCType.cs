/// <summary>
/// Lists the three NPC kinds: flying, ground and queen.
/// </summary>
public enum NPCType
{
    Flying,
    Ground,
    Queen
}
