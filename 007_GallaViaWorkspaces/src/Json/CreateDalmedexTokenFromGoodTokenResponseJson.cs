namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Authentication.CreateDalmedexTokenFromGoodTokenV30 (POST /authentication/token/good/create).
    /// </summary>
    public class CreateDalmedexTokenFromGoodTokenResponseJson : BaseJson
    {
    }
}
