using System;
using System.IO;
using DalmeDex.Engine.ContentModule;
using DalmeDex.Engine.ManagedInterfaces;
using Xunit;

namespace DalmeDexEngineContentModule.Tests
{
    /// <summary>
    /// The rules the jobs rest on: when a failure becomes a reported error and which fix it
    /// suggests, which local names can hold a synced item, and the sync id kept with each item.
    /// </summary>
    [Collection("sync")]
    public class SyncRuleTests
    {
        private readonly SyncFixture F;

        public SyncRuleTests(SyncFixture fixture)
        {
            F = fixture;
        }

        [Fact]
        public void AFailingServerOperation_TurnsPermanentAtTheAttemptLimit_AndClearsOnSuccess()
        {
            string path = Path.Combine(F.SyncRoot, "Projects", "counted.txt");
            var error = new ServerOperationError(path, OperationType.Upload, new IOException("disk"));
            var handler = SyncErrorHandler.Instance;
            int limit = DalmeDex.Engine.ContentModule.Settings.Default.MaxFailedOpsAttempts;

            for (int i = 1; i < limit; i++)
            {
                Assert.Equal(i, handler.AddToServerOperationErrorCounter(error));
                Assert.False(handler.IsInPermanentUploadError(path));
            }
            Assert.Equal(limit, handler.AddToServerOperationErrorCounter(new ServerOperationError(path.ToUpperInvariant(), OperationType.Upload)));
            Assert.True(handler.IsInPermanentUploadError(path));
            Assert.Contains(handler.GetPermanentErrorsByPath(Path.GetDirectoryName(path)), e => e.FullPath == path.ToUpperInvariant());

            handler.ClearServerOperationError(new ServerOperationError(path, OperationType.Upload));
            Assert.False(handler.IsInPermanentUploadError(path));
            Assert.Equal(1, handler.AddToServerOperationErrorCounter(error));
            handler.ClearServerOperationError(error);
        }

        public static TheoryData<Exception, OperationType, SuggestedSolutionType> Fixes = new TheoryData<Exception, OperationType, SuggestedSolutionType>
        {
            { new NoPermissionsException(), OperationType.Create, SuggestedSolutionType.RemoveFromWdFolder },
            { new FileNotInWSException(), OperationType.Create, SuggestedSolutionType.MoveFileToWs },
            { new NoServerConnectionException(), OperationType.Create, SuggestedSolutionType.CheckInternetConnection },
            { new CopyException(), OperationType.Create, SuggestedSolutionType.ManualCopy },
            { new NoPermissionsException(), OperationType.Remove, SuggestedSolutionType.RequestAccessToWorkspace },
            { new IOException("unexpected"), OperationType.Remove, SuggestedSolutionType.ContactSupport },
        };

        [Theory]
        [MemberData(nameof(Fixes))]
        public void AnError_CarriesTheFixItsCauseCallsFor(Exception cause, OperationType action, SuggestedSolutionType fix)
        {
            string path = Path.Combine(F.SyncRoot, "Projects", "Reports", "report.docx");

            var error = new ServerOperationError(path, action, cause);

            Assert.Equal(fix, error.SuggestedSolution);
            Assert.False(string.IsNullOrEmpty(error.SuggestedSolutionString));
            Assert.Contains(error.ErrorType, error.FullErrorHTML);
        }

        [Theory]
        [InlineData("report.docx", true)]
        [InlineData("CON.txt", false)]          // a reserved device name
        [InlineData("draft.", false)]           // ends with a period
        [InlineData("a<b>.txt", false)]         // characters Windows refuses
        [InlineData(null, false)]               // longer than the path limit
        public void OnlyNamesEveryClientCanHold_AreSynced(string name, bool valid)
        {
            string path = Path.Combine(F.SyncRoot, "Projects", name ?? new string('x', 300) + ".txt");

            Assert.Equal(valid, SyncErrorHandler.Instance.IsPathValid(path, ItemType.File, string.Empty, false));
            Assert.False(SyncErrorHandler.Instance.IsInPermanentDownloadError(path));
            if (!valid)
            {
                // With addErrors the refusal is reported as a download error of that item.
                SyncErrorHandler.Instance.IsPathValid(path, ItemType.File, string.Empty, true);
                Assert.True(SyncErrorHandler.Instance.IsInPermanentDownloadError(path));
                SyncErrorHandler.Instance.ClearDownloadError(path);
            }
        }

        [Fact]
        public void TheSyncId_TravelsWithTheFileOnRename_AndGoesWhenRemoved()
        {
            string dir = Path.Combine(F.Folder, "ids");
            Directory.CreateDirectory(dir);
            string path = Path.Combine(dir, "a.txt");
            File.WriteAllText(path, "content");
            var id = new SyncId("doc-1", "v1", 12, "server", 0, ItemType.File, path, DownloadType.Original);

            id.Save();
            new SyncId("doc-1", "v2-a-longer-version", 12, "server", 0, ItemType.File, path, DownloadType.Original).Save();
            id.Save();
            string moved = Path.Combine(dir, "b.txt");
            File.Move(path, moved);

            SyncId read = SyncId.CreateFromFile(moved);
            Assert.Equal("doc-1", read.ServerId);
            Assert.Equal("v1", read.VersionID);
            Assert.Equal(12, read.RoomId);
            Assert.Equal("content", File.ReadAllText(moved));

            SyncId.RemoveFromFile(moved);
            Assert.Null(SyncId.CreateFromFile(moved));
        }
    }
}
