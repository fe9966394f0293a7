/*
 * Runs ResourceRepository against a live MLServer on loopback. ServerFixture writes .lng files to
 * a fresh temp folder, starts the server on a free port, and points the static Setting at it. It
 * builds one repository that every test in the class shares, then disposes the repository, closes
 * the host and deletes the folder.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.ServiceModel;
using System.Text;
using System.Threading;
using ResourceEditor.Repository;
using Xunit;

namespace ResourceEditor.Tests
{
    /// <summary>
    /// One folder of .lng files served by the stand-in server, since EntryService caches statically,
    /// and a repository asking that server, as the extension does when IsLocal is off.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "lng-" + Guid.NewGuid().ToString("N"));
        private readonly ServiceHost host;
        public readonly ResourceRepository Repository;

        public ServerFixture()
        {
            Directory.CreateDirectory(Folder);
            // Menu_Save differs in case from en-US's menu_save; the comment and section lines let
            // LookupRules check that they are not read as keys.
            Write("zh-CN.lng", "Menu_Save=保存\nmenu_open=打开\n; menu_comment=注释\n[menu_section]=节\n");
            // A second zh-CN file; LookupRules expects menu_open to keep 打开 from zh-CN.lng.
            Write("menu.zh-CN.lng", "menu_open=打开文件\nmenu_close=关闭\n");
            Write("en-US.lng", "menu_save=Save\nmenu_open=Open\n");
            // Port 0 lets the OS choose a free port; stopping the listener frees that port for the
            // server to bind.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            string address = "http://127.0.0.1:" + port + "/ml";
            host = MLServer.Program.Start(address, Folder);
            Setting.IsLocal = false;
            Setting.ServiceAddress = address;
            Repository = new ResourceRepository();
        }

        public void Write(string name, string text)
        {
            // UTF-8 without a byte order mark, so no BOM bytes come before the first key.
            File.WriteAllText(Path.Combine(Folder, name), text, new UTF8Encoding(false));
        }

        public void Dispose()
        {
            Repository.Dispose();
            host.Close();
            Directory.Delete(Folder, true);
        }
    }

    public class EntryServiceTests : IClassFixture<ServerFixture>
    {
        private readonly ServerFixture server;

        public EntryServiceTests(ServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void KeyGivesItsTexts()
        {
            var entry = server.Repository.Get("menu_save");
            Assert.Equal("menu_save", entry.Key);
            Assert.Equal("保存", entry["zh-CN"]);
            Assert.Equal("Save", entry["en-US"]);
        }

        [Fact]
        public void LocalFolderGivesItsTexts()
        {
            Setting.IsLocal = true;
            using (var repository = new ResourceRepository())
            {
                Assert.Equal("Save", repository.Get("Menu_Save")["en-US"]);
            }
        }

        [Fact]
        public void LookupRules()
        {
            // Case is ignored, and the key comes back lower case even though zh-CN.lng writes
            // Menu_Save.
            Assert.Equal("menu_save", server.Repository.Get("Menu_Save").Key);
            // A text also finds its entry: 关闭 is menu_close's zh-CN text.
            Assert.Equal("menu_close", server.Repository.Get("关闭").Key);
            Assert.Null(server.Repository.Get("menu_unknown"));
            Assert.Equal("打开", server.Repository.Get("menu_open")["zh-CN"]);
            Assert.Null(server.Repository.Get("; menu_comment"));
            Assert.Null(server.Repository.Get("[menu_section]"));
        }

        [Fact]
        public void EditedFileIsReloaded()
        {
            Assert.Null(server.Repository.Get("menu_new"));
            server.Write("menu.zh-CN.lng", "menu_open=打开文件\nmenu_close=关闭\nmenu_new=新建\n");
            // Polls up to 100 times at 100 ms, about ten seconds in all, until the reload shows
            // menu_new.
            for (int i = 0; i < 100 && server.Repository.Get("menu_new") == null; i++)
            {
                Thread.Sleep(100);
            }
            Assert.Equal("新建", server.Repository.Get("menu_new")["zh-CN"]);
        }
    }
}
