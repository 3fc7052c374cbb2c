namespace GallaVia.Workspaces.Json
{
    /// <summary>
    /// Request body of Items.GetAllFavoritesV30 (POST /items/allFavorites).
    /// </summary>
    public class ListAllFavoriteItemsJson : BaseJson
    {
    }
}
