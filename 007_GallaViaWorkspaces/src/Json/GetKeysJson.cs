namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Users.GetUserKeysEncryptedV30 (POST /users/keys).
    /// </summary>
    public class GetKeysJson : BaseJson
    {
    }
}
