/*
 * Request naming a single document by its guid, kept in a private field behind the guid property.
 */
namespace WELSAVO.HTTP.JSON
{
	public class FileRequest : BaseJsonMessage
	{
		string m_Guid;
		public string guid
		{
			get
			{
				return m_Guid;
			}
			set
			{
				m_Guid = value;
			}
		}

		public FileRequest(string docId)
		{
			m_Guid = docId;
		}
	}
}
