/*
 * Serves COM callers the set of documents in the session database: it lists them, creates one
 * under a new id, looks one up, queues an upload and cancels it. Each document is handed out as a
 * Document wrapper around its id, so it reads the database on every access. CreateDocument must
 * insert the row before calling Init, because Init throws for a missing row.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Data;
using CommonDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using SQLiteDal;
using GarriRex;
using GarriRex.Exchange;

namespace TelbeTro
{
	[ComVisible( true )]
	[System.Runtime.InteropServices.ClassInterface( System.Runtime.InteropServices.ClassInterfaceType.None )]
	[System.Runtime.InteropServices.Guid( "BACFB46C-D83A-48DE-BBD1-D775657BE8E7" )]
	public class Documents : IDocuments
	{
		public IDocument[] Items
		{
            get
            {
                List<IDocument> items = new List<IDocument>();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					// The ids are collected while the DAL is open; building the Document wrappers
					// does no database work.
					List<string> documentsIds = ( from dr in dal.Documents.GetAllDocuments().AsEnumerable() select dr.Field<string>( DocumentsTable.Fields.id.ToString() ) ).ToList();

					foreach ( string documentId in documentsIds )
					{
						items.Add( new Document( documentId ) );						
					}
				}

				return items.ToArray();
			}
		}

		public IDocument CreateDocument( ulong expDate, string name, string realPath, string recipients, int sendMethod )
		{
			// Format "D" gives the hyphenated GUID form, lowered so it matches the lower-cased ids
			// that CancelUpload looks up.
			string newDocId = System.Guid.NewGuid().ToString( "D" ).ToLower();

			IDocument createdDoc = new Document( newDocId );

			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				dal.Documents.InsertDocumentIfDoesNotExist( newDocId, Sessions.Instance.EmailServer );
			}

			createdDoc.Init( expDate, name, realPath, recipients, sendMethod );

			return createdDoc;
		}

		public IDocument GetDocumentById( string id )
		{
			if ( !DocExists( id ) )
			{
				Exception ex = new ExternalException();
				Logger.Log.ErrorException( "Non existing document. DocId=" + id, ex );
				throw ex;
			}

			return new Document( id );
		}

		public bool DocExists( string id )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				return dal.Documents.DocumentExists( id );
			}
		}

		public void Upload( string id )
		{
			// GetDocumentById throws first if the id is unknown; after that, the upload is refused
			// unless the owner is registered.
			if ( !GetDocumentById( id ).IsOwnerAuthenticated() )
			{
				Exception ex = new UnauthorizedAccessException();
				Logger.Log.ErrorException( "Doc owner not authenticated. DocId=" + id, ex );
				throw ex;
			}

			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				// Accepting an upload only records an Uploads row holding zeros and empty strings.
				dal.Uploads.InsertUpload( id, 0, 0, string.Empty, string.Empty );
			}
		}

		public void CancelUpload( string id )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				// A pending upload is removed and its temporary data cleared, and nothing else is
				// done.
				if ( dal.Uploads.UploadExists( id.ToLower() ) )
				{
					dal.Uploads.DeleteUploadByDocId( id.ToLower() );
					DataRow rowDocument = dal.Documents.GetDocumentById( id.ToLower() );
					ExchangeUploadManager.Instance.ClearTempUpload( rowDocument, dal );
					return;
				}

				List<string> list = ( from dr in dal.Permissions.GetDocumentPermissions( id ).AsEnumerable() select dr.Field<string>( "useremail" ) ).ToList<string>();

				string server = ( dal.Documents.GetDocumentById( id ) ).Field<string>( DocumentsTable.Fields.SERVER.ToString() );

				// Otherwise the document is deleted through the session, using the first
				// permission holder's email and the document's server, so at least one permission
				// row must exist.
				Sessions.Instance.DeleteDocument( list[ 0 ], server, id );
			}
		}

        public string GetPathById(string id)
        {
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				return dal.Documents.GetDocumentById( id ).Field<string>( DocumentsTable.Fields.path.ToString() );
			}
        }

        public string GetNameById(string id)
        {
				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					return dal.Documents.GetDocumentById( id ).Field<string>( DocumentsTable.Fields.name.ToString() );
				}
        }
	}
}
