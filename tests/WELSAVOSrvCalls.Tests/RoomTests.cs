using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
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
            var bobSession = m_Server.SignIn("bob@example.com", "bobpass");
            Assert.Contains(bobSession.ListAvailableVDRs(), r => r.Id == room);

            // A document's permissions for the entity only: bob may copy but not print, alice still prints.
            var edit = new EditPermissionsParams(m_Server.ProjectsRoom, new[] { new PermittedEntity("bob@example.com", EntityType.USER) },
                new[] { StubServer.Q1Doc }, new PermissionSet { Print = YesNoDefault.NO, Copy = YesNoDefault.YES }, false, null);
            Assert.True(session.EditDocumentsAndFoldersPermissions(edit).FullSuccess);
            var bobs = bobSession.GetDocumentInfo(StubServer.Q1Doc).permissionsJson;
            Assert.Equal(new[] { true, false }, new[] { bobs.copy, bobs.print });
            Assert.True(session.GetDocumentInfo(StubServer.Q1Doc).permissionsJson.print);
        }

        /// <summary>A server whose later user pages come back empty before its total is reached.</summary>
        [Fact]
        public void UserListEndsAtAnEmptyPage()
        {
            var port = new TcpListener(IPAddress.Loopback, 0);
            port.Start();
            string url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port;
            port.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add(url + "/");
            listener.Start();
            int requests = 0;
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    while (true)
                    {
                        HttpListenerContext context = listener.GetContext();
                        string item = Interlocked.Increment(ref requests) == 1 ? "{\"Name\":\"Bob\",\"EntityType\":\"USER\",\"Address\":\"bob@example.com\"}" : "";
                        byte[] body = Encoding.UTF8.GetBytes("{\"Total\":3,\"Offset\":0,\"Items\":[" + item + "]}");
                        context.Response.ContentType = "application/json";
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                }
                catch (Exception) { }
            });
            try
            {
                var session = new ApiSession(url);
                var names = Task.Run(() => session.GetUsersByPrefix(null, "b", new List<EntityType> { EntityType.USER }, false, -1, 0, out long total));

                Assert.True(names.Wait(30000));
                Assert.Equal("bob@example.com", names.Result.Single().Address);
            }
            finally
            {
                listener.Close();
            }
        }
    }
}
