/*
 * Request body for creating a folder in a room. The constructor copies the room, the optional
 * parent folder id, the name, an optional external repository identifier and the device type into
 * the message properties.
 */
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class CreateFolderRequest : BaseJsonMessage
	{
		public int roomId { get; set; }
		public long? parentId { get; set; }
		public string name { get; set; }
        public ExternalRepositoryIdentifier externalRepositoryIdentifier { get; set; }

		DeviceType m_DeviceType;
		/// <summary>
		/// Reads as the enum name. Writing parses the name with Enum.Parse, which throws for null
		/// or an unknown name.
		/// </summary>
		public string deviceType { get {return m_DeviceType.ToString();} set {m_DeviceType = (DeviceType)System.Enum.Parse(typeof(DeviceType), value);  }}

		public CreateFolderRequest(int room, long? parentFid, string targetName, DeviceType dt, ExternalRepositoryIdentifier externalIdentifier = null)
            : base()
		{
			roomId = room;
			parentId = parentFid;
			name = targetName;
            externalRepositoryIdentifier = externalIdentifier;
			m_DeviceType = dt;
		}
	}
}
