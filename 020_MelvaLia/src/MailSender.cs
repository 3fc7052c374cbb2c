using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Threading;
using MelvaLia.Properties;

namespace MelvaLia
{
	/// <summary>
	/// Hands the support zip to the user's mail program as a new message to support (Simple MAPI,
	/// which opens the default mail client's compose window), retrying a failed hand-off.
	/// </summary>
	internal static class MailSender
	{
		private const int SUCCESS_SUCCESS = 0;
		private const int MAPI_USER_ABORT = 1;
		private const int MAPI_LOGON_UI = 0x00000001;
		private const int MAPI_DIALOG = 0x00000008;

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiMessage
		{
			public int reserved;
			public string subject;
			public string noteText;
			public string messageType;
			public string dateReceived;
			public string conversationID;
			public int flags;
			public IntPtr originator;
			public int recipCount;
			public IntPtr recips;
			public int fileCount;
			public IntPtr files;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiRecipDesc
		{
			public int reserved;
			public int recipClass;
			public string name;
			public string address;
			public int eIDSize;
			public IntPtr entryID;
		}

		[StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
		private class MapiFileDesc
		{
			public int reserved;
			public int flags;
			public int position;
			public string path;
			public string name;
			public IntPtr type;
		}

		[DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
		private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

		/// <summary>
		/// Opens a message to support with the zip attached. Returns true once the mail program
		/// took it (or the user closed it); false when every try failed.
		/// </summary>
		public static bool SendSupportMail(string attachmentPath)
		{
			for (int attempt = 0; attempt <= Consts.SEND_RETRIES; attempt++)
			{
				if (attempt > 0)
				{
					Thread.Sleep(Consts.SEND_RETRIES_MS_BETWEEN_RETRIES);
				}

				try
				{
					if (Environment.OSVersion.Platform == PlatformID.Win32NT)
					{
						int result = SendWithMapi(attachmentPath);
						Console.WriteLine(string.Format("MAPISendMail returned {0}.", result));
						if (result == SUCCESS_SUCCESS || result == MAPI_USER_ABORT)
						{
							return true;
						}
					}
					else
					{
						int result = SendWithXdgEmail(attachmentPath);
						Console.WriteLine(string.Format("xdg-email returned {0}.", result));
						if (result == 0)
						{
							return true;
						}
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(string.Format("Mail hand-off failed: {0}", ex.Message));
				}
			}

			return false;
		}

		private static int SendWithMapi(string attachmentPath)
		{
			MapiRecipDesc recipient = new MapiRecipDesc
			{
				recipClass = (int)MailRecipientType.To,
				name = Resources.SupportMailRecipient,
				address = "SMTP:" + Resources.SupportMailRecipient
			};
			MapiFileDesc file = new MapiFileDesc
			{
				position = -1,
				path = attachmentPath,
				name = System.IO.Path.GetFileName(attachmentPath)
			};

			IntPtr recips = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiRecipDesc)));
			IntPtr files = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiFileDesc)));
			try
			{
				Marshal.StructureToPtr(recipient, recips, false);
				Marshal.StructureToPtr(file, files, false);
				MapiMessage message = new MapiMessage
				{
					subject = Resources.SupportMailSubject,
					noteText = Resources.SupportMailBody,
					recipCount = 1,
					recips = recips,
					fileCount = 1,
					files = files
				};
				return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MAPI_LOGON_UI | MAPI_DIALOG, 0);
			}
			finally
			{
				Marshal.DestroyStructure(recips, typeof(MapiRecipDesc));
				Marshal.DestroyStructure(files, typeof(MapiFileDesc));
				Marshal.FreeHGlobal(recips);
				Marshal.FreeHGlobal(files);
			}
		}

		/// <summary>
		/// Off Windows there is no MAPI: xdg-email (found through PATH) opens the desktop's
		/// preferred mail program with the same message. Returns its exit code.
		/// </summary>
		private static int SendWithXdgEmail(string attachmentPath)
		{
			ProcessStartInfo startInfo = new ProcessStartInfo("xdg-email",
				string.Format("--subject \"{0}\" --body \"{1}\" --attach \"{2}\" \"{3}\"",
					Resources.SupportMailSubject, Resources.SupportMailBody, attachmentPath, Resources.SupportMailRecipient));
			startInfo.UseShellExecute = false;
			using (Process process = Process.Start(startInfo))
			{
				process.WaitForExit();
				return process.ExitCode;
			}
		}
	}
}
