using System;
using System.Collections.Generic;
using LeanManagedUtils.Logging;
using Xunit;

namespace LeanManagedUtils.Tests
{
    /// <summary>
    /// The engine's reading side as its LogServer joins it: the event first, then the
    /// "wdlogpipe" mailslot, then wait for the event and drain the mailslot.
    /// </summary>
    internal sealed class LogReader : AbstractMailslotLogger, IDisposable
    {
        public LogReader()
        {
            InitializeEvent(IsXP, true);
            InitializeMailslot(IsXP);
        }

        protected override void InitializeMailslot(bool skipSecurity)
        {
            m_mailslot = new MailSlot(skipSecurity, "wdlogpipe");
        }

        public int Rejected { get; private set; }

        public List<ProxyLogEntry> WaitForEntries(int count)
        {
            var entries = new List<ProxyLogEntry>();
            while (entries.Count < count && m_hLogEvent.WaitOne(5000))
            {
                while (!m_mailslot.IsEmpty)
                {
                    int msgSize = (int)m_mailslot.NextMessageSize;
                    if (msgSize > 0)
                    {
                        var entry = new ProxyLogEntry();
                        if (entry.Read(m_mailslot, msgSize))
                        {
                            entries.Add(entry);
                        }
                        else
                        {
                            Rejected++;
                        }
                    }
                    else
                    {
                        m_mailslot.SkipMsg();
                    }
                }
            }
            return entries;
        }

        public void Dispose()
        {
            m_mailslot.Dispose();
        }
    }

    public class LogRelayTests
    {
        [Fact]
        public void ProxyLoggerRecord_IsReadBackByTheEngineSide()
        {
            using (var reader = new LogReader())
            {
                DateTime before = DateTime.Now.AddSeconds(-1);
                var logger = new Logger(new ProxyLogger("OfficeAddin_OutProc"));
                logger.LogWarn("Caught {0} in NotifyOpen", "TimeoutException");
                logger.LogTrace("no arguments, so {braces} stay");

                List<ProxyLogEntry> entries = reader.WaitForEntries(2);

                Assert.Equal(2, entries.Count);
                Assert.Equal("OfficeAddin_OutProc", entries[0].LoggerName);
                Assert.Equal("Caught TimeoutException in NotifyOpen", entries[0].Message);
                Assert.Equal(ProxyLogLevel.Warn, entries[0].LogLevel);
                Assert.Equal(3u, (uint)entries[0].LogLevel);
                Assert.InRange(entries[0].TimeSent, before, DateTime.Now.AddSeconds(1));
                Assert.Equal(ProxyLogLevel.Trace, entries[1].LogLevel);
                Assert.Equal("no arguments, so {braces} stay", entries[1].Message);
            }
        }

        [Fact]
        public void WithoutAReader_RecordsGoToTheFallback_AndTheNextReaderGetsLaterOnes()
        {
            var undelivered = new List<string>();
            var logger = new Logger(new ProxyLogger("SyncContextMenuExtensionn_OutProc", true, undelivered.Add));
            logger.LogError("lost");
            Assert.Single(undelivered);
            Assert.Contains("lost", undelivered[0]);

            using (var reader = new LogReader())
            {
                logger.LogExError(new InvalidOperationException("boom"), "Error in HandleOfficeElementSave");

                List<ProxyLogEntry> entries = reader.WaitForEntries(1);
                Assert.Single(entries);
                Assert.StartsWith("Error in HandleOfficeElementSave", entries[0].Message);
                Assert.Contains("boom", entries[0].Message);
                Assert.Single(undelivered);
            }
        }

        [Fact]
        public void EmptyAndTruncatedMessages_AreDropped_AndTheNextRecordStillArrives()
        {
            using (var reader = new LogReader())
            {
                using (MailSlot writer = MailSlot.Open("wdlogpipe"))
                {
                    Assert.True(writer.Write(new byte[0]));
                    Assert.True(writer.Write(new byte[] { 2, 0, 0, 0, (byte)'A', 0 }));
                }
                new Logger(new ProxyLogger("OverlayIconExtension_OutProc")).LogInfo("after");

                List<ProxyLogEntry> entries = reader.WaitForEntries(1);
                Assert.Equal("after", Assert.Single(entries).Message);
                Assert.Equal(1, reader.Rejected);
            }
        }
    }
}
