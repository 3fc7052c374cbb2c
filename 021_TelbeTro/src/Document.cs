/*
 * Wraps one document, identified only by the id given to the constructor, as a COM object whose
 * properties read and write columns of its Documents row. Most accessors first check that the id
 * is non-empty, then open a fresh DAL, check that the row exists, and only then read or write, so
 * a bad id or a missing row shows up as a logged exception and not as a null. Nothing is cached,
 * so every read goes to the database. Documents calls Init when it creates a document and
 * IsOwnerAuthenticated when it uploads one.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Runtime.InteropServices;
using CommonDal;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex;
using System.Linq;
using System.Data;

namespace TelbeTro
{
	[ComVisible( true )]
	[ClassInterface( ClassInterfaceType.None )]
	[Guid( "486E299C-FB83-4011-86A6-F1F5B3DFE183" )]
	public class Document : IDocument
	{
		private string m_Id = string.Empty;

		public Document( string id )
		{
			m_Id = id;
		}

		/// <summary>
		/// Logs and then throws the exception object it is given, so callers use it in place of a
		/// throw statement. The compiler does not know that it never returns, which is why the code
		/// after each call still needs a path that compiles.
		/// </summary>
		private void LogAndThrowException( string errorMsg, Exception ex )
		{
			Logger.Log.ErrorException( errorMsg, ex );
			throw ex;
		}

		private void VerifyValidDocId()
		{
			if ( String.IsNullOrEmpty( m_Id ) )
				LogAndThrowException( "DocId empty or null.", new ArgumentException() );
		}

		/// <summary>
		/// The caller passes in its own DAL, so the existence check and the read or write that
		/// follows use the same DAL instance. A missing row raises ExternalException.
		/// </summary>
		private void VerifyDocumentExists( DAL dal )
		{
			if ( !dal.Documents.DocumentExists( m_Id ) )
				LogAndThrowException( "Non existing document. DocId=" + m_Id, new ExternalException() );
		}

		/// <summary>
		/// Helper behind the plain string properties: id check, existence check, then a single
		/// column. A null column value comes back as null.
		/// </summary>
		private string GetStringFieldFromDocumentsTable( string columnName )
		{
			VerifyValidDocId();

			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				VerifyDocumentExists( dal );

				return( dal.Documents.GetDocumentById( m_Id ).Field<string>( columnName ) );
			}
		}

		public IUsers Users
		{
			get
			{
				// Only the id is checked here, not the row, so a Users object can be built for an
				// id that has no document.
				VerifyValidDocId();
				return new Users( m_Id );
			}
		}

		public ulong ExpirationDate
		{
			get
			{
				VerifyValidDocId();
				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					// The expiry is stored as text and must parse as ulong. A null, negative or
					// non-numeric value is logged and raises InvalidCastException.
					string expirationDateStr = dal.Documents.GetDocumentById( m_Id ).Field<string>( DocumentsTable.Fields.expiry.ToString() );

					ulong expiryDate;
					if ( ulong.TryParse( expirationDateStr, out expiryDate ) == false )
						LogAndThrowException( "Failed parsing ExpirationDate field in Documents table. expirationDateStr=" + expirationDateStr, new InvalidCastException() );

					return ( expiryDate );
				}
			}
		}

		public string ErrorDescription
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.errormsg.ToString() ) );
			}
		}

		public string Recipients
		{
			get
			{
				return( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.recipients.ToString() ) );
			}
		}

		public int SendingMethod
		{
			get
			{
				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					DataRow rowDocument = dal.Documents.GetDocumentById( m_Id );

					// The log message shows the last string seen. If reading the column itself
					// fails, that is still the Email name set here, not the stored value.
					SendingMethod sendingMethodVal = DalmeDex.Engine.ManagedInterfaces.SendingMethod.Email;
					string sendingMethodStr = sendingMethodVal.ToString();
					try
					{
						sendingMethodStr = rowDocument.Field<string>( DocumentsTable.Fields.SendingMethod.ToString() );
						// The stored name is parsed into the enum, and its int value is what COM
						// callers receive.
						sendingMethodVal = (SendingMethod)Enum.Parse( typeof( SendingMethod ), sendingMethodStr );
					}
					catch(Exception ex)
					{
						LogAndThrowException( "Failed parsing SendingMethod field in Documents table. sendingMethodStr=" + sendingMethodStr, ex );
					}

					return ( (int)sendingMethodVal );
				}
			}
		}

		/// <summary>
		/// Write-only property: it checks the id and the row, then stores the mail id on the
		/// document.
		/// </summary>
		public string MailID
		{
			set
			{
				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					dal.Documents.SetDocumentMailIDByDocId( m_Id, value );
				}
			}
		}

		public string Id
		{
			get
			{
				return m_Id;
			}
		}

		public string Name
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.name.ToString() ) );
			}
			set
			{
				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					dal.Documents.SetNameOfDocumentByDocId( m_Id, value );
				}
			}
		}

		public string URL
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.url.ToString() ) );
			}
			set
			{
				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					dal.Documents.SetDocumentURLByDocId( m_Id, value);
				}
			}
		}

		public string ViewerURL
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.VIEWER_URL.ToString() ) );
			}
		}

		public string OpenToAnyone
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.OPEN_TO_ANYONE.ToString() ) );
			}
		}

		public bool DownladEnabled
		{
			get
			{
				VerifyValidDocId();

				using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				{
					VerifyDocumentExists( dal );

					DataRow rowDocument = dal.Documents.GetDocumentById( m_Id );

					try
					{
						// Any non-zero value counts as enabled. A DBNull or non-integer column
						// throws and is logged and rethrown.
						if ( rowDocument.Field<Int64>( DocumentsTable.Fields.DOWNLOAD_ENABLED.ToString() ) != 0 )
						{
							return( true );
						}
					}
					catch(Exception ex)
					{
						LogAndThrowException( "Failed parsing DOWNLOAD_ENABLED field in Documents table. Document ID = " + m_Id, ex );
					}

					return( false );
				}
			}
		}

		public string SupportedFileType
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.SUPPORTED_FILE_TYPE.ToString() ) );
			}
		}

		public Int64 HResult
		{
			get
			{ 
				VerifyValidDocId();

				using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				{
					VerifyDocumentExists( dal );

					DataRow rowDocument = dal.Documents.GetDocumentById( m_Id );

					// The hr column holds bytes that are decoded as ASCII text and then parsed as
					// a signed 64-bit number; for example, the bytes for '4' and '2' give 42.
					string hresultStr = Encoding.ASCII.GetString( rowDocument.Field<byte[]>( DocumentsTable.Fields.hr.ToString() ) );

					Int64 hresultVal;
					if ( Int64.TryParse( hresultStr, out hresultVal ) == false )
					{
						LogAndThrowException( "Failed parsing HR field in Documents table. hresultStr=" + hresultStr, new InvalidCastException() );
					}

					return( hresultVal );
				}
			}
			set
			{
				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );

					dal.Documents.SetDocumentHResultByDocId( m_Id, value );
				}
			}
		}

		public string ProcessedPath
		{
			get
			{
				return ( GetStringFieldFromDocumentsTable( DocumentsTable.Fields.processedpath.ToString()) );
			}
			set
			{
				// A value with no backslash is refused before the id is even checked.
				if ( value.IndexOf( '\\' ) == -1 )
				{
					Exception ex = new ArgumentException();
					Logger.Log.ErrorException( "Invalid path - does not contain '\\'.", ex );
					throw ex;
				}

				VerifyValidDocId();

				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					VerifyDocumentExists( dal );
					dal.Documents.SetDocumentProcessedPathByDocId( m_Id, value );
				}
			}
		}

		/// <summary>
		/// Hidden from COM. Deletes this document's permissions and, unlike the properties, skips
		/// the id and existence checks.
		/// </summary>
		[ComVisible( false )]
		public void Clear()
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				dal.Permissions.DeletePermissionsByDocumentID( Id );
		}

		[ComVisible( false )]
		public bool IsOwnerAuthenticated()
		{
			// First refreshes each user's username from the Users table by email, so the user
			// objects carry current names.
			List<IUser> users = ( (Users)Users ).Items;

			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				foreach ( IUser user in users )
				{
					string email = user.UserEmail;
					string userName = dal.Users.GetUserNameByEmail( email );
					user.SetEmailAndUsername( email, userName );
				}
			}

			// Only the owner bit is compared, so a permission set that combines ptOwn with other
			// bits still matches. The first match is used, and with no owner the answer is false.
			IUser owner = users.Where( u => ( u.UserPermSet & (int)PermType.ptOwn ) == (int)PermType.ptOwn ).FirstOrDefault();

			if ( owner == null )
				return false;

			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				return( dal.Registrations.IsEmailRegistered( owner.UserEmail, Sessions.Instance.EmailServer, true ) );
			}
		}

		[ComVisible( false )]
		public void Init( ulong expDate, string name, string realPath, string recipients, int sendMethod )
		{
			// The row must already exist; Documents.CreateDocument inserts it before calling Init.
			VerifyValidDocId();

			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				VerifyDocumentExists( dal );

				string mailbox = Sessions.Instance.EmailServer;

				// don't update path in case realpath is missing, because we don't 
				// want to overwrite original file in this event
				if ( realPath.IndexOf( '\\' ) != -1 )
					dal.Documents.UpdateDocumentState( m_Id, mailbox, expDate, name, realPath, recipients, sendMethod);
				else
					dal.Documents.UpdateDocumentState( m_Id, mailbox, expDate, name, recipients, sendMethod );
			}
		}
	}
}
