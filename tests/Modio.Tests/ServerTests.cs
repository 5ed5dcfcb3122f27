/*
 * Tests sign-in, save sharing, moderation, the news feed and chat against a ModioServer running in
 * the same process. ServerFixture starts that server once for the whole collection, points
 * MODIO_SERVER at its BaseUrl, initializes Globals and turns on auto sign-in. All tests share
 * Globals.UserManager and GamesaveManager, which is why parallel runs are disabled. Users alice,
 * mod and bob sign in with their name plus "123", share saves from MakeSave, and read them back
 * through Gamesave objects loaded fresh by id. A test that changes server state restores it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Modio.Core;
using Modio.Core.Managers;
using Modio.Core.Xbox;
using Modio.Core.Xbox.STFSBackend;
using Modio.Pages;
using Modio.Stubs;
using Xunit;

namespace Modio.Tests
{
    /// <summary>
    /// The community service stand-in, started in-process on a free loopback port, with
    /// MODIO_SERVER pointing the program at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly ModioServer Server = new ModioServer();

        public ServerFixture()
        {
            Server.Start();
            // The variable is set first, so Globals.Initialize runs with the server's address
            // already in place.
            Environment.SetEnvironmentVariable("MODIO_SERVER", Server.BaseUrl);
            Globals.Initialize();
            Globals.Setting_AutoSignIn = true;
        }

        public void Dispose()
        {
            // Logging out leaves no saved login, as SignInAndSignOut shows, so nothing carries
            // over to a later run.
            Globals.UserManager.LogOut();
            Environment.SetEnvironmentVariable("MODIO_SERVER", null);
            Server.Dispose();
        }
    }

    /// <summary>
    /// Runs alone: it signs in and out of the shared UserManager and sets MODIO_SERVER.
    /// </summary>
    [CollectionDefinition("Server", DisableParallelization = true)]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    [Collection("Server")]
    public class ServerTests
    {
        /// <summary>
        /// Every save from MakeSave uses this title id, and the cached title info file is named
        /// after it.
        /// </summary>
        private const uint TitleId = 0x53525654;
        private readonly ModioServer server;
        private static UserManager Users { get { return Globals.UserManager; } }

        public ServerTests(ServerFixture fixture)
        {
            server = fixture.Server;
        }

        private static void SignIn(string name)
        {
            // Calling this while another user is signed in switches users without an explicit
            // logout.
            Assert.True(Users.LogIn(name, name + "123"));
        }

        /// <summary>
        /// A saved game of the test title, named "Server Test Game" in its header.
        /// </summary>
        internal static string MakeSave()
        {
            // One 5000-byte file of random data, named savegame.dat.
            string path = TestPackages.Create(TitleId, ContentTypes.SavedGame, new Dictionary<string, byte[]> { { "savegame.dat", TestPackages.RandomBytes(5000, 1) } });
            // The package is reopened to write the title name into its metadata, where the title
            // lookup test expects "Server Test Game". Closing the IO afterwards lets the file be
            // uploaded.
            STFSContentPackage package = new STFSContentPackage(path);
            package.MetaData.TitleName = "Server Test Game";
            package.Save();
            package.IO.Close();
            return path;
        }

        private static GamesaveManager.Gamesave Share(string title, bool vipOnly)
        {
            // The upload runs as whoever is signed in and throws when the server refuses; the VIP
            // and email tests rely on that exception.
            return new GamesaveManager.Gamesave(Globals.GamesaveManager.UploadGamesave(MakeSave(), title, "Made by a test", vipOnly));
        }

        private static bool Lists(GamesaveManager.SearchType type, string key, GamesaveManager.Gamesave save)
        {
            // True when a search of the given type and key returns an entry with this save's id.
            return Globals.GamesaveManager.Search(key, type).Any(s => s.Id == save.Id);
        }

        internal static void WaitFor(Func<bool> done)
        {
            // This polls for up to ten seconds, pumping Windows Forms messages every 10 ms so that
            // callbacks posted to this thread can run. The final assert fails if the condition is
            // still false when time runs out.
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        [Fact]
        public void SignInAndSignOut()
        {
            SignIn("alice");
            Assert.True(Users.IsLoggedIn);
            Assert.Equal("alice", Users.User.Username);
            Assert.False(Users.User.IsVip);

            Users.LogOut();
            Assert.False(Users.IsLoggedIn);
            // After a logout there is no saved login left, so signing in from the cache fails.
            Assert.False(Users.LoginFromCache());
        }

        [Fact]
        public void WrongPasswordIsRefused()
        {
            Users.LogOut();
            // The password is sent as the lowercase hex MD5 of its ASCII bytes.
            Assert.False(Users.LogInHashedPassword("alice", "wrong".ToAsciiBytes().MD5().ToHexString().ToLower(), true));
            Assert.False(Users.IsLoggedIn);
        }

        [Fact]
        public void NextStartSignsInFromTheSavedLogin()
        {
            SignIn("alice");

            // A second UserManager plays the part of the next program start, reading the login
            // saved by the sign-in above.
            UserManager nextStart = new UserManager();
            Assert.True(nextStart.LoginFromCache());
            Assert.Equal("alice", nextStart.User.Username);
        }

        /// <summary>
        /// Twice, so the saved login must survive the first signing in again; the second resend
        /// is an upload, whose file must be read again.
        /// </summary>
        [Fact]
        public void ExpiredSessionSignsInAgainAndResends()
        {
            SignIn("alice");
            string token = Users.User.Token;
            // The server drops alice's token, so the next request has to sign in again and be
            // retried, which yields a new token.
            server.ExpireSessions("alice");

            Globals.GamesaveManager.Search(Users.User.UserId, GamesaveManager.SearchType.User);
            Assert.NotEqual(token, Users.User.Token);

            token = Users.User.Token;
            server.ExpireSessions("alice");

            GamesaveManager.Gamesave save = Share("After expiry", false);
            Assert.NotEqual(token, Users.User.Token);
            // The returned title shows the retried upload went through.
            Assert.Equal("After expiry", save.Title);
        }

        [Fact]
        public void ShareSearchViewAndDownloadASave()
        {
            SignIn("alice");
            GamesaveManager.Gamesave save = Share("Max money", false);

            Assert.True(Lists(GamesaveManager.SearchType.RecentlyUploaded, null, save));
            // A lowercase partial key, "server test", still finds the title name "Server Test
            // Game".
            Assert.True(Lists(GamesaveManager.SearchType.GameTitle, "server test", save));
            Assert.True(Lists(GamesaveManager.SearchType.User, Users.User.UserId, save));
            Assert.Equal("alice", save.UploaderUsername);

            string downloaded = TestPackages.TempPath();
            save.Download(downloaded);
            Package package = new Package(downloaded);
            // The downloaded package carries the shared save's id in its header.
            Assert.Equal(save.Id, package.GamesavesSharerId);
            package.Close();
            // A fresh load shows the one download just made.
            Assert.Equal(1, new GamesaveManager.Gamesave(save.Id).Downloads);

            // Deleting the cached file, named by the title id as eight hex digits, makes
            // GetTitleInfo fetch from the server again.
            File.Delete(TitleInfoManager.TitleInfo.TitleInfoDirectory + "\\" + TitleId.ToString("X8") + ".txt");
            TitleInfoManager.TitleInfo title = new TitleInfoManager().GetTitleInfo(save.TitleId, true);
            Assert.Equal("Server Test Game", title.TitleName);
            // Box art arrives in the background. The pixel check against title 00000000 then shows
            // that a different image was received.
            WaitFor(() => !title.IsDownloadingImages);
            Assert.NotEqual(title.BoxArt.GetPixel(0, 0), new TitleInfoManager().GetTitleInfo("00000000", true).BoxArt.GetPixel(0, 0));
        }

        [Fact]
        public void LikeReviewAndReportASave()
        {
            SignIn("alice");
            GamesaveManager.Gamesave save = Share("To review", false);

            save.SetLike(true);
            save.Review("Works well");
            save.Report("Wrong title");

            GamesaveManager.Gamesave seen = new GamesaveManager.Gamesave(save.Id);
            Assert.True(seen.HasLiked);
            // Only alice has liked it, so the count is exactly one.
            Assert.Equal(1, seen.LikesCount);
            Assert.Equal("Works well", seen.GetLatestReviews()[0].Text);
            Assert.True(Lists(GamesaveManager.SearchType.LikedByUser, Users.User.UserId, save));
        }

        [Fact]
        public void ModeratorVerifiesFeaturesEditsAndDeletes()
        {
            SignIn("alice");
            GamesaveManager.Gamesave save = Share("To moderate", false);
            // Reported as alice, so the moderator below has a report to read.
            save.Report("Spam");

            SignIn("mod");
            save = new GamesaveManager.Gamesave(save.Id);
            // The save is still unverified here, before SetVerified.
            Assert.True(Lists(GamesaveManager.SearchType.Unverified, null, save));
            Assert.Equal("Spam", save.GetReports()[0].Details);
            save.ClearReports();
            Assert.Empty(save.GetReports());

            save.SetVerified(true);
            save.SetFeatured(true);
            save.SetDetails("Renamed", "New text", false);
            Assert.True(Lists(GamesaveManager.SearchType.Featured, null, save));
            Assert.Equal("Renamed", new GamesaveManager.Gamesave(save.Id).Title);

            save.SetDeleted(true);
            // Once deleted, the save drops out of recent uploads and appears only in the Deleted
            // listing.
            Assert.False(Lists(GamesaveManager.SearchType.RecentlyUploaded, null, save));
            Assert.True(Lists(GamesaveManager.SearchType.Deleted, null, save));
        }

        [Fact]
        public void VipOnlySaveIsRefusedToNonVip()
        {
            SignIn("mod");
            GamesaveManager.Gamesave save = Share("For VIPs", true);

            SignIn("alice");
            save = new GamesaveManager.Gamesave(save.Id);
            // Assert.Throws matches the exact type, so Download must throw a plain Exception, not
            // a subclass.
            Exception refused = Assert.Throws<Exception>(() => save.Download(TestPackages.TempPath()));
            Assert.Contains("VIP", refused.Message);

            // The flag is set on the server, and alice signs in again so the client sees it. The
            // finally block resets the flag and logs out for the other tests.
            server.SetVip("alice", true);
            try
            {
                SignIn("alice");
                new GamesaveManager.Gamesave(save.Id).Download(TestPackages.TempPath());
            }
            finally
            {
                server.SetVip("alice", false);
                Users.LogOut();
            }
        }

        [Fact]
        public void UploadWithoutConfirmedEmailIsRefused()
        {
            SignIn("bob");
            // On this server bob has not confirmed his email, so the upload throws.
            Exception refused = Assert.Throws<Exception>(() => Share("Unconfirmed", false));
            Assert.Contains("confirm your email", refused.Message);
        }

        [Fact]
        public void NewsFeedListsItemsAndNamesANewerVersion()
        {
            // Signed out, so the greeting in the feed names Guest.
            Users.LogOut();
            // The server reports 5.4 as the latest version, and the test asserts that an update is
            // then shown as available.
            server.LatestVersion = 5.4;
            byte[] update = TestPackages.RandomBytes(3000, 7);
            server.UpdateFile = TestPackages.TempPath(".exe");
            File.WriteAllBytes(server.UpdateFile, update);
            try
            {
                NewsFeedManager feed = new NewsFeedManager();
                bool changed = false;
                feed.Changed += () => changed = true;
                feed.UpdateFeeds();
                // Changed may fire later, so the wait pumps messages until it has.
                WaitFor(() => changed);

                Assert.Equal("Welcome to Modio, Guest", feed.Items[0].Title);
                Assert.True(Globals.UpdateInformation.Available);
                // The update URL must serve exactly the bytes written to UpdateFile.
                Assert.Equal(update, Misc.DownloadData(Globals.UpdateInformation.AutoUpdateUrl));
            }
            finally
            {
                server.LatestVersion = 5.3;
                server.UpdateFile = null;
                // Resetting UpdateInformation stops later tests from seeing an update.
                Globals.UpdateInformation = new Globals.UpdateInformationStruct();
            }
        }

        [Fact]
        public void ChatSendsAndReceives()
        {
            SignIn("alice");
            List<string> received = new List<string>();
            using (ChatClient chat = new ChatClient())
            {
                // The handler may run on the client's worker thread, so every access to the list
                // takes its lock.
                chat.MessageRecieved += (type, message) => { lock (received) received.Add(type + ":" + message); };
                chat.Connect();
                Assert.Contains("<title>Modio Chat</title>", chat.HtmlShell);

                chat.Send("hello there");
                // Messages come back as HTML, with the sender's name in bold.
                WaitFor(() => { lock (received) return received.Any(m => m.Contains("<b>alice:</b> hello there")); });

                // The chat page, whose browser has no document under Mono, connects and sends.
                SynchronizationContext context = SynchronizationContext.Current;
                new Form1();
                PagesTests.DropPageHandlers();
                ChatClientPage page = new ChatClientPage();
                // The old context is saved first and restored after the page closes, so the rest
                // of the test runs under it.
                SynchronizationContext.SetSynchronizationContext(new ToolDriver.ThisThread());
                // LoadChat and btnSend_Click are not public, so they are called through PagesTests
                // helpers, which also set the message box text.
                PagesTests.Call(page, "LoadChat");
                PagesTests.Field<Control>(page, "txtChatMessage").Text = "from the page";
                PagesTests.Call(page, "btnSend_Click", null, EventArgs.Empty);
                WaitFor(() => { lock (received) return received.Any(m => m.Contains("<b>alice:</b> from the page")); });
                page.Close();
                SynchronizationContext.SetSynchronizationContext(context);

                chat.Send("/quit");
                // The reply to "/quit" arrives as a type 1 message reading "closeconnection".
                WaitFor(() => { lock (received) return received.Contains("1:closeconnection"); });
            }

            // A message that comes in two reads is put together before it is handed on.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            using (ChatClient chat = new ChatClient())
            {
                chat.MessageRecieved += (type, message) => { lock (received) received.Add(type + ":" + message); };
                TcpClient client = new TcpClient();
                client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
                Socket peer = listener.AcceptSocket();
                typeof(ChatClient).GetField("client", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(chat, client);
                typeof(ChatClient).GetField("stream", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(chat, client.GetStream());
                PagesTests.Field<System.ComponentModel.BackgroundWorker>(chat, "worker").RunWorkerAsync();
                // Type 0 with length 11, but only "hello" (5 characters) is sent. The remaining 6
                // characters, " world", follow after the pause, and together they make "0:hello
                // world".
                peer.Send("0:11:hello".ToAsciiBytes());
                // The pause keeps the two sends in separate reads.
                Thread.Sleep(1200);
                peer.Send(" world".ToAsciiBytes());
                WaitFor(() => { lock (received) return received.Contains("0:hello world"); });
                peer.Close();
            }
            listener.Stop();
        }
    }
}
