/*
 * Holds the data one upload or submit operation needs for a document version: identifiers, room,
 * local path, size, timestamp, hash options and operation type. A single instance serves all five
 * implemented interfaces, so each consumer reads and writes the same mutable properties. The
 * constructor fills most of them from its arguments and takes the ignore-once queue from the sync
 * monitor singleton.
 */
using System;
using WELSAVO.Interfaces;
using DalmeDex.Engine.ManagedInterfaces;

namespace DalmeDex.Engine.ContentModule {
//--------------------------------------------------------------------------------------------------
/**
@class SyncUploadInfo
Wrapper for data related to activation of upload service of the server.
**/
//--------------------------------------------------------------------------------------------------
    class SyncUploadInfo : IUpdateToRoomInfo, IUploadInfo, ISubmitConflictedInfo, ISubmitVersionInfo, ISubmitToRoomInfo {
    //----------------------------------------------------------------------------------------------
    // Member data.
    //----------------------------------------------------------------------------------------------
	public string DocumentGuid { get; set; }
	public string DocumentName { get; set; }
	/// <summary>
	/// The constructor does not assign this. The folder argument goes to FolderId instead, so this
	/// stays null unless something sets it later.
	/// </summary>
	public string Folder { get; set; }
	public DeviceType DeviceType { get; set; }
	public int DataRoomID { get; set; }
	/// <summary>
	/// The constructor also leaves ContentGuid and TmpFilePath null, so whoever needs them must set
	/// them.
	/// </summary>
	public string ContentGuid { get; set; }
	public string VersionGuid { get; set; }
	public string LocalPath { get; set; }
	public IUploadKey Key { get; set; }
	public string TmpFilePath { get; set; }
    public long FileSizeInBytes { get; set; }
    public bool CalcHash { get; set; }
    public string Hash { get; set; }
    public DateTime LastWriteTime { get; set; }
    public long? FolderId { get; set; }
    /// <summary>
    /// Only this class can set it. It is read once from the sync monitor in the constructor, so
    /// later changes there are not seen here.
    /// </summary>
    public IIgnoreOnceQueue IgnoreOnceFiles { get; private set; }
	public OperationType OpType { get; set; }
    //----------------------------------------------------------------------------------------------
    // Ctor.
    //----------------------------------------------------------------------------------------------  
    public SyncUploadInfo(
            string name,
            long? folder,
            int roomId, 
            string docId,
            string versionId,
            string fullPath,
            IUploadKey key,
            long size,
            DateTime lastWriteTime,
            OperationType opType,
            DeviceType device = DeviceType.PC_SRV,
            bool calcHash = false,
            string hash = null) {

        DocumentGuid = docId;
        DocumentName = name;
        FolderId = folder;
        DeviceType = device;
        DataRoomID = roomId;
        VersionGuid = versionId;
        LocalPath = fullPath;
        Key = key;
        FileSizeInBytes = size;
        // With the defaults, calcHash false and hash null, the record carries no hash at all.
        CalcHash = calcHash;
        Hash = hash;
        LastWriteTime = lastWriteTime;
        // SyncMonitor.Instance must be reachable whenever an instance is built, since every
        // construction reads it here.
        IgnoreOnceFiles = SyncMonitor.Instance.IgnoreOnceFiles;
        OpType = opType;
    } // Ctor().
    //------------------------------------------------------------------------------------------
    }//class.
//--------------------------------------------------------------------------------------------------
}//module.
