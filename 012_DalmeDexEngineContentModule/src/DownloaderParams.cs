/*
 * Holds the state shared by one download pass: data access, target folder, API session, size and
 * file totals, room counter, times and rooms.
 */
using System;
using System.Collections.Generic;
using System.Security.Permissions;

namespace DalmeDex.Engine.ContentModule
{
	internal class DownloaderParams
	{
		internal SQLiteDal.DAL dal;
		internal string destinationPath;
		internal WELSAVO.SrvCalls.Logic.ApiSession session;
		internal long totalSize;
		internal int totalFiles;
		internal int roomCounter;
		internal DateTime minLastUpdateDate;
		internal DateTime startTime;
		internal List<WELSAVO.Interfaces.IVDR> rooms;
	} 
}
