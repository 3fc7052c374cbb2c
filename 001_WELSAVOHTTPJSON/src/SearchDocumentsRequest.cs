/*
 * Describes one page of a document search inside a single room, along with the sort field and
 * direction.
 */
using WELSAVO.Interfaces;
using System.Collections.Generic;

namespace WELSAVO.HTTP.JSON
{
  public class SearchDocumentsRequest : BaseJsonMessage
  {
    public string searchString { get; set; }
    public List<string> roomIds { get; set; }
    public int pageSize { get; set; }
    public int pageNumber { get; set; }
    public bool orderAscending { get; set; }
    public string documentOrder { 
      get
      {
        return m_DocumentOrder.ToString();
      }

      set
      {
        // The false argument makes the parse case-sensitive, so the name must match an
        // ApiDocumentOrder member exactly or ArgumentException is thrown.
        this.m_DocumentOrder = (ApiDocumentOrder)System.Enum.Parse(typeof(ApiDocumentOrder), value, false);
      }
    }

    private ApiDocumentOrder m_DocumentOrder;

    public SearchDocumentsRequest(string query, int room, int pagesz, int pageIndex, ApiDocumentOrder order, bool ascending)
    {
      this.searchString = query;
      // The numeric room becomes a one-item string list; for example, room 42 becomes ["42"].
      this.roomIds = new List<string> { room.ToString() };
      this.pageSize = pagesz;
      this.pageNumber = pageIndex;
      this.orderAscending = ascending;
      this.m_DocumentOrder = order;
    }
  }
}
