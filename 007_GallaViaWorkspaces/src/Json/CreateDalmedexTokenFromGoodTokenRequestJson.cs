namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Authentication.CreateDalmedexTokenFromGoodTokenV30 (POST /authentication/token/good/create).
    /// </summary>
    public class CreateDalmedexTokenFromGoodTokenRequestJson : BaseJson
    {
    }
}
