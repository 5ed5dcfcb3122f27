/*
 * Stand-in for the community service's chat server, which ChatClient (src/Pages/Modio.cs) talks
 * to after chat_login.php. A client first writes its 32-character ticket, then each line it
 * writes arrives as one chunk of ASCII text. The server writes frames "<type>:<length>:<message>":
 * type 0 carries an HTML fragment for the chat view, and "1:15:closeconnection" tells the client to
 * close. Each frame goes out whole in one write. The line "/quit" asks the server to close.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Modio.Stubs
{
    public class ChatServer : IDisposable
    {
        private const int TicketLength = 32;

        private class Member
        {
            public ModioServer.Account Account;
            public TcpClient Client;
        }

        private readonly TcpListener listener;
        private readonly Func<string, ModioServer.Account> redeemTicket;
        private readonly List<Member> members = new List<Member>();

        public int Port { get; private set; }

        public ChatServer(Func<string, ModioServer.Account> redeemTicket)
        {
            this.redeemTicket = redeemTicket;
            listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                while (true)
                {
                    try
                    {
                        TcpClient client = listener.AcceptTcpClient();
                        new Thread(() => Talk(client)) { IsBackground = true }.Start();
                    }
                    catch
                    {
                        return;
                    }
                }
            }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            listener.Stop();
            lock (members)
                foreach (Member m in members)
                    m.Client.Close();
        }

        public static string Html(string text)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char c in text)
                sb.Append(c == '<' ? "&lt;" : c == '>' ? "&gt;" : c == '&' ? "&amp;" : c == '"' ? "&quot;" : c > 126 || c < 32 ? "&#" + (int)c + ";" : c.ToString());
            return sb.ToString();
        }

        private void Talk(TcpClient client)
        {
            Member me = null;
            try
            {
                NetworkStream stream = client.GetStream();
                byte[] buffer = new byte[4096];
                string pending = "";
                while (true)
                {
                    int read = stream.Read(buffer, 0, buffer.Length);
                    if (read <= 0)
                        break;
                    pending += Encoding.ASCII.GetString(buffer, 0, read);
                    if (me == null)
                    {
                        if (pending.Length < TicketLength)
                            continue;
                        ModioServer.Account account = redeemTicket(pending.Substring(0, TicketLength));
                        pending = pending.Substring(TicketLength);
                        if (account == null)
                        {
                            Write(client, 1, "closeconnection");
                            break;
                        }
                        me = new Member { Account = account, Client = client };
                        lock (members)
                            members.Add(me);
                        Broadcast("<div><i>" + Html(account.Name) + " joined the chat.</i></div>");
                    }
                    if (pending != "")
                        Said(me, pending);
                    pending = "";
                }
            }
            catch { }
            client.Close();
            if (me != null)
            {
                lock (members)
                    members.Remove(me);
                Broadcast("<div><i>" + Html(me.Account.Name) + " left the chat.</i></div>");
            }
        }

        private void Said(Member me, string line)
        {
            line = line.Trim();
            if (line == "/quit")
            {
                Write(me.Client, 1, "closeconnection");
                return;
            }
            string name = Html(me.Account.Name) + (me.Account.Mod ? " (mod)" : "");
            Broadcast("<div><b>" + name + ":</b> " + Html(line) + "</div>");
        }

        private void Broadcast(string html)
        {
            List<Member> all;
            lock (members)
                all = members.ToList();
            foreach (Member m in all)
                Write(m.Client, 0, html);
        }

        private static void Write(TcpClient client, int type, string message)
        {
            byte[] frame = Encoding.ASCII.GetBytes(type + ":" + message.Length + ":" + message);
            try
            {
                lock (client)
                    client.GetStream().Write(frame, 0, frame.Length);
            }
            catch { }
        }
    }
}
