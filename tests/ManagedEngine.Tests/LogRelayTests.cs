using System.IO;
using LeanManagedUtils.Logging;
using Xunit;

namespace ManagedEngine.Tests
{
    /// <summary>
    /// The log relay: entries that other programs write through 006's ProxyLogger reach the
    /// running engine's LogServer and are written to its logs. This test process sends as the
    /// Office add-in (008 EventNotifier) does.
    /// </summary>
    [Collection("server")]
    public class LogRelayTests
    {
        private readonly Server m_Server;

        public LogRelayTests(Server server)
        {
            m_Server = server;
        }

        [Fact]
        public void AnEntryThatAnotherProcessLogsThroughAProxyLogger_IsWrittenToTheEngineLogs()
        {
            using (var run = new EngineRun())
            {
                // The engine publishes its mailslot in its temp folder, where this process looks.
                run.TempFolder = Path.GetTempPath();
                run.StartAndWait("/installprops=PRIMARYSERVER=" + m_Server.Url);
                string log = Path.Combine(run.AppData, "DalmeDex", "OfficeAddin_OutProc.log");

                new ProxyLogger("OfficeAddin_OutProc").Log(ProxyLogLevel.Warn, "document opened");

                Assert.True(EngineRun.WaitFor(() => File.Exists(log) && File.ReadAllText(log).Contains("|WARN|"), 10));
                Assert.Contains("|OfficeAddin_OutProc|document opened", File.ReadAllText(log));
            }
        }
    }
}
