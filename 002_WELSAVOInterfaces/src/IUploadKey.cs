namespace WELSAVO.Interfaces
{
    /// <summary>
    /// Identifies one upload; cloneable so a copy can travel with each request.
    /// </summary>
    public interface IUploadKey : System.ICloneable
    {
    }
}
