/*
 * A named subtype of ExchangePermissions that adds no members of its own.
 */
namespace WELSAVO.HTTP.JSON
{
    public class DefaultPermissions : ExchangePermissions
    {
    }
}
