using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace WELSAVO.SrvCalls.Logic {
    /// <summary>
    /// Parameters for editing permissions in a room
    /// </summary>
    public class EditPermissionsParams : IEditPermissionsParams {

        /// <summary>
        /// The list starts empty and is typed to the interface, so callers can add any
        /// IPermittedEntityBase implementation, not only PermittedEntity.
        /// </summary>
        private List<IPermittedEntityBase> m_PermittedEntities = (new List<PermittedEntity>()).Cast<IPermittedEntityBase>().ToList<IPermittedEntityBase>();
        /// <summary>
        /// This is a boxed PermissionSet with every property at its default, not null. Each enum
        /// holds its zero value and ExpirationDate is DateTime.MinValue. Code that reads
        /// PermissionSet without setting it gets these values.
        /// </summary>
        private IPermissionSet m_PermissionSet = default(PermissionSet);
        private bool m_EditAllEntities = false;
        private List<string> m_DocumentGuids = new List<string>();
        private List<string> m_FolderPaths = new List<string>();


        /// <summary>
        /// Gets or Sets the Selected Room ID.
        /// </summary>
        public int RoomId { get; set; }

        /// <summary>
        /// Gets the list of Permitted Entities
        /// </summary>
        public List<IPermittedEntityBase> PermittedEntities { get { return m_PermittedEntities;  } }

        /// <summary>
        /// Gets or Sets the Permission Set for the Permitted Entities
        /// </summary>
        public IPermissionSet PermissionSet { get { return m_PermissionSet; } set { m_PermissionSet = value; } }

        /// <summary>
        /// Gets or Sets the Flag to indicate whether all entities should be editted
        /// </summary>
        /// <remarks>
        /// The default value is false
        /// </remarks>
        public bool EditAllEntities { get { return m_EditAllEntities;  } set { m_EditAllEntities = value; } }

        /// <summary>
        /// Gets the list of Document GUIDs for the Documents that must have their permissions modified.
        /// </summary>
        public List<string> DocumentGuids { get { return m_DocumentGuids; } }

        /// <summary>
        /// Gets the List of Folder Paths for which the folder sharing permission sets will be modified.
        /// </summary>
        public List<string> FolderPaths { get { return m_FolderPaths; } }

        /// <summary>
        /// Creates a new Instance of EditPermissionsParams
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="entities"></param>
        /// <param name="Docs"></param>
        public EditPermissionsParams( int roomId, IEnumerable<IPermittedEntityBase> entities, IEnumerable<string> Docs )
        {
            this.RoomId = roomId;
            // This constructor does not check for null. A null Docs or entities makes AddRange
            // throw ArgumentNullException, and PermissionSet keeps its default.
            this.m_DocumentGuids.AddRange( Docs );
            this.m_PermittedEntities.AddRange( entities );
        }

        /// <summary>
        /// Creates a new instance of modify permission parameters.
        /// </summary>
        /// <param name="roomId"></param>
        /// <param name="entities"></param>
        /// <param name="docs"></param>
        /// <param name="permSet"></param>
        /// <param name="editAll"></param>
        /// <param name="folders"></param>
        public EditPermissionsParams(
        int roomId,
            IEnumerable<IPermittedEntityBase> entities,
            IEnumerable<string> docs,
            IPermissionSet permSet,
        bool editAll,
        IEnumerable<string> folders )
        {
            this.RoomId = roomId;

            this.m_PermissionSet = permSet;
            this.m_EditAllEntities = editAll;

            // Null docs, folders or entities are skipped here, so those lists stay empty instead
            // of throwing.
            if( docs != null )
                this.m_DocumentGuids.AddRange( docs );
            if( folders != null )
                this.m_FolderPaths.AddRange( folders );
            if( entities != null )
                this.m_PermittedEntities.AddRange( entities );
        }
    }



    public class PermittedEntityLower : IPermittedEntityBaseLower {
        public string address { get; set; }     //        user or group string
        public EntityType entityType { get; set; }
        public PermittedEntityLower() { }
    }

    public class PermittedEntity : IPermittedEntityBase {
        public string Address { get; set; }     //        user or group string
        public EntityType EntityType { get; set; }
        public PermittedEntity(string addr, EntityType et) {
            this.Address = addr;
            this.EntityType = et;
        }
    }


    /// <summary>
    /// This is a struct, so assigning it copies it. When it is stored through IPermissionSet it is
    /// boxed, and changing a separate PermissionSet variable afterwards does not update the stored
    /// one.
    /// </summary>
    public struct PermissionSet : IPermissionSet {
        public YesNoDefault DownloadOriginal { get; set; }
        public YesNoDefault DownloadControlled { get; set; }
        public YesNoDefault Copy { get; set; }
        public YesNoDefault Print { get; set; }
        public YesNoDefault Edit { get; set; }
        public YesNoDefault Spotlight { get; set; }
        public YesNoDefault Watermark { get; set; }
        public ExpirationOptions Expiration { get; set; }
        public DateTime ExpirationDate { get; set; }
        public YesNoDefault ProgrammaticAccess { get; set; }
    }

    /// <summary>
    /// External data descriptors for a Virtual Room
    /// </summary>
    public class ExternalData : IExternalData {
        public string ID { get; set; }
        public Dictionary<string, string> Data { get; set; }
        public ExternalData() {
            Data = new Dictionary<string, string>();
        }
        /// <summary>
        /// An empty input gives an empty list, and a null input throws. Output order matches input
        /// order.
        /// </summary>
        public static List<ExternalData> CreateFromExternalDataJson(List<ExternalDataJson> jsonData) {
            List<ExternalData> list = new List<ExternalData>();
            foreach (ExternalDataJson item in jsonData) {
                ExternalData ed = CreateFromExternalDataJson(item);
                list.Add(ed);
            }
            return list;
        }
        /// <summary>
        /// ID is copied as is, including null.
        /// </summary>
        public static ExternalData CreateFromExternalDataJson(ExternalDataJson json) {
            ExternalData ed = new ExternalData();
            ed.ID = json.id;
            foreach (KeyValueJson item in json.items) {
                // The indexer overwrites values, so for a repeated key the last value wins. A null
                // key throws, and a null items list throws NullReferenceException.
                ed.Data[item.key] = item.value;
            }
            return ed;
        }

        /// <summary>
        /// A new documentsExternalData list is always assigned here, replacing whatever the
        /// constructor set. Items follow the dictionary's enumeration order, which is not
        /// guaranteed to match insertion order.
        /// </summary>
        internal static DocumentExternalData ToDocumentExternalData(List<ExternalData> led, ExternalRepository repo) {
            DocumentExternalData ded = new DocumentExternalData(repo);
            ded.documentsExternalData = new List<ExternalDataJson>();
            foreach (ExternalData ed in led) {
                ExternalDataJson ej = new ExternalDataJson();
                ej.id = ed.ID;
                ej.items = new List<KeyValueJson>();
                foreach (KeyValuePair<string, string> kvp in ed.Data) {
                    ej.items.Add(new KeyValueJson(kvp.Key, kvp.Value));
                }

                ded.documentsExternalData.Add(ej);
            }
            return ded;
        }
        internal static RoomExternalData ToRoomExternalData(List<ExternalData> led, ExternalRepository repo) {
            RoomExternalData red = new RoomExternalData(repo);
            red.roomsExternalData = new List<ExternalDataJson>();
            foreach (ExternalData ed in led) {
                ExternalDataJson ej = new ExternalDataJson();
                ej.id = ed.ID;
                ej.items = new List<KeyValueJson>();
                foreach (KeyValuePair<string, string> kvp in ed.Data) {
                    ej.items.Add(new KeyValueJson(kvp.Key, kvp.Value));
                }

                red.roomsExternalData.Add(ej);
            }
            return red;
        }
        /// <summary>
        /// This is the same conversion again, targeting foldersExternalData.
        /// </summary>
        internal static FolderExternalData ToFolderExternalData(List<ExternalData> led, ExternalRepository repo) {
            FolderExternalData fed = new FolderExternalData(repo);
            fed.foldersExternalData = new List<ExternalDataJson>();
            foreach (ExternalData ed in led) {
                ExternalDataJson ej = new ExternalDataJson();
                ej.id = ed.ID;
                ej.items = new List<KeyValueJson>();
                foreach (KeyValuePair<string, string> kvp in ed.Data) {
                    ej.items.Add(new KeyValueJson(kvp.Key, kvp.Value));
                }

                fed.foldersExternalData.Add(ej);
            }
            return fed;
        }

    }

}
