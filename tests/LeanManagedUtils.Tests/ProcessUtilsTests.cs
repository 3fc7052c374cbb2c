using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace LeanManagedUtils.Tests
{
    public class ProcessUtilsTests
    {
        [Fact]
        public void WithoutIntegrityLevels_EveryProcessIsMedium_AndNoneIsLow()
        {
            Assert.False(ProcessUtils.IsProcessIfRunningWithLowIntegrity());
            int mine = ProcessUtils.GetProcessIntegrityLevel();
            Assert.Equal(ProcessUtils.SECURITY_MANDATORY_MEDIUM_RID, mine);
            Assert.Equal(mine, ProcessUtils.GetProcessIntegrityLevel("explorer"));
            Assert.True(mine < ProcessUtils.SECURITY_MANDATORY_HIGH_RID);
        }

        [Theory]
        [InlineData("\"/bin/touch\" \"{0}\"")]
        [InlineData("/bin/touch {0}")]
        public void CreateLowIntegrityProcess_StartsTheCommandLine(string commandLine)
        {
            using (var folder = new TempFolder())
            {
                string file = Path.Combine(folder.Path, "started");
                ProcessUtils.CreateLowIntegrityProcess(string.Format(commandLine, file));

                for (int i = 0; i < 50 && !File.Exists(file); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.True(File.Exists(file));
            }
        }

        [Fact]
        public void CollectProcessInfo_HoldsThisProcessWithItsModules()
        {
            int id = Process.GetCurrentProcess().Id;
            ProcessEntry mine = ProcessUtils.CollectProcessInfo().Single(p => p.Id == id);

            Assert.Equal(ProcessIntegrityLevel.Medium, mine.IntegrityLevel);
            Assert.Null(mine.GetModulesException);
            Assert.NotEmpty(mine.Modules);
            Assert.Contains("mono", mine.CommandLine);
        }
    }
}
