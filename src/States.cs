/// <summary>
/// Purchase state of a tower or an upgrade slot, as returned by Upgrade.State.
/// </summary>
public enum States
{
    Available,
    NotAvailable,
    Buyed,
}
