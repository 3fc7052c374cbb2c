/*
 * Value type pairing a creator's name with an address string.
 */
namespace WELSAVO.Interfaces
{
    public struct CreatorInfo
    {
        public string Name { get; set; }
        public string Address { get; set; }
    }
}
