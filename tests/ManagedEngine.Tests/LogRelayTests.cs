using System.Threading;
using LeanManagedUtils.Logging;
using ManagedEngine.Logging;
using NLog;
using NLog.Config;
using NLog.Targets;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// The log relay: entries that other programs write through 006's ProxyLogger reach the
    /// engine's LogServer and are logged again through NLog. In the "signed in" collection so
    /// that the engine's own log goes to that fixture's temp folder.
    /// </summary>
    [Collection("signed in")]
    public class LogRelayTests
    {
        /// <summary>The engine's LogServer, with a way to close its mailslot at the end.</summary>
        private sealed class ClosableLogServer : LogServer
        {
            public void Close() { m_mailslot.Dispose(); }
        }

        [Fact]
        public void AnEntryLoggedThroughAProxyLogger_IsReLoggedByTheEngineUnderItsLoggersName()
        {
            var target = new MemoryTarget { Name = "relay", Layout = "${logger}|${level}|${message}" };
            LoggingConfiguration config = LogManager.Configuration ?? new LoggingConfiguration();
            config.AddTarget(target);
            config.AddRule(LogLevel.Trace, LogLevel.Fatal, target, "PDFConnector.Relay");
            LogManager.Configuration = config;
            var server = new ClosableLogServer();
            // Run is the loop LogServer.Start runs; here on a background thread of the test.
            new Thread(server.Run) { IsBackground = true }.Start();
            try
            {
                new ProxyLogger("PDFConnector.Relay").Log(ProxyLogLevel.Warn, "document opened");

                Assert.True(EngineRun.WaitFor(() => target.Logs.Contains("PDFConnector.Relay|Warn|document opened"), 10));
            }
            finally
            {
                server.Close();
                config.RemoveTarget("relay");
                LogManager.Configuration = config;
            }
        }
    }
}
