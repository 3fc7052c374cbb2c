namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Used by ExchangeRuleRecordJson.ExchangeRule.
    /// </summary>
    public class ExchangeRuleJson : BaseJson
    {
    }
}
