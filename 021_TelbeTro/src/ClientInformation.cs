/*
 * Answers COM callers' questions about registered mail users: who is registered, which file types
 * they may send, their secure-transfer, watermark and download settings, and their Exchange
 * permissions. Most answers come from a short-lived DAL opened on the session database, with each
 * user keyed by email together with Sessions.Instance.EmailServer. Other calls pass straight
 * through to CommonWCFServer or the Sessions singleton. SetOLCallbacks places this object in
 * ExchangeUploadManager as its IOutlookCallbacks, and the two FireEvent methods raise the COM
 * events that subscribers receive through IRegEvents.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Linq;
using System.Data;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using CommonDal;
using SQLiteDal;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using GarriRex;
using GarriRex.Exchange;
using DalmeDex.Licenses;
using System.Threading;

namespace TelbeTro
{
	/// <summary>
	/// COM clients subscribe to OnUploadComplete and OnUnexpectedError through IRegEvents; the Guid is
	/// the registered class identity, so changing it breaks existing registrations.
	/// </summary>
	[ComVisible( true )]
	[System.Runtime.InteropServices.Guid( "DC9FE9A6-E6B5-4A9A-9D97-F7893C654F87" )]
	[ComSourceInterfaces( typeof( IRegEvents ) )]
	public class ClientInformation : IClient, IOutlookCallbacks
	{
		/// <summary>
		/// Replaces whatever callbacks object the manager held before, so the most recent instance
		/// to call this is the one the manager holds.
		/// </summary>
		public void SetOLCallbacks()
		{
			ExchangeUploadManager.Instance.OutlookCallbacks = this;
		}

		public IUserID[] Items
		{
            get
            {
                // A new array is built on every read, so callers get a snapshot and not a live
                // view of the table.
                List <IUserID> items = new List<IUserID>();
				using (DAL dal = new DAL(Sessions.Instance.DatabasePath))
				{
					// Verification.Any includes users in every verification state, so unverified
					// registrations are listed too.
					DataTable users = dal.Registrations.GetRegisteredUsersInfo( DAL.Verification.Any );

					foreach ( DataRow row in users.AsEnumerable() )
					{
						string email = row.Field<string>( "email" );
						string server = ( row.Field<string>( "SERVER" ) );
						// The type column must hold the name (or number) of a UserType value; a
						// null or unknown text makes Enum.Parse throw and the whole read fails.
						UserType userType = (UserType)( Enum.Parse( typeof(UserType), ( row.Field<string>( "type" ) ) ) );
						IUserID userID = new UserID( email, server, userType );
                        items.Add( userID );
                    }

					return items.ToArray();
				}
            }
		}

		/// <summary>
		/// Each of these pass-throughs leaves all of its work to CommonWCFServer.
		/// </summary>
		public bool IsBlockedPrintDriver( string driver )
		{
			return CommonWCFServer.Instance.IsBlockedPrintDriver( driver );
		}

		public void UpdateAddressesListAndWaitToFinish( string server )
		{
			CommonWCFServer.Instance.UpdateAddressesListAndWaitToFinish( server );
		}

		/// <summary>
		/// Returns at once; the update runs on a new thread, and any exception is logged and not
		/// rethrown, so the caller gets no signal of completion or failure.
		/// </summary>
		public void UpdateAddressesList()
		{
			Thread updateAdressListThread = new Thread(() =>
			{
				try
				{
					// The worker opens its own DAL instead of sharing one with the calling thread.
					using ( DAL locDal = new DAL( Sessions.Instance.DatabasePath ) )
						Sessions.Instance.UpdateAllUsers( false, true, locDal, true );
				}
				catch (Exception ex)
				{
					Logger.Log.ErrorException( "Failed to update address list", ex );
				}
			});
			// The apartment state has to be set before Start, because it cannot be changed once
			// the thread is running.
			updateAdressListThread.SetApartmentState( ApartmentState.STA );
			updateAdressListThread.Start();
		}

		public bool Exists( string email )
		{
			// With a working connection the answer comes from the live session lookup; only when
			// the connection test fails does it fall back to the local Registrations table.
			if ( Sessions.Instance.TestConnectionSettings() == ConnectionError.Success )
				return Sessions.Instance.ContainsKey( Sessions.Instance.EmailServer, email );
			else
				using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
				{
					bool result = dal.Registrations.IsEmailRegistered( email, Sessions.Instance.EmailServer, true );

					// only in case of unregistered user make another check and look for member that is still unverified 
					if ( !result )
					{
						UnverifiedUsersHandler.Instance.CheckUnverifiedUsers( true );
						result = dal.Registrations.IsEmailRegistered( email, Sessions.Instance.EmailServer, true );
					}
					return result;
				}
		}

		public void FireEventUploadComplete( string DocId,
												string URL )
		{
			// Copying the delegate to a local first means a subscriber that detaches between the
			// null check and the call cannot cause a NullReferenceException.
			FireEventUploadCompleteDel handler = OnUploadComplete;
			if ( handler != null )
				handler( DocId, URL );
		}

		public void FireEventUnexpectedError( string DocId,
												int hr )
		{
			FireEventUnexpectedErrorDel handler = OnUnexpectedError;
			if ( handler != null )
				handler( DocId, hr );
		}

		public event FireEventUploadCompleteDel OnUploadComplete;
		public event FireEventUnexpectedErrorDel OnUnexpectedError;

		/// <summary>
		/// Uses the first session for the current email server. If there is none but a server name
		/// is set, a new ApiSession is built for that server; only with no server name at all does
		/// it fall back to the defaults. The list is joined with no trailing separator, so
		/// ["doc","pdf"] gives "doc;pdf".
		/// </summary>
		public string SupportedFileTypes()
		{
			List<string> supportedTypes = null;

			List<ApiSession> apisessions = Sessions.Instance.GetSessionsByServer( Sessions.Instance.EmailServer );
			ApiSession session = null;
			if ( apisessions != null && apisessions.Count > 0 )
			{
				session = apisessions.FirstOrDefault();
			}
			else if ( !string.IsNullOrEmpty( Sessions.Instance.EmailServer ) )
			{
				session = new ApiSession( Sessions.Instance.EmailServer, null );
			}

			if ( session != null )
			{
				supportedTypes = session.GetSupportedTypes();
			}
			else
			{
				supportedTypes = WELSAVO.SrvCalls.Logic.ApiSession.DEFAULT_SUPPORTED_TYPES;
			}

			return string.Join( ";", supportedTypes.ToArray() );
		}

		/// <summary>
		/// Turns the user's SecureTransferMode bit mask into a semicolon-terminated extension list.
		/// An empty email or an unknown user gives an empty string without throwing.
		/// </summary>
		public string SecureTransferFileTypes( string email )
		{
			try
			{
				if ( string.IsNullOrEmpty( email ) )
				{
					Logger.Log.Warn( "Empty email." );
					return string.Empty;
				}

				Logger.Log.Debug( email );

				string suportedExts = string.Empty;

				int secureTransferMode = 0;

				using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				{
					DataRow registeredUserDataRow = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );
					if ( registeredUserDataRow == null )
					{
						Logger.Log.Warn( "Could not fetch entry from Registration table for email '{0}'.", email );
						return string.Empty;
					}

					// The mode is stored as text; Int32.Parse throws on a null or non-numeric
					// value, and that exception reaches the catch below to be logged and rethrown.
					secureTransferMode = Int32.Parse( registeredUserDataRow.Field<string>( RegistrationsTable.Fields.SecureTransferMode.ToString() ) );
				}

				// Bit 1 overrides every other bit: modes 1, 3 and 31 all return the same full list
				// at once.
				if ( ( secureTransferMode & 1 ) == 1 )
				{
					suportedExts +=
					"odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps;" +
					"doc;xls;ppt;pps;docx;xlsx;pptx;ppsx;" +
					"pdf;" +
					"jpg;jpe;jpeg;png;gif;bmp;tif;tiff;psd;eps;";
					return suportedExts;
				}

				// Office
				if ( ( secureTransferMode & 2 ) == 2 )
				{
					// The remaining bits append in a fixed order. For example, mode 6 (2 and 4)
					// gives the Office list followed by "pdf;", and mode 0 gives an empty string.
					suportedExts += "doc;xls;ppt;pps;docx;xlsx;pptx;ppsx;";
				}

				// PDF
				if ( ( secureTransferMode & 4 ) == 4 )
				{
					suportedExts += "pdf;";
				}

				// JPEG
				if ( ( secureTransferMode & 8 ) == 8 )
				{
					suportedExts += "jpg;jpe;jpeg;png;gif;bmp;tif;tiff;psd;eps;";
				}

				// OpenOffice
				if ( ( secureTransferMode & 16 ) == 16 )
				{
					suportedExts += "odt;ods;odp;sxw;sxc;sxi;rtf;txt;ps;";
				}

				return suportedExts;
			}
			catch(Exception ex)
			{
                Logger.Log.WarnException( "Failed to access DB.", ex );
                throw;
			}
		}

		/// <summary>
		/// An empty email or an unknown user answers false. Otherwise the flag is true only when
		/// the column parses to exactly 1, so a stored 2 also gives false.
		/// </summary>
		public bool IsSecuredTransferNotAllowed( string email )
		{
			try
			{
				if ( string.IsNullOrEmpty( email ) )
				{
					Logger.Log.Warn( "Empty email." );
					return false;
				}

				Logger.Log.Debug( email );

				using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
				{
					DataRow registeredUserDataRow = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );
					if ( registeredUserDataRow == null )
					{
						Logger.Log.Warn( "Could not fetch entry from Registration table for email '{0}'.", email );
						return false;
					}

					return Int32.Parse( registeredUserDataRow.Field<string>( "isSecureTransferNotAllowed" ) ) == 1;
				}
			}
			catch(Exception ex)
			{
                Logger.Log.WarnException( "Failed to access DB.", ex );
                throw;
			}
		}

		/// <summary>
		/// An unknown user gives false, as in the guarded methods above.
		/// </summary>
		public bool IsSecuredTransferFileNotConverted( string email )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				DataRow row = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );
				if ( row == null )
					return false;
				// Unlike the two methods above there is no catch here, so a non-numeric column
				// throws straight to the caller without being logged.
				return Int32.Parse( row.Field<string>( "isSecureTransferNotConverted" ) ) == 1;
			}
		}

		public bool IsWatermarkDefault( string email )
		{
			using (DAL dal = new DAL( Sessions.Instance.DatabasePath ))
			{
				DataRow row = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );
				if ( row == null )
					return false;
				return Int32.Parse( row.Field<string>( RegistrationsTable.Fields.WatermarkDefault.ToString() ) ) == 1;
			}
		}

		/// <summary>
		/// An unregistered email gets mode 1 without the row being read. For a registered email,
		/// the stored number is returned as parsed, with no range check.
		/// </summary>
		public int GetDownloadOriginalMode( string email )
		{
			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				if ( dal.Registrations.IsEmailRegistered( email, Sessions.Instance.EmailServer, true ) == false )
					return 1;

				// The row is read in a second query, and the code relies on the registration check
				// above having found the user.
				DataRow row = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );

				return Int32.Parse( row.Field<string>( RegistrationsTable.Fields.DownloadOriginal.ToString() ) );
			}
		}

		/// <summary>
		/// Same steps as GetDownloadOriginalMode, reading the DownloadProtected column instead.
		/// </summary>
		public int GetDownloadProtectedMode( string email )
		{
			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				if ( dal.Registrations.IsEmailRegistered( email, Sessions.Instance.EmailServer, true ) == false )
					return 1;

				DataRow row = dal.Registrations.GetRegisteredUserInfo( email, Sessions.Instance.EmailServer );

				return Int32.Parse( row.Field<string>( RegistrationsTable.Fields.DownloadProtected.ToString() ) );
			}
		}

		/// <summary>
		/// Reads one permissions row for the email on the current server and unpacks it into the
		/// out parameters.
		/// </summary>
		public void GetExchangePermissions( string email, out bool canCopy, out bool canEdit, out bool canPrint, out bool spotlight, out bool canDownloadOriginal, out bool canDownloadProtected, out bool watermark, out bool programmaticAccess, out int defaultExpirationDays, out bool curtain, out bool pdfPrint, out int whoCanView, out bool canUseAutoCompleteExchange, out bool canUseAutoCompleteWorkspace, out bool simpleShareEnabled, out bool simpleShareDefault )
		{
			DataRow permissionsRow;

			using ( DAL dal = new DAL( Sessions.Instance.DatabasePath ) )
			{
				permissionsRow = dal.ExchangePermissions.GetUserPermissions( email, Sessions.Instance.EmailServer );
			}

			// Without a row, the user gets a fixed default set: copy, edit, print, download
			// original, programmatic access and PDF print are allowed, every other flag is off,
			// and both integers are zero.
			if ( permissionsRow == null )
			{
				canCopy = true;
				canEdit = true;
				canPrint = true;
				spotlight = false;
				canDownloadOriginal = true;
				canDownloadProtected = false;
				watermark = false;
				programmaticAccess = true;
				defaultExpirationDays = 0;
				curtain = false;
				pdfPrint = true;
				whoCanView = 0;
				canUseAutoCompleteExchange = false;
				canUseAutoCompleteWorkspace = false;
				simpleShareEnabled = false;
				simpleShareDefault = false;
				return;
			}

			// The DataRow is read after the DAL is disposed. Each flag column is Int64 and counts
			// as true only when it is exactly 1. Field<Int64> throws on DBNull, so every column
			// must hold a value.
			canCopy = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_COPY.ToString() ) == 1;
			canEdit = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_EDIT.ToString() ) == 1;
			canPrint = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_PRINT.ToString() ) == 1;
			spotlight = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.SPOTLIGHT.ToString() ) == 1;
			canDownloadOriginal = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_DOWNLOAD_ORIGINAL.ToString() ) == 1;
			canDownloadProtected = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_DOWNLOAD_PROTECTED.ToString() ) == 1;
			watermark = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.WATERMARK.ToString() ) == 1;
			programmaticAccess = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.PROGRAMMATIC_ACCESS.ToString() ) == 1;
			// Expiration days and who-can-view are narrowed from Int64 to int with a plain cast.
			defaultExpirationDays = (int)permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.DEFAULT_EXPIRATION_DAYS.ToString() );
			curtain = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CURTAIN.ToString() ) == 1;
			pdfPrint = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.PDF_PRINT.ToString() ) == 1;
			whoCanView = (int)permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.WHO_CAN_VIEW.ToString() );
			canUseAutoCompleteExchange = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_AUTO_COMPLETE_EXCHANGE.ToString() ) == 1;
			canUseAutoCompleteWorkspace = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.CAN_AUTO_COMPLETE_WORKSPACE.ToString() ) == 1;
			simpleShareEnabled = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.SIMPLE_SHARE_ENABLED.ToString() ) == 1;
			simpleShareDefault = permissionsRow.Field<Int64>( ExchangePermissionsTable.Fields.SIMPLE_SHARE_DEFAULT.ToString() ) == 1;
		}
	}
}
