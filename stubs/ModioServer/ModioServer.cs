/*
 * Stand-in for the community service that the program talks to (sign-in, shared saves, news feed,
 * title info and chat), which can't be had here. It serves the scripts under
 * http://127.0.0.1:<port>/modio/resources/ and speaks the protocol the client code speaks: GET and
 * POST values are Base64 of ASCII text, replies are '|'-separated blocks of "B64(key):B64(value);"
 * pairs, and a failure is "error:" + B64(message). Accounts come from accounts.txt beside the
 * program and news items from news.txt. Shared saves, votes, reviews, reports and sessions live
 * in memory while it runs; game names for titleinfo.php are learnt from the headers of shared
 * packages, and box art is drawn from the name. Every account answers non-VIP; only a test's call
 * to SetVip makes one VIP. Under http://127.0.0.1:<port>/images/ it also stands in for the image
 * servers outside the service (MODIO_IMAGES): a known game's gamer pictures and a gamertag's
 * avatar body are drawn, other pictures are read from the images folder beside the program.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Modio.Stubs
{
    public class ModioServer : IDisposable
    {
        public const string SessionExpired = "Your session has expired. Please sign in again.";
        private const int PageSize = 30;
        private static readonly Encoding Latin1 = Encoding.GetEncoding(28591);

        public class Account
        {
            public string Id, Name, PassMd5, Email, Title;
            public bool Confirmed, Mod, Vip;
        }

        private class Vote { public int Status; public long Time; }
        private class Review { public int Id; public Account By; public long Time; public string Text; }
        private class Report { public int Id; public Account By; public long Time; public string Details; }

        private class Save
        {
            public int Id;
            public Account By;
            public long Uploaded, Verified, Deleted, Featured;
            public string OriginalFilename, Title, Description, Info, TitleId, ContentType;
            public bool VipOnly;
            public byte[] Data;
            public List<long> Downloads = new List<long>();
            public Dictionary<string, Vote> Votes = new Dictionary<string, Vote>();
            public List<Review> Reviews = new List<Review>();
            public List<Report> Reports = new List<Report>();
            public int Likes { get { return Votes.Values.Count(v => v.Status == 1); } }
            public int Dislikes { get { return Votes.Values.Count(v => v.Status == -1); } }
        }

        private readonly object sync = new object();
        private readonly string dataDirectory = AppDomain.CurrentDomain.BaseDirectory;
        private readonly List<Account> accounts = new List<Account>();
        private readonly List<Save> saves = new List<Save>();
        private readonly Dictionary<string, Account> sessions = new Dictionary<string, Account>();
        private readonly Dictionary<string, Account> chatTickets = new Dictionary<string, Account>();
        private readonly Dictionary<string, string> titleNames = new Dictionary<string, string>();
        private int lastId;
        private HttpListener http;
        private ChatServer chat;

        public int Port { get; private set; }
        public string BaseUrl { get { return "http://127.0.0.1:" + Port + "/modio/resources/"; } }
        public string ImagesUrl { get { return "http://127.0.0.1:" + Port + "/images/"; } }

        /// <summary>
        /// The version the news feed announces; above the program's 5.3 it offers the update.
        /// </summary>
        public double LatestVersion { get; set; }

        /// <summary>
        /// A file the news feed offers as the update download (autoUpdateUrl), served under
        /// update/; null offers none.
        /// </summary>
        public string UpdateFile { get; set; }

        /// <summary>
        /// Port 0 picks a free loopback port. accounts.txt and news.txt are read from the folder of
        /// this program.
        /// </summary>
        public ModioServer(int port = 0)
        {
            LatestVersion = 5.3;
            if (port == 0)
            {
                TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            foreach (string line in DataLines("accounts.txt"))
            {
                string[] f = line.Split('|');
                accounts.Add(new Account { Id = f[0], Name = f[1], PassMd5 = f[2].ToLowerInvariant(), Email = f[3], Confirmed = f[4] == "1", Mod = f[5] == "1", Title = f[6] });
            }
        }

        public void Start()
        {
            chat = new ChatServer(RedeemTicket);
            http = new HttpListener();
            http.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            http.Start();
            new Thread(() =>
            {
                while (http.IsListening)
                {
                    try
                    {
                        HttpListenerContext ctx = http.GetContext();
                        ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
                    }
                    catch { }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            try { http.Stop(); http.Close(); } catch { }
            if (chat != null)
                chat.Dispose();
        }

        /// <summary>Makes an account VIP or not; for tests only, no request or file can.</summary>
        public void SetVip(string username, bool vip)
        {
            lock (sync)
                FindAccount(username).Vip = vip;
        }

        /// <summary>Ends every session of an account, as the service does when one times out.</summary>
        public void ExpireSessions(string username)
        {
            lock (sync)
                foreach (string token in sessions.Where(s => s.Value.Name == username).Select(s => s.Key).ToList())
                    sessions.Remove(token);
        }

        private Account FindAccount(string username)
        {
            return accounts.FirstOrDefault(a => string.Equals(a.Name, username, StringComparison.OrdinalIgnoreCase));
        }

        private IEnumerable<string> DataLines(string file)
        {
            string path = Path.Combine(dataDirectory, file);
            if (!File.Exists(path))
                return new string[0];
            return File.ReadAllLines(path).Where(l => l.Trim() != "" && !l.StartsWith("#"));
        }

        private class ServerError : Exception
        {
            public ServerError(string message) : base(message) { }
        }

        private void Serve(HttpListenerContext ctx)
        {
            byte[] reply;
            string type = "text/plain";
            try
            {
                reply = Route(ctx.Request, ref type);
            }
            catch (Exception ex)
            {
                reply = Encoding.ASCII.GetBytes("error:" + B64(ex is ServerError ? ex.Message : "Server error: " + ex.Message));
            }
            try
            {
                // A picture the image servers don't have is missing, as on the web.
                ctx.Response.StatusCode = reply == null ? 404 : 200;
                reply = reply ?? new byte[0];
                ctx.Response.ContentType = type;
                ctx.Response.ContentLength64 = reply.Length;
                ctx.Response.OutputStream.Write(reply, 0, reply.Length);
                ctx.Response.Close();
            }
            catch { }
        }

        private byte[] Route(HttpListenerRequest req, ref string type)
        {
            string raw = req.RawUrl;
            int q = raw.IndexOf('?');
            string path = q < 0 ? raw : raw.Substring(0, q);
            string script = path.Substring(path.LastIndexOf('/') + 1);
            Dictionary<string, string> get = ParseArgs(q < 0 ? "" : raw.Substring(q + 1));

            MemoryStream body = new MemoryStream();
            req.InputStream.CopyTo(body);
            Dictionary<string, string> post;
            string fileName = null;
            byte[] file = null;
            if ((req.ContentType ?? "").StartsWith("multipart/form-data"))
                post = ParseMultipart(Latin1.GetString(body.ToArray()), req.ContentType, out fileName, out file);
            else
                post = ParseArgs(Latin1.GetString(body.ToArray()));

            lock (sync)
            {
                if (path.StartsWith("/images/"))
                {
                    type = "application/octet-stream";
                    return Image(Uri.UnescapeDataString(path.Substring(8)).Split('/'));
                }
                if (script == "feed.php")
                {
                    type = "text/xml";
                    return Encoding.UTF8.GetBytes(Feed(req.Url));
                }
                if (UpdateFile != null && path.EndsWith("/update/" + script))
                {
                    type = "application/octet-stream";
                    return File.ReadAllBytes(UpdateFile);
                }
                if (script == "titleinfo.php")
                    return Text(TitleInfo(Arg(get, post, "titleid"), Arg(get, post, "search")));
                if (path.EndsWith("/boxart/" + script))
                {
                    type = "image/png";
                    return BoxArt(Path.GetFileNameWithoutExtension(script));
                }
                if (script == "login.php")
                    return Text(Login(Arg(get, post, "username"), Arg(get, post, "passwordhash")));

                Account caller = Caller(req);
                if (script == "chat_login.php")
                    return Text(ChatLogin(Need(caller)));
                if (script == "gamesaves.php")
                {
                    if (Arg(get, post, "mode") == "download")
                        return Download(FindSave(get), caller);
                    return Text(Gamesaves(Arg(get, post, "mode"), get, post, fileName, file, caller));
                }
                throw new ServerError("Unknown script: " + script);
            }
        }

        // ---- encoding ----

        private static string B64(object value)
        {
            return Convert.ToBase64String(Encoding.ASCII.GetBytes(Convert.ToString(value, CultureInfo.InvariantCulture)));
        }

        private static string UnB64(string value)
        {
            return Encoding.ASCII.GetString(Convert.FromBase64String(value)).Replace("\r\n", "\n");
        }

        /// <summary>One reply block from key/value pairs: "B64(k):B64(v);..."</summary>
        private static string Block(params object[] pairs)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pairs.Length; i += 2)
                sb.Append(B64(pairs[i])).Append(':').Append(B64(pairs[i + 1])).Append(';');
            return sb.ToString();
        }

        private static byte[] Text(string reply)
        {
            return Encoding.UTF8.GetBytes(reply);
        }

        /// <summary>Raw "k=B64(v)&..." text; '+' stays '+', only the first '=' splits.</summary>
        private static Dictionary<string, string> ParseArgs(string raw)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            foreach (string pair in raw.Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    args[pair.Substring(0, eq)] = UnB64(pair.Substring(eq + 1).Trim());
            }
            return args;
        }

        /// <summary>Form fields (Base64) and the "file" part of a multipart body, LF or CRLF lines.</summary>
        private static Dictionary<string, string> ParseMultipart(string body, string contentType, out string fileName, out byte[] file)
        {
            Dictionary<string, string> args = new Dictionary<string, string>();
            fileName = null;
            file = null;
            string boundary = "--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"');
            foreach (string part in body.Split(new[] { boundary }, StringSplitOptions.None))
            {
                int headEnd = part.IndexOf("\r\n\r\n");
                int skip = 4;
                if (headEnd < 0 || (part.IndexOf("\n\n") >= 0 && part.IndexOf("\n\n") < headEnd))
                {
                    headEnd = part.IndexOf("\n\n");
                    skip = 2;
                }
                if (headEnd < 0)
                    continue;
                string head = part.Substring(0, headEnd);
                string content = part.Substring(headEnd + skip);
                // The line break before the next boundary is the one the headers use.
                if (content.EndsWith(skip == 4 ? "\r\n" : "\n"))
                    content = content.Substring(0, content.Length - skip / 2);
                string name = HeaderValue(head, "name");
                if (name == null)
                    continue;
                if (name == "file")
                {
                    fileName = HeaderValue(head, "filename") ?? "";
                    fileName = fileName.Substring(Math.Max(fileName.LastIndexOf('\\'), fileName.LastIndexOf('/')) + 1);
                    file = Latin1.GetBytes(content);
                }
                else
                    args[name] = UnB64(content.Trim());
            }
            return args;
        }

        private static string HeaderValue(string head, string key)
        {
            int i = head.IndexOf(" " + key + "=\"");
            if (i < 0)
                return null;
            i += key.Length + 3;
            return head.Substring(i, head.IndexOf('"', i) - i);
        }

        private static string Arg(Dictionary<string, string> get, Dictionary<string, string> post, string key)
        {
            string value;
            if (post.TryGetValue(key, out value) || get.TryGetValue(key, out value))
                return value;
            return "";
        }

        private static long Now()
        {
            return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        // ---- sign-in ----

        private string Login(string username, string passwordHash)
        {
            Account a = FindAccount(username);
            if (a == null || a.PassMd5 != passwordHash.ToLowerInvariant())
                throw new ServerError("Invalid username or password.");
            string token = Guid.NewGuid().ToString("N");
            sessions[token] = a;
            return Block("userid", a.Id, "username", a.Name, "usertitle", a.Title, "email", a.Email,
                "usergroupid", a.Confirmed ? (a.Mod ? "7" : "2") : "3", "avatarurl", "",
                "isvip", a.Vip ? "True" : "False", "ismod", a.Mod ? "True" : "False", "token", token, "notice", "");
        }

        /// <summary>The account of a request's Token/Userid/Passhash headers; null for a guest ("0").</summary>
        private Account Caller(HttpListenerRequest req)
        {
            string token = req.Headers["Token"] ?? "0";
            if (token == "0")
                return null;
            Account a;
            if (!sessions.TryGetValue(token, out a) || a.Id != req.Headers["Userid"] || a.PassMd5 != (req.Headers["Passhash"] ?? "").ToLowerInvariant())
                throw new ServerError(SessionExpired);
            return a;
        }

        private static Account Need(Account caller)
        {
            if (caller == null)
                throw new ServerError("You must be signed in to do that.");
            return caller;
        }

        private static Account NeedMod(Account caller)
        {
            if (!Need(caller).Mod)
                throw new ServerError("You must be a moderator to do that.");
            return caller;
        }

        // ---- chat ----

        private string ChatLogin(Account caller)
        {
            string ticket = Guid.NewGuid().ToString("N");
            chatTickets[ticket] = caller;
            string shell = "<html><head><title>Modio Chat</title></head><body style=\"font-family:sans-serif;font-size:12px\">"
                + "<p>Signed in as " + ChatServer.Html(caller.Name) + ".</p></body></html>";
            return Block("ticketid", ticket, "host", "127.0.0.1", "port", chat.Port, "shell", shell);
        }

        private Account RedeemTicket(string ticket)
        {
            lock (sync)
            {
                Account a;
                if (chatTickets.TryGetValue(ticket, out a))
                    chatTickets.Remove(ticket);
                return a;
            }
        }

        // ---- news feed ----

        private string Feed(Uri at)
        {
            StringBuilder x = new StringBuilder("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n<rss version=\"2.0\"><channel>");
            x.Append("<title>Modio</title><latestVersion>" + LatestVersion.ToString(CultureInfo.InvariantCulture) + "</latestVersion>");
            if (LatestVersion > 5.3)
                x.Append("<updateInfo>" + Xml("Modio " + LatestVersion.ToString(CultureInfo.InvariantCulture) + " is available.\\nUpdate to keep sharing and searching saves.") + "</updateInfo><updateInfoUrl>http://www.modcommunity.example/community/</updateInfoUrl>");
            if (UpdateFile != null)
                x.Append("<autoUpdateUrl>" + Xml(new Uri(at, "update/" + Path.GetFileName(UpdateFile)).AbsoluteUri) + "</autoUpdateUrl>");
            long date = File.GetLastWriteTime(Path.Combine(dataDirectory, "news.txt")).Ticks;
            foreach (string line in DataLines("news.txt"))
            {
                string[] f = line.Split('|');
                x.Append("<item><title>" + Xml(f[0]) + "</title><description>" + Xml(f[1]) + "</description><link>" + Xml(f[2])
                    + "</link><date>" + date + "</date><size>" + f[3] + "</size></item>");
                date -= TimeSpan.TicksPerMinute;
            }
            return x.Append("</channel></rss>").ToString();
        }

        private static string Xml(string s)
        {
            return System.Security.SecurityElement.Escape(s);
        }

        // ---- shared saves ----

        private Save FindSave(Dictionary<string, string> get)
        {
            string id;
            get.TryGetValue("id", out id);
            Save s = saves.FirstOrDefault(x => x.Id.ToString() == id);
            if (s == null)
                throw new ServerError("This save does not exist.");
            return s;
        }

        private static bool CanEdit(Save s, Account caller)
        {
            return caller != null && (caller.Mod || caller == s.By);
        }

        private string SaveBlock(Save s, Account caller)
        {
            long week = Now() - 7 * 24 * 3600;
            Vote mine = null;
            if (caller != null)
                s.Votes.TryGetValue(caller.Id, out mine);
            return Block("id", s.Id, "uploaded_time", s.Uploaded, "uploaded_by", s.By.Id, "uploaded_by_username", s.By.Name,
                "uploaded_by_usertitle", s.By.Title, "verified_time", s.Verified, "deleted_time", s.Deleted, "featured_time", s.Featured,
                "original_filename", s.OriginalFilename, "size", s.Data.Length, "title", s.Title, "description", s.Description,
                "processed_result", s.Info, "titleid", s.TitleId, "content_type", s.ContentType, "vip_only", s.VipOnly ? 1 : 0,
                "downloads", s.Downloads.Count, "downloads_week", s.Downloads.Count(t => t > week),
                "points_week", s.Votes.Values.Where(v => v.Time > week).Sum(v => v.Status), "likes_count", s.Likes, "dislikes_count", s.Dislikes,
                "has_liked", mine != null && mine.Status == 1 ? 1 : 0, "has_disliked", mine != null && mine.Status == -1 ? 1 : 0);
        }

        private string ReviewBlock(Save s, Review r)
        {
            Vote v;
            s.Votes.TryGetValue(r.By.Id, out v);
            return Block("review_id", r.Id, "review_userid", r.By.Id, "review_username", r.By.Name, "review_usertitle", r.By.Title,
                "review_time", r.Time, "review_text", r.Text, "has_liked", v != null && v.Status == 1 ? 1 : 0, "has_disliked", v != null && v.Status == -1 ? 1 : 0);
        }

        private static string Limit(string text, int max)
        {
            return text.Length > max ? text.Substring(0, max) : text;
        }

        private string Gamesaves(string mode, Dictionary<string, string> get, Dictionary<string, string> post, string fileName, byte[] file, Account caller)
        {
            switch (mode)
            {
                case "upload":
                    return Upload(Need(caller), Arg(get, post, "title"), Arg(get, post, "description"), Arg(get, post, "viponly") == "1", fileName, file);
                case "search":
                    int page;
                    int.TryParse(Arg(get, post, "page"), out page);
                    return Search(Arg(get, post, "type"), Arg(get, post, "key"), page, caller);
                case "deletereview":
                    foreach (Save owner in saves)
                    {
                        Review r = owner.Reviews.FirstOrDefault(x => x.Id.ToString() == Arg(get, post, "reviewid"));
                        if (r == null)
                            continue;
                        if (!Need(caller).Mod && caller != r.By)
                            throw new ServerError("You can only delete your own reviews.");
                        owner.Reviews.Remove(r);
                        return "";
                    }
                    throw new ServerError("This review does not exist.");
            }

            Save s = FindSave(get);
            if (s.Deleted != 0 && !CanEdit(s, caller))
                throw new ServerError("This save has been deleted.");
            switch (mode)
            {
                case "get":
                    return SaveBlock(s, caller);
                case "setlike":
                    Need(caller);
                    if (s.VipOnly && !caller.Vip)
                        throw new ServerError("You can't vote on a VIP save, since you're not VIP.");
                    int status = Math.Max(-1, Math.Min(1, int.Parse(Arg(get, post, "status"))));
                    if (status == 0)
                        s.Votes.Remove(caller.Id);
                    else
                        s.Votes[caller.Id] = new Vote { Status = status, Time = Now() };
                    return "";
                case "edit":
                    if (!CanEdit(s, caller))
                        throw new ServerError("You must be the owner of a save or a moderator to edit it.");
                    s.Title = Limit(Arg(get, post, "title"), 30);
                    s.Description = Limit(Arg(get, post, "description"), 10000);
                    s.VipOnly = Arg(get, post, "vip_only") == "1";
                    return SaveBlock(s, caller);
                case "feature":
                case "unfeature":
                    NeedMod(caller);
                    s.Featured = mode == "feature" ? Now() : 0;
                    return "";
                case "verify":
                case "unverify":
                    NeedMod(caller);
                    s.Verified = mode == "verify" ? Now() : 0;
                    return "";
                case "delete":
                case "undelete":
                    if (!CanEdit(s, caller))
                        throw new ServerError("You must be the owner of a save or a moderator to delete it.");
                    s.Deleted = mode == "delete" ? Now() : 0;
                    return "";
                case "report":
                    string details = Arg(get, post, "details").Trim();
                    if (details == "" || details.Length > 250)
                        throw new ServerError("The details must be 1 to 250 characters long.");
                    s.Reports.Add(new Report { Id = ++lastId, By = Need(caller), Time = Now(), Details = details });
                    return "";
                case "getreports":
                    NeedMod(caller);
                    return string.Join("|", s.Reports.Select(r => Block("report_id", r.Id, "reported_by", r.By.Id,
                        "reported_by_username", r.By.Name, "time", r.Time, "details", r.Details)));
                case "clearreports":
                    NeedMod(caller);
                    s.Reports.Clear();
                    return "";
                case "getreviews":
                    long before = get.ContainsKey("before") ? long.Parse(get["before"]) : long.MaxValue;
                    return string.Join("|", s.Reviews.Where(r => r.Time < before).OrderByDescending(r => r.Time).ThenByDescending(r => r.Id)
                        .Take(PageSize).Select(r => ReviewBlock(s, r)));
                case "review":
                    if (!Need(caller).Confirmed)
                        throw new ServerError("You must have confirmed your email address in order to review a save.");
                    if (s.VipOnly && !caller.Vip)
                        throw new ServerError("You can't leave a review on a VIP save, since you're not VIP.");
                    string text = Arg(get, post, "review_text").Trim();
                    if (text == "" || text.Length > 500)
                        throw new ServerError("The review must be 1 to 500 characters long.");
                    Review review = new Review { Id = ++lastId, By = caller, Time = Now(), Text = text };
                    s.Reviews.Add(review);
                    return ReviewBlock(s, review);
            }
            throw new ServerError("Unknown mode: " + mode);
        }

        private string Upload(Account caller, string title, string description, bool vipOnly, string fileName, byte[] file)
        {
            if (!caller.Confirmed)
                throw new ServerError("In order to share a save you must first confirm your email address.");
            // An STFS package: "CON " magic, content type at 0x344, title id at 0x360,
            // display name at 0x411 and title name at 0x1691 (UTF-16 big-endian).
            if (file == null || file.Length < 0x1700 || Encoding.ASCII.GetString(file, 0, 4) != "CON ")
                throw new ServerError("Only CON files can be shared with others.");
            string contentType = BitConverter.ToString(file, 0x344, 4).Replace("-", "");
            if (contentType != "00000001")
                throw new ServerError("Only saved games can be shared with others.");
            Save s = new Save
            {
                Id = ++lastId, By = caller, Uploaded = Now(), OriginalFilename = fileName, Data = file,
                Title = Limit(title, 30), Description = Limit(description, 10000), VipOnly = vipOnly,
                TitleId = BitConverter.ToString(file, 0x360, 4).Replace("-", ""), ContentType = contentType,
                Info = "Display name: " + HeaderString(file, 0x411, 0x80)
            };
            // A moderator's upload needs no check by another moderator.
            s.Verified = caller.Mod ? s.Uploaded : 0;
            string titleName = HeaderString(file, 0x1691, 0x80);
            if (titleName != "")
                titleNames[s.TitleId] = titleName;
            saves.Add(s);
            return Block("id", s.Id, "notice", "");
        }

        private static string HeaderString(byte[] data, int offset, int length)
        {
            return Encoding.BigEndianUnicode.GetString(data, offset, length).Split('\0')[0].Trim();
        }

        // ---- title info: names learnt from the headers of shared packages ----

        private string TitleInfo(string titleId, string search)
        {
            if (titleId == "")
                return string.Join("|", titleNames.Where(t => Contains(t.Value, search))
                    .OrderBy(t => t.Value.Equals(search, StringComparison.OrdinalIgnoreCase) ? 0 : t.Value.StartsWith(search, StringComparison.OrdinalIgnoreCase) ? 1 : 2)
                    .ThenBy(t => t.Value).Select(t => Block("titleid", t.Key, "titlename", t.Value)));
            titleId = titleId.ToUpperInvariant();
            bool known = titleNames.ContainsKey(titleId);
            return Block("titleid", titleId, "titlename", known ? titleNames[titleId] : "", "boxart", known ? BaseUrl + "boxart/" + titleId + ".png" : "");
        }

        /// <summary>A box art picture drawn from the title's name, in a colour taken from its id.</summary>
        private byte[] BoxArt(string titleId)
        {
            string name;
            if (!titleNames.TryGetValue(titleId.ToUpperInvariant(), out name))
                throw new ServerError("Unknown title.");
            using (Bitmap art = new Bitmap(120, 168))
            using (Graphics g = Graphics.FromImage(art))
            using (Font font = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold))
            {
                g.Clear(TitleColour(titleId));
                g.DrawString(name, font, Brushes.White, new RectangleF(6, 6, 108, 156));
                return Png(art);
            }
        }

        private static Color TitleColour(string titleId)
        {
            int id = int.Parse(titleId, NumberStyles.HexNumber);
            return Color.FromArgb(255, (id >> 16) & 0x7F, (id >> 8) & 0x7F, id & 0x7F);
        }

        private static byte[] Png(Bitmap picture)
        {
            MemoryStream png = new MemoryStream();
            picture.Save(png, ImageFormat.Png);
            return png.ToArray();
        }

        // ---- image servers: gamer pictures, avatars, other pictures ----

        /// <summary>The gamer pictures of a game: large ids 0x20000 up, each with a small one 0x10000 lower.</summary>
        private const int GamerPictures = 6;

        /// <summary>
        /// A picture by its path under /images/: a gamer picture (global/t.&lt;titleid&gt;/tile/0/&lt;imageid&gt;)
        /// of a game whose name is known, an avatar body (avatar/&lt;gamertag&gt;/avatar-body.png), or a
        /// file of the images folder; null when there is none.
        /// </summary>
        private byte[] Image(string[] p)
        {
            uint id;
            if (p.Length == 5 && p[0] == "global" && p[1].StartsWith("t.") && p[2] == "tile" && titleNames.ContainsKey(p[1].Substring(2).ToUpperInvariant())
                && uint.TryParse(p[4], NumberStyles.HexNumber, null, out id) && (id >> 16 == 1 || id >> 16 == 2) && (id & 0xFFFF) < GamerPictures)
                return GamerPicture(p[1].Substring(2), (int)(id & 0xFFFF), id >> 16 == 2 ? 64 : 32);
            if (p.Length == 3 && p[0] == "avatar" && p[2] == "avatar-body.png")
                return AvatarBody(p[1]);
            string file = Path.Combine(dataDirectory, "images", Path.Combine(p));
            return File.Exists(file) ? File.ReadAllBytes(file) : null;
        }

        /// <summary>A picture in the title's colour with its number, large (64) or small (32).</summary>
        private static byte[] GamerPicture(string titleId, int number, int size)
        {
            using (Bitmap picture = new Bitmap(size, size))
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font(FontFamily.GenericSansSerif, size / 2, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.Clear(TitleColour(titleId));
                g.FillEllipse(Brushes.White, size / 8, size / 8, size * 3 / 4, size * 3 / 4);
                g.DrawString((number + 1).ToString(), font, Brushes.Black, new RectangleF(0, 0, size, size),
                    new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center });
                return Png(picture);
            }
        }

        /// <summary>A standing figure on a clear background, its clothes in a colour taken from the gamertag.</summary>
        private static byte[] AvatarBody(string gamertag)
        {
            int c = gamertag.ToLowerInvariant().Aggregate(17, (h, ch) => h * 31 + ch);
            using (Bitmap body = new Bitmap(150, 300))
            using (Graphics g = Graphics.FromImage(body))
            using (Brush clothes = new SolidBrush(Color.FromArgb(255, (c >> 16) & 0xFF, (c >> 8) & 0xFF, c & 0xFF)))
            {
                g.FillEllipse(Brushes.PeachPuff, 50, 10, 50, 60);
                g.FillRectangle(clothes, 40, 75, 70, 110);
                g.FillRectangle(clothes, 20, 80, 18, 90);
                g.FillRectangle(clothes, 112, 80, 18, 90);
                g.FillRectangle(Brushes.DimGray, 45, 185, 27, 105);
                g.FillRectangle(Brushes.DimGray, 78, 185, 27, 105);
                return Png(body);
            }
        }

        private string Search(string type, string key, int page, Account caller)
        {
            long week = Now() - 7 * 24 * 3600;
            Func<Save, int> points = s => s.Likes - s.Dislikes;
            Func<Save, int> pointsWeek = s => s.Votes.Values.Where(v => v.Time > week).Sum(v => v.Status);
            IEnumerable<Save> found = saves.Where(s => s.Deleted == 0).OrderByDescending(s => s.Id);
            switch (type)
            {
                case "downloads": found = found.OrderByDescending(s => s.Downloads.Count); break;
                case "downloads_week": found = found.OrderByDescending(s => s.Downloads.Count(t => t > week)); break;
                case "featured": found = found.Where(s => s.Featured != 0).OrderByDescending(s => s.Featured); break;
                case "user": found = found.Where(s => s.By.Id == key); break;
                case "userliked": found = found.Where(s => s.Votes.Any(v => v.Key == key && v.Value.Status == 1)); break;
                case "game": found = found.Where(s => s.TitleId.ToLowerInvariant() == key.ToLowerInvariant()); break;
                case "title": found = found.Where(s => Contains(s.Title, key) || Contains(s.Description, key)); break;
                case "gametitle": found = found.Where(s => titleNames.ContainsKey(s.TitleId) && Contains(titleNames[s.TitleId], key)); break;
                case "points": found = found.OrderByDescending(points); break;
                case "points_vip": found = found.Where(s => s.VipOnly).OrderByDescending(points); break;
                case "points_week": found = found.OrderByDescending(pointsWeek); break;
                case "points_week_vip": found = found.Where(s => s.VipOnly).OrderByDescending(pointsWeek); break;
                case "unverified": NeedMod(caller); found = found.Where(s => s.Verified == 0); break;
                case "deleted": NeedMod(caller); found = saves.Where(s => s.Deleted != 0).OrderByDescending(s => s.Deleted); break;
                // Saves others reported, most reported first.
                case "spamdetector": NeedMod(caller); found = found.Where(s => s.Reports.Count > 0).OrderByDescending(s => s.Reports.Count); break;
            }
            return string.Join("|", found.Skip(page * PageSize).Take(PageSize).Select(s => SaveBlock(s, caller)));
        }

        private static bool Contains(string text, string key)
        {
            return text.IndexOf(key, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        private byte[] Download(Save s, Account caller)
        {
            Need(caller);
            if (s.Deleted != 0 && !CanEdit(s, caller))
                throw new ServerError("This save has been deleted.");
            if (s.VipOnly && !caller.Vip && !CanEdit(s, caller))
                throw new ServerError("You must be a VIP member to download this save.");
            s.Downloads.Add(Now());
            return s.Data;
        }
    }
}
