/// <summary>
/// COIN, GEM and PREMIUM are compared by name with the catalogue's currency strings. Coins and Gems
/// are the same values as COIN and GEM under the names Util.CurrencyWithId returns; they come after
/// them so that ToString still gives "COIN" and "GEM".
/// </summary>
public enum Currencies
{
    COIN,
    GEM,
    PREMIUM,
    RUPEES,
    Tickets,
    Coins = COIN,
    Gems = GEM
}
