/*
 * Collects constants shared across the engine: local named-pipe endpoint addresses, service name
 * suffixes, two negative ids, and the names of a guide, its shortcut, desktop.ini and Thumbs.db.
 * Const values are compiled into every caller, so changing one takes effect only after referencing
 * assemblies are rebuilt.
 */
namespace DalmeDex.Engine.ManagedInterfaces
{
    public class Consts
    {
        public const string PDF_SERVICE_SUFFIX = "PDFWCFServer";
        /// <summary>
        /// The net.pipe scheme reaches endpoints on this machine only; host and client must use
        /// exactly the same string, braces included.
        /// </summary>
        public const string PDF_PIPE_LOCALHOST = "net.pipe://localhost/{ECA180DD-F573-4D83-975A-79B989F92478}";

        public const string OFFICE_ADDIN_SERVICE_SUFFIX = "OfficeAddinWCFServer";
        public const string OFFICE_ADDIN_PIPE_LOCALHOST = "net.pipe://localhost/{8BE2A056-125B-4FFF-823F-7CF77174BAE6}";
        public const string EXCHANGE_SERVICE_SUFFIX = "ExchangeService";

        public const string SYNC_SERVICE_SUFFIX = "SyncServer";
        public const string PIPE_SYNCPOINT_LOCALHOST = "net.pipe://localhost/{18BBDB85-D71B-465B-B31F-70374FFACEEA}";
        public const string PIPE_LOCALHOST = "net.pipe://localhost/{C386F1CC-3CFA-4246-8689-78411F517E86}";

        public const string UPLOAD_SERVICE_SUFFIX = "DalmeDexUpload";
        public const string DOWNLOAD_SERVICE_SUFFIX = "DalmeDexDownload";

        public const int INBOX_ID = -3;
        public const int SENT_ITEMS_ID = -2;
        public const string QUICK_START_GUIDE = "Quick Start Guide.pdf";
        public const string QUICK_START_GUIDE_URL = "Quick Start Guide.pdf.url";
        public const string DESKTOP_INI = "desktop.ini";
        public const string THUMBS_DB = "Thumbs.db";


    }

}
