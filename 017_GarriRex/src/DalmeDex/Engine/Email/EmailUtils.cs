/*
 * Reads Outlook address data by starting a separate helper executable that writes its results to a
 * temp file, which is then deserialized here, and separately screens strings for a plausible
 * email-address shape. Each public getter calls the one-argument RunOutlookQuery, which looks up
 * the installed Outlook bitness in the registry, tries the "_64" helper on a 64-bit install, and
 * falls back to the plain helper whenever the exit code is still positive. The helper receives the
 * name of the public getter that started the chain. Each getter type-checks the returned object
 * and substitutes an empty set or entry on a mismatch or a failed query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Security.Cryptography;
using LeanManagedUtils;
using DalmeDex.Engine.ManagedInterfaces;
using DalmeDex.Engine.ServerInterop;
using Microsoft.Win32;

namespace DalmeDex.Engine.Email
{
    public static class EmailUtils
    {
        /// <summary>
        /// Upper length bound in IsEmailAddress; a 101-character string is rejected however
        /// well-formed.
        /// </summary>
        private const int LANNETO_MAX_EMAIL_LENGTH = 100;

        /// <summary>
        /// Returns null when Outlook is not found or both attempts fail. exitCode starts at 1 so
        /// that on an x86 install, where the x64 attempt is skipped, the positive-code check below
        /// still runs the plain helper.
        /// </summary>
        private static object RunOutlookQuery(string additionalArgs = null)
        {
            object resMails = null;
            var exitCode = 1;

            var bitness = GetOutlookBitness();
            if (bitness == OutlookBitness.NotInstalled)
            {
                return resMails;
            }

            // outlook is 64-bit
            // attempt to query using x64 utility
            if (bitness == OutlookBitness.x64)
            {
                resMails = RunOutlookQuery(additionalArgs, "_64", ref exitCode);
            }

            // query failed using x64 utility - try with x86
            if (exitCode > 0)
            {
                // Also reached when the x64 call threw before setting exitCode, since the value
                // then stays 1.
                resMails = RunOutlookQuery(additionalArgs, "", ref exitCode);
            }

            return resMails;
        }

        private enum OutlookBitness
        {
            NotInstalled,
            x86,
            x64
        }

        /// <summary>
        /// Reads the "Bitness" value under the HKLM Outlook key, first with the flag false, then,
        /// only if that gave null and the process is 64-bit, with the flag true. Any other value,
        /// or any exception, yields NotInstalled.
        /// </summary>
        private static OutlookBitness GetOutlookBitness()
        {
            // get outlook version - mainimal is 14.0
            try
            {
                string bitness = string.Empty;

                try
                {
                    bitness = RegUtils.GetRegKeyInHKLM(@"Software\Microsoft\Office\14.0\Outlook", false, "Bitness");
                }
                catch (Exception ex)
                {
                    // Setting null makes a throw on the first lookup follow the same fallback path
                    // as a missing value.
                    bitness = null;
                    Engine.ServerInterop.Logger.Log.InfoException("GetRegKeyInHKLM threw exception for x32 node", ex);

                }

                // try a x64 mode only if failed
                if (bitness == null)
                {
                    // IntPtr.Size is 8 only in a 64-bit process. In a 32-bit process the second
                    // lookup is skipped, and a missing value means NotInstalled.
                    if (IntPtr.Size == 8)
                    {
                        try
                        {
                            bitness = RegUtils.GetRegKeyInHKLM(@"Software\Microsoft\Office\14.0\Outlook", true,
                                                                   "Bitness");
                        }
                        catch (Exception ex)
                        {
                            Engine.ServerInterop.Logger.Log.InfoException(
                                "GetRegKeyInHKLM threw exception for x64 node, assuming outlook is not installed.", ex);
                            return OutlookBitness.NotInstalled;
                        }
                    }

                    if (bitness == null)
                    {
                        return OutlookBitness.NotInstalled;
                    }
                }

                // The comparison ignores case, so "X64" is read as x64. Anything else, such as an
                // empty string, drops through to NotInstalled.
                if (bitness.Equals("x86", StringComparison.InvariantCultureIgnoreCase))
                {
                    return OutlookBitness.x86;
                }

                if (bitness.Equals("x64", StringComparison.InvariantCultureIgnoreCase))
                {
                    return OutlookBitness.x64;
                }
            }
            catch (Exception err)
            {
                Engine.ServerInterop.Logger.Log.ErrorException("GetOutlookBitness threw an exception.", err);
            }

            return OutlookBitness.NotInstalled;
        }

        /// <summary>
        /// Opens a process for OutlookQueryUtil in order to query outlook addresses
        /// </summary>
        private static object RunOutlookQuery(string additionalArgs,  string processFileNameSuffix ,ref int exitCode)
        {
            object resMails = null;
            try
            {
                // GetTempFileName creates an empty file and returns its path. The helper is
                // expected to fill that file, and it is deleted here only after a successful read.
                string tempFilePath = Path.GetTempFileName();

                //Run in separate process because of hacks required to access outlook mail addresses.
                Process utilProc = new Process();
                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.WindowStyle = ProcessWindowStyle.Hidden; // hide console window
                startInfo.FileName = "OutlookQueryUtil" + processFileNameSuffix + ".exe";//path to the exe file
                // Frame 0 is this method and frame 1 is the one-argument overload, so frame 2 is
                // the public getter. The helper therefore receives names such as
                // GetDefaultEmailAccount.
                MethodBase method = new StackTrace().GetFrame(2).GetMethod();
                // The path is quoted so spaces survive. A sample command line is "C:\...\tmp1.tmp"
                // GetMailAddressesForProfile default False.
                startInfo.Arguments =  @"""" + tempFilePath + @""" " + method.Name;
                if (!string.IsNullOrEmpty(additionalArgs)) 
                {
                    startInfo.Arguments += " " + additionalArgs;
                }

                utilProc.StartInfo = startInfo;
                ServerInterop.Logger.Log.Info("Starting OutlookQueryUtil" + processFileNameSuffix);
                utilProc.Start();
                ServerInterop.Logger.Log.Info("Started OutlookQueryUtil" + processFileNameSuffix);
                // Blocks the calling thread with no timeout until the helper exits.
                utilProc.WaitForExit();
                // Written back through ref so the caller can decide whether to retry with the
                // other helper.
                exitCode = utilProc.ExitCode;
                ServerInterop.Logger.Log.Info("Waiting for OutlookQueryUtil to finish");

                if (exitCode != 0)
                {
                    ServerInterop.Logger.Log.Error("outlook query failed, refer to OutlookQueryUtil.log for details.");
                }
                else
                {
                    using (Stream fStream = File.OpenRead(tempFilePath))
                    {
                        BinaryFormatter deserializer = new BinaryFormatter();
                        // Returns whatever object graph the file holds; the callers check its type
                        // before using it.
                        resMails = deserializer.Deserialize(fStream);
                    }
                    File.Delete(tempFilePath);
                }
            }
            catch (Exception e)
            {
                // Any failure, such as a missing exe or unreadable output, leaves the result null
                // and exitCode unchanged.
                ServerInterop.Logger.Log.ErrorException("Failed to run OutlookQueryUtil", e);
            }
            return resMails;
        }


        /// <summary>
        /// Use "default" as profile name for the default profile, otherwise, pass the exact name of the profile that owns the requested emails.
        /// In all other cases, the default profile is used.
        /// </summary>
        public static HashSet<EmailEntry> GetMailAddressesForProfile(string profileName, bool onlyDefaultAccount = false)
        {
            // The bool is appended through ToString, so ("default", false) becomes the arguments
            // "default False".
            var mails = RunOutlookQuery(profileName + " " + onlyDefaultAccount);
            if (mails is HashSet<EmailEntry>)
            {
                return (HashSet<EmailEntry>)mails;
            }
            return new HashSet<EmailEntry>();
        }

        public static EmailEntry GetDefaultEmailAccount()
        {
            // Passes no extra arguments, so only the caller name tells the helper what to return.
            // A non-EmailEntry result becomes a new, empty EmailEntry.
            var mails = RunOutlookQuery(null);//Default value will be used
            if (mails is EmailEntry)
            {
                return (EmailEntry)mails;
            }
            return new EmailEntry();
        }

        public static HashSet<EmailEntry> GetMailAddressesForDefaultProfile()
        {
            // Same call shape as GetMailAddressesForAllProfiles; the two differ only in the caller
            // name the helper sees.
            var mails = RunOutlookQuery(null);//Default value will be used
            if (mails is HashSet<EmailEntry>)
            {
                return (HashSet<EmailEntry>)mails;
            }
            return new HashSet<EmailEntry>();
        }

        public static HashSet<EmailEntry> GetMailAddressesForAllProfiles()
        {
            var mails = RunOutlookQuery(null);//default will be used
            if (mails is HashSet<EmailEntry>)
            {
                return (HashSet<EmailEntry>)mails;
            }
            return new HashSet<EmailEntry>();
        }


        /// <summary>
        /// returns true if input is probably an email address
        /// </summary>
        public static bool IsEmailAddress(string mail)
        {
            // Rejecting null and empty here keeps the mail[0] and last-character indexing below in
            // range.
            if (string.IsNullOrEmpty(mail))
            {
                return false; 
            }



            /*
             *  // SINGLE CHAR COUNT CEHCKS
             */
            var atIndex = mail.IndexOf('@');
            bool atSignContained = atIndex != -1;
            // Together with atIndex being found, this demands exactly one '@'.
            bool atSignCountIsOne = mail.Sum(x => x == '@' ? 1 : 0) == 1;
            bool dotSignContained = mail.IndexOf('.') != -1;
            bool colonNotSignContained = mail.IndexOf(':') != -1;
            bool parantesBefore = mail.IndexOf('(') != -1;
            bool parantesAfter = mail.IndexOf(')') != -1;
            bool comaContained = mail.IndexOf(',') != -1;
            bool semicolonContained = mail.IndexOf(';') != -1;


            bool DoubleDotContained = mail.IndexOf("..") != -1;
            bool DotBeforeAtSign = mail.IndexOf(".@") != -1;
            bool AtSignBeforeDot = mail.IndexOf("@.") != -1;





            if (
                   (atSignContained && atSignCountIsOne && atIndex > 0 && atIndex < mail.Length - 1)
                && dotSignContained && mail[0] != '.' && mail[mail.Length - 1] != '.' 
                && mail.Length >= 4 && mail.Length <= LANNETO_MAX_EMAIL_LENGTH
                //-------------------------------------------------------------------
                && !colonNotSignContained
                && !parantesBefore && !parantesAfter
                && !comaContained 
                && !semicolonContained
                //-------------------------------------------------------------------
                && !DoubleDotContained 
                && !DotBeforeAtSign 
                && !AtSignBeforeDot

               )
            {
                return true;
            }


            return false;
        }
    }
}
