/// <summary>
/// COIN, GEM and PREMIUM are compared by name with the catalogue's currency strings.
/// </summary>
public enum Currencies
{
    COIN,
    GEM,
    PREMIUM,
    RUPEES,
    Tickets
}
