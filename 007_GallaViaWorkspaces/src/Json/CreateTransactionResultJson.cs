namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Answer of Organizations.CreateTransactionV30 (POST /organizations/async/transaction/create).
    /// </summary>
    public class CreateTransactionResultJson : BaseJson
    {
    }
}
