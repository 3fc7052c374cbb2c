using System;
using System.Collections.Generic;
using System.Linq;
using WELSAVO.HTTP.JSON;
using WELSAVO.Interfaces;
using WELSAVO.SrvCalls.Logic;
using Xunit;

namespace WELSAVOSrvCalls.Tests
{
    [Collection("server")]
    public class RoomTests
    {
        private readonly StubServer m_Server;
        public RoomTests(StubServer server) { m_Server = server; }

        [Fact]
        public void RoomIsCreatedListedRenamedAndDeleted()
        {
            var session = m_Server.SignIn();

            IVDR room = session.CreateRoom("Room " + Guid.NewGuid().ToString("N"), "test room");
            Assert.Contains(session.ListAvailableVDRs(), r => r.Id == room.Id);
            Assert.True(session.IsAdminInRoom(room.Id));

            Assert.Equal("Renamed " + room.Id, session.RenameRoom(room.Id, "Renamed " + room.Id).Name);
            Assert.Equal("Renamed " + room.Id, session.ListAvailableVDRs().Single(r => r.Id == room.Id).Name);

            session.DeleteRoom(room.Id);
            Assert.DoesNotContain(session.ListAvailableVDRs(), r => r.Id == room.Id);
        }

        [Fact]
        public void FolderTreeIsCreatedRenamedMovedAndDeleted()
        {
            var session = m_Server.SignIn();
            int room = session.CreateRoom("Folders " + Guid.NewGuid().ToString("N"), "").Id;

            IServerFolder a = session.CreateFolderById(room, "A", null, DeviceType.WINDOWS_PLUGIN);
            IServerFolder b = session.CreateFolderById(room, "B", null, DeviceType.WINDOWS_PLUGIN);
            session.RenameFolderById(room, a.Id, "A2", DeviceType.WINDOWS_PLUGIN);
            session.MoveFolderById(room, a.Id, b.Id, DeviceType.WINDOWS_PLUGIN);

            var top = session.ListAvailableFoldersForVDR(room);
            Assert.Equal(new[] { "B" }, top.Select(f => f.Name));
            Assert.Equal("/B/A2", top[0].Children.Single().FullPath);

            session.DeleteFolderById(room, b.Id, DeviceType.WINDOWS_PLUGIN);
            Assert.Empty(session.ListAvailableFoldersForVDR(room));
            var ex = Assert.ThrowsAny<ServerException>(() => session.RenameFolderById(room, a.Id, "X", DeviceType.WINDOWS_PLUGIN));
            Assert.Equal(ServerCodes.FOLDER_NOT_FOUND, ex.ServerCode);
        }

        [Fact]
        public void RoomIsSharedAndPermissionsChange()
        {
            var session = m_Server.SignIn();
            int room = session.CreateRoom("Shared " + Guid.NewGuid().ToString("N"), "").Id;
            var bob = new List<IPermittedEntityBaseLower> { new PermittedEntityLower { address = "bob@example.com", entityType = EntityType.USER } };

            var shared = session.ShareRoom("CONTRIBUTORS", bob, room, new EntityPermissions { download = true, print = true }, "subject", "message");
            Assert.True(shared.FullSuccess);
            var entity = session.ListPermittedEntitiesForVDR(room).Single(e => e.address == "bob@example.com");
            Assert.Equal("CONTRIBUTORS", entity.role);
            Assert.True(entity.permissionPrint);
            Assert.Contains(m_Server.SignIn("bob@example.com", "bobpass").ListAvailableVDRs(), r => r.Id == room);

            // A document's permissions for the entity: print taken away.
            var edit = new EditPermissionsParams(m_Server.ProjectsRoom, new[] { new PermittedEntity("bob@example.com", EntityType.USER) },
                new[] { StubServer.Q1Doc }, new PermissionSet { Print = YesNoDefault.NO }, false, null);
            Assert.True(session.EditDocumentsAndFoldersPermissions(edit).FullSuccess);
            Assert.False(session.GetDocumentInfo(StubServer.Q1Doc).permissionsJson.print);
        }
    }
}
