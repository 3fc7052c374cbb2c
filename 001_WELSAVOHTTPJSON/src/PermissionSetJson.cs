/*
 * Mirrors an IPermissionSet as a request body. The constructor copies eight YesNoDefault flags,
 * the expiration option and the expiration date. The flags and the option are kept as enums in
 * private fields and exposed as string properties, so the message carries member names rather than
 * numbers.
 */
using System;
using WELSAVO.Interfaces;

namespace WELSAVO.HTTP.JSON
{
	public class PermissionSetJson : BaseJsonMessage
	{
		private YesNoDefault m_DownloadOriginal;
		private YesNoDefault m_DownloadControlled;
		private YesNoDefault m_Copy;
		private YesNoDefault m_Print;
		private YesNoDefault m_Edit;
		private YesNoDefault m_Spotlight;
		private YesNoDefault m_Watermark;
		private YesNoDefault m_ProgrammaticAccess;
		private ExpirationOptions m_Expiration;

		/// <summary>
		/// Plain DateTime copied from the permission set and sent alongside the expiration option.
		/// </summary>
		public System.DateTime expirationDate { get; set; }
		/// <summary>
		/// Each string property reads as the enum name and writes through Enum.Parse. A name
		/// outside YesNoDefault throws ArgumentException, and null throws ArgumentNullException.
		/// </summary>
		public string downloadOriginal { get { return m_DownloadOriginal.ToString (); } set {m_DownloadOriginal = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value);} }
		public string downloadControlled { get { return m_DownloadControlled.ToString (); } set {m_DownloadControlled = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value);} }
		public string copy { get { return m_Copy.ToString (); } set {m_Copy = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value);} }
		public string print { get { return m_Print.ToString (); } set {m_Print = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value);} }
		public string edit { get { return m_Edit.ToString (); } set {m_Edit = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value);} }
		public string spotlight { get { return m_Spotlight.ToString (); } set { m_Spotlight = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value); } }
		public string watermark { get { return m_Watermark.ToString (); } set { m_Watermark = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value); } }
		public string programmaticAccess { get { return m_ProgrammaticAccess.ToString (); } set { m_ProgrammaticAccess = (YesNoDefault)Enum.Parse (typeof(YesNoDefault), value); } }
		/// <summary>
		/// Same pattern, parsed against ExpirationOptions instead of YesNoDefault.
		/// </summary>
		public string expiration { get { return m_Expiration.ToString (); } set { m_Expiration = (ExpirationOptions)Enum.Parse (typeof(ExpirationOptions), value); } }


        public PermissionSetJson(IPermissionSet permSet)
            : base()
        {
            m_DownloadOriginal = permSet.DownloadOriginal;
            m_DownloadControlled = permSet.DownloadControlled;
            m_Copy = permSet.Copy;
            m_Print = permSet.Print;
            m_Edit = permSet.Edit;
            m_Spotlight = permSet.Spotlight;
            m_Watermark = permSet.Watermark;
            m_Expiration = permSet.Expiration;
            expirationDate = permSet.ExpirationDate;
            m_ProgrammaticAccess = permSet.ProgrammaticAccess;
        }
	}
}
