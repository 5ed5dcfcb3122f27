/*
 * Two tab pages and the TCP chat client one of them drives. ChatClientPage calls
 * ChatClient.Connect when the page loads or the user manager reports a sign-in. Connect takes a
 * host, port, ticket and HTML shell from a login request, opens a socket, sends the ticket and
 * starts a background worker. The worker polls the socket and splits incoming text into
 * "type:length:body" frames, and MessageRecieved hands each frame to the page. The page marshals
 * each frame onto the browser's thread and appends it as HTML, and it counts unread frames while
 * the tab is not selected. DeviceExplorer shows the current device's filesystem and reloads it on
 * each DeviceManager change, the first time from a 100 ms timer started on Load.
 */
namespace Modio.Pages
{
    /// <summary>
    /// Chat tab that owns one ChatClient for its whole life, shows received frames in an embedded
    /// browser, and covers the page with a status overlay while connecting or disconnected.
    /// </summary>
    public class ChatClientPage : Modio.Core.Controls.TabControl.TabPage
    {
        private ChatClient client;
        private System.Drawing.Bitmap notificationIcon;
        private System.Drawing.Bitmap icon;
        /// <summary>
        /// Window state seen at the previous SizeChanged, used to detect a restore from minimized.
        /// </summary>
        private System.Windows.Forms.FormWindowState lastState;
        /// <summary>
        /// Frames received while the tab was deselected; reset to zero on selection and shown in
        /// the title.
        /// </summary>
        private int unreadMessages;
        private bool selected;
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CorePanel corePanel1;
        private Modio.Core.Controls.CorePanel corePanel2;
        private Modio.Core.Controls.CoreButton btnSend;
        private Modio.Core.Controls.CoreTextBox txtChatMessage;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private System.Windows.Forms.Panel statusPanel;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        /// <summary>
        /// Unhooks the two global events subscribed in the constructor; as long as a subscription
        /// remains, the global publishers keep this page reachable and keep calling its handlers.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            Modio.Core.Globals.UserManager.StatusChanged -= new Modio.Core.Managers.UserManager.LoggedInChangedEvent(this.UserManager_StatusChanged);
            Modio.Core.Globals.MainForm.SizeChanged -= new System.EventHandler(this.MainForm_SizeChanged);
            // The two tinted bitmaps are owned here; the designer resource image was already
            // released in the constructor.
            this.notificationIcon.Dispose();
            this.icon.Dispose();

            if (this.client != null)
            {
                this.client.Dispose();
            }
        }

        /// <summary>
        /// InitializeComponent must run first, because it creates webBrowser1 and supplies the
        /// Image that the constructor tints below.
        /// </summary>
        public ChatClientPage()
        {

            this.InitializeComponent();
            Modio.Core.Globals.MainForm.SizeChanged += new System.EventHandler(this.MainForm_SizeChanged);
            this.client = new ChatClient();
            this.SingleInstance = true;

            Modio.Core.Globals.UserManager.StatusChanged += new Modio.Core.Managers.UserManager.LoggedInChangedEvent(this.UserManager_StatusChanged);

            this.client.MessageRecieved += new ChatClient.ChatClientRecievedEvent(this.client_MessageRecieved);
            this.webBrowser1.DocumentTitleChanged += new System.EventHandler(this.webBrowser1_DocumentTitleChanged);
            this.client.ConnectionClosed += new ChatClient.ChatClientEvent(this.client_ConnectionClosed);

            //Tint our icons (for the dark theme)

            this.icon = Modio.BitmapExtensions.Tint(this.Image, Modio.Core.Globals.Theme.ControlText.Color, 100f);
            // Red variant, swapped in by SetTitle whenever unreadMessages is above zero.
            this.notificationIcon = Modio.BitmapExtensions.Tint(this.Image, System.Drawing.Color.Red, 30f);
            // The designer image is released once both tinted variants exist, and the normal
            // variant takes its place.
            this.Image.Dispose();
            this.Image = this.icon;
        }

        private void MainForm_SizeChanged(object sender, System.EventArgs e)
        {
            // Acts only on a Minimized-to-Normal transition; other size changes just update
            // lastState.
            if (this.lastState == System.Windows.Forms.FormWindowState.Minimized && Modio.Core.Globals.MainForm.WindowState == System.Windows.Forms.FormWindowState.Normal && this.webBrowser1.Document != null)
            {
                // Scrolls to the bottom: content height minus view height, e.g. 1000 - 167 = 833.
                this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height - this.webBrowser1.Height);
            }

            this.lastState = Modio.Core.Globals.MainForm.WindowState;
        }

        /// <summary>
        /// While a login is in progress nothing happens; a finished logout closes the tab, and a
        /// finished login (re)loads the chat.
        /// </summary>
        private void UserManager_StatusChanged()
        {
            if (Modio.Core.Globals.UserManager.IsLoggingIn)
            {
                return;
            }

            if (!Modio.Core.Globals.UserManager.IsLoggedIn)
            {
                this.Close();
                return;
            }
            else
            {
                this.LoadChat();
            }
        }

        /// <summary>
        /// Selecting the tab clears the unread count, so SetTitle restores the plain icon and
        /// title.
        /// </summary>
        internal override void OnSelected()
        {
            base.OnSelected();
            this.selected = true;
            this.unreadMessages = 0;
            this.SetTitle();
        }

        internal override void OnDeselected()
        {
            base.OnDeselected();

            this.selected = false;
            this.SetTitle();
        }

        /// <summary>
        /// Starts from the browser's document title; the catch covers a null Document, falling back
        /// to "Chat". With 150 unread, the title becomes "(99+) &lt;title&gt;" and the red icon is
        /// used; with 0, the plain title and normal icon are used.
        /// </summary>
        private void SetTitle()
        {
            try
            {
                this.Title = this.webBrowser1.Document.Title;
            }
            catch
            {
                this.Title = "Chat";
            }

            string unreadMessagesS = this.unreadMessages.ToString();
            if (this.unreadMessages > 99)
            {
                unreadMessagesS = "99+";
            }

            if (this.unreadMessages > 0)
            {
                this.Image = this.notificationIcon;
                this.Title = "(" + unreadMessagesS + ") " + this.Title;
            }
            else
            {
                this.Image = this.icon;
            }
        }

        /// <summary>
        /// Sends the text as a slash command, e.g. "me waves" becomes "/me waves"; it is dropped
        /// when not connected.
        /// </summary>
        public void CommandRecieved(string command)
        {
            this.SendChatMessage("/" + command);
        }

        /// <summary>
        /// An empty message hides the overlay instead. statusPanel spans the whole page, so
        /// BringToFront puts it over the browser and input row.
        /// </summary>
        private void ShowStatus(string message)
        {
            if (message == "")
            {
                this.HideStatus();
                return;
            }
            this.coreLabel1.Text = message;
            this.statusPanel.Show();
            this.statusPanel.BringToFront();
        }

        private void HideStatus()
        {
            this.statusPanel.Hide();
        }

        private void webBrowser1_DocumentTitleChanged(object sender, System.EventArgs e)
        {
            this.SetTitle();
        }

        /// <summary>
        /// Raised from the worker thread in worker_DoWork, or from the calling thread in Close and
        /// Send, so Invoke is used only when off the UI thread.
        /// </summary>
        private void client_ConnectionClosed()
        {
            if (base.InvokeRequired)
            {
                base.Invoke(new System.Windows.Forms.MethodInvoker(delegate
                {
                    this.ShowStatus("You have been disconnected...");
                }));
            }
            else
            {
                this.ShowStatus("You have been disconnected...");
            }
        }

        private void client_MessageRecieved(int type, string message)
        {
            // Invoke is synchronous, so the worker waits until each frame is handled before
            // parsing the next.
            this.webBrowser1.Invoke(new System.Windows.Forms.MethodInvoker(delegate
            {
                // Type 1 with body "closeconnection" is a control frame: Close disconnects, which
                // raises ConnectionClosed and shows the disconnected overlay.
                if (type == 1 && message == "closeconnection")
                {
                    this.client.Close();
                }
                else
                {
                    bool shouldScroll = false;

                    // Under Mono the browser has no engine: there is no document to write into, and
                    // the message is only counted.
                    if (this.webBrowser1.Document != null)
                    {
                        if (this.webBrowser1.Document.Body == null)
                        {
                            // Polls for up to one second, in 100 ms sleeps, for the body to
                            // appear; this blocks the UI thread while it waits.
                            System.DateTime t = System.DateTime.Now;
                            while (System.DateTime.Now.Subtract(t).TotalSeconds < 1.0 && this.webBrowser1.Document.Body == null)
                            {
                                System.Threading.Thread.Sleep(100);
                            }
                        }

                        // If the body still is not there, the frame is dropped and is not counted
                        // as unread.
                        if (this.webBrowser1.Document.Body == null)
                        {
                            return;
                        }

                        // Distance from the bottom of the view to the end of the content. E.g.
                        // height 1000, ScrollTop 750, view 167 gives 83, which is under 100, so
                        // the view follows the new text.
                        int yScroll = this.webBrowser1.Document.Body.ScrollRectangle.Height - (this.webBrowser1.Document.Body.ScrollTop + this.webBrowser1.Height);
                        if (yScroll < 100)
                        {
                            shouldScroll = true;
                        }

                        // The body is inserted as markup, not as text, and the whole body HTML is
                        // rebuilt on each append.
                        this.webBrowser1.Document.Body.InnerHtml += message;

                        if (shouldScroll)
                        {
                            this.webBrowser1.Document.Window.ScrollTo(0, this.webBrowser1.Document.Body.ScrollRectangle.Height - this.webBrowser1.Height);
                        }
                    }
                    // Counting happens even when there is no document, so unread totals still work
                    // without a rendered view.
                    if (!this.selected)
                    {
                        this.unreadMessages++;
                        this.SetTitle();
                    }
                }

            }));
        }

        /// <summary>
        /// The box is cleared before sending, so the text is lost if SendChatMessage drops it for
        /// lack of a connection.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)
        {
            string message = this.txtChatMessage.Text;
            this.txtChatMessage.Text = "";
            this.SendChatMessage(message);
        }

        private void ChatClientTest_Load(object sender, System.EventArgs e)
        {
            this.LoadChat();
        }
        /// <summary>
        /// Shows the overlay, connects, then loads the server-supplied shell into the browser. Any
        /// exception from Connect (not signed in, a bad port value, a socket failure) or a failed
        /// connection leaves its message on the overlay. If already connected, Connect returns at
        /// once and the shell is simply reloaded.
        /// </summary>
        private void LoadChat()
        {

            this.ShowStatus("Connecting to the chat...");
            this.Title = "Connecting...";


            try
            {
                this.client.Connect();
                if (!this.client.isConnected)
                {
                    throw new System.Exception("Unable to connect to the chat.");
                }
            }
            catch (System.Exception e2)
            {
                this.ShowStatus(e2.Message);
                this.Title = "Not connected...";
                return;
            }

            this.webBrowser1.DocumentText = this.client.HtmlShell;
            // Under Mono the browser has no engine: its document stays null and the view blank.
            while (this.webBrowser1.Document != null && this.webBrowser1.Document.Body == null)
            {
                // Pumps messages until the shell's body is parsed; there is no time limit on this
                // loop.
                System.Windows.Forms.Application.DoEvents();
            }

            if (this.webBrowser1.Document != null)
            {
                // Keeps the shell's head but empties its body, so only received frames appear.
                this.webBrowser1.Document.Body.InnerHtml = "";
            }
            this.HideStatus();
        }

        private void SendChatMessage(string message)
        {
            if (this.client.isConnected)
            {
                this.client.Send(message);
            }
        }

        /// <summary>
        /// Enter sends the message; SuppressKeyPress keeps the key from reaching the text box.
        /// </summary>
        private void txtChatMessage_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Return)
            {
                this.btnSend_Click(null, null);

                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Blocks every attempt to open a new browser window.
        /// </summary>
        private void webBrowser1_NewWindow(object sender, System.ComponentModel.CancelEventArgs e)
        {
            e.Cancel = true;
        }

        private void webBrowser1_Navigating(object sender, System.Windows.Forms.WebBrowserNavigatingEventArgs e)
        {

            // about:blank is let through because assigning DocumentText navigates there.
            if (e.Url.ToString().ToLower() == "about:blank")
            {
                return;
            }
            // Every other navigation is cancelled; http and https links open in the system's
            // default handler, and other schemes are ignored.
            e.Cancel = true;
            if (e.Url.Scheme == System.Uri.UriSchemeHttp || e.Url.Scheme == System.Uri.UriSchemeHttps)
            {
                System.Diagnostics.Process.Start(e.Url.ToString());
            }
        }
        /// <summary>
        /// Designer disposal of the components container; the parameterless override above handles
        /// this page's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Controls added earlier sit in front, so statusPanel, added last, stays behind the others
        /// until ShowStatus brings it forward.
        /// </summary>
        private void InitializeComponent()
        {
            this.corePanel2 = new Modio.Core.Controls.CorePanel();
            this.btnSend = new Modio.Core.Controls.CoreButton();
            this.txtChatMessage = new Modio.Core.Controls.CoreTextBox();
            this.corePanel1 = new Modio.Core.Controls.CorePanel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.statusPanel = new System.Windows.Forms.Panel();
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.corePanel2.SuspendLayout();
            this.corePanel1.SuspendLayout();
            this.statusPanel.SuspendLayout();
            base.SuspendLayout();
            this.corePanel2.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.corePanel2.Banner = null;
            this.corePanel2.Controls.Add(this.btnSend);
            this.corePanel2.Controls.Add(this.txtChatMessage);
            this.corePanel2.Location = new System.Drawing.Point(3, 174);
            this.corePanel2.Name = "corePanel2";
            this.corePanel2.Size = new System.Drawing.Size(486, 31);
            this.corePanel2.TabIndex = 1;
            this.btnSend.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
            this.btnSend.BackColor = System.Drawing.Color.Transparent;
            this.btnSend.Icon = null;
            this.btnSend.Location = new System.Drawing.Point(419, 3);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(64, 26);
            this.btnSend.TabIndex = 1;
            this.btnSend.Text = "Send";
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.txtChatMessage.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.txtChatMessage.BackColor = System.Drawing.Color.White;
            this.txtChatMessage.CustomMax = long.MaxValue;
            this.txtChatMessage.Font = new System.Drawing.Font("Segoe UI", 12f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);
            this.txtChatMessage.ForeColor = System.Drawing.Color.Gray;
            this.txtChatMessage.Location = new System.Drawing.Point(3, 4);
            this.txtChatMessage.MinNumber = 0;
            this.txtChatMessage.Name = "txtChatMessage";
            this.txtChatMessage.Placeholder = "Enter your message here...";
            this.txtChatMessage.Size = new System.Drawing.Size(410, 23);
            this.txtChatMessage.TabIndex = 0;
            this.txtChatMessage.TextInput = Modio.Core.Controls.CoreTextBox.TextInputStyle.Normal;
            this.txtChatMessage.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtChatMessage_KeyDown);
            this.corePanel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.corePanel1.Banner = null;
            this.corePanel1.Controls.Add(this.webBrowser1);
            this.corePanel1.Location = new System.Drawing.Point(3, 3);
            this.corePanel1.Name = "corePanel1";
            this.corePanel1.Size = new System.Drawing.Size(486, 167);
            this.corePanel1.TabIndex = 0;
            this.webBrowser1.AllowWebBrowserDrop = false;
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.ScriptErrorsSuppressed = true;
            this.webBrowser1.Size = new System.Drawing.Size(486, 167);
            this.webBrowser1.TabIndex = 0;
            this.webBrowser1.WebBrowserShortcutsEnabled = false;
            this.webBrowser1.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.webBrowser1_Navigating);
            this.webBrowser1.NewWindow += new System.ComponentModel.CancelEventHandler(this.webBrowser1_NewWindow);
            this.statusPanel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.statusPanel.Controls.Add(this.coreLabel1);
            this.statusPanel.Location = new System.Drawing.Point(0, 0);
            this.statusPanel.Name = "statusPanel";
            this.statusPanel.Size = new System.Drawing.Size(489, 205);
            this.statusPanel.TabIndex = 2;
            this.coreLabel1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(6, 6);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.coreLabel1.Size = new System.Drawing.Size(480, 195);
            this.coreLabel1.TabIndex = 0;
            this.coreLabel1.Text = "Connecting to chat...";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CanReopen = false;
            base.Controls.Add(this.corePanel2);
            base.Controls.Add(this.corePanel1);
            base.Controls.Add(this.statusPanel);
            this.Image = Modio.Properties.Resources.chat;
            base.Name = "ChatClientTest";
            base.Size = new System.Drawing.Size(492, 208);
            base.Load += new System.EventHandler(this.ChatClientTest_Load);
            this.corePanel2.ResumeLayout(false);
            this.corePanel2.PerformLayout();
            this.corePanel1.ResumeLayout(false);
            this.statusPanel.ResumeLayout(false);
            base.ResumeLayout(false);
        }
    }
    /// <summary>
    /// One TCP chat connection. Events are raised on whichever thread detects the condition, so
    /// subscribers must marshal to the UI themselves. The single BackgroundWorker is started by
    /// each Connect that actually opens a socket.
    /// </summary>
    public class ChatClient : System.IDisposable
    {
        public delegate void ChatClientEvent();
        public delegate void ChatClientRecievedEvent(int type, string message);


        private System.ComponentModel.BackgroundWorker worker;

        private System.Net.Sockets.TcpClient client;

        private System.Net.Sockets.NetworkStream stream;

        /// <summary>
        /// Empty until Connect stores the shell from the login response.
        /// </summary>
        private string htmlShell = "";

        public string HtmlShell
        {
            get
            {
                return this.htmlShell;
            }
        }

        public event ChatClient.ChatClientEvent ConnectionClosed;
        public event ChatClient.ChatClientRecievedEvent MessageRecieved;

        public ChatClient()
        {
            this.worker = new System.ComponentModel.BackgroundWorker();
            this.worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.worker_DoWork);
        }

        /// <summary>
        /// Runs on the worker thread every 500 ms and keeps partial frames in buffer between
        /// passes. Example: "1:5:hello2:3:ab" yields (1, "hello"), then waits because "ab" is
        /// shorter than the declared 3. Any exception, such as int.Parse on a non-numeric header,
        /// is swallowed, and the next pass retries with the buffer unchanged.
        /// </summary>
        private void worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            string buffer = "";
            while (true)
            {
                try
                {
                    // A dropped socket raises ConnectionClosed and ends the loop. After Close this
                    // check can raise the event a second time.
                    if (!this.client.Connected)
                    {
                        if (this.ConnectionClosed != null)
                        {
                            this.ConnectionClosed();
                        }
                        break;
                    }
                    else if (this.client.Available > 0)
                    {
                        // Drains every byte available now, so one pass may complete several
                        // frames.
                        while (this.client.Available > 0)
                        {
                            byte[] bytes = new byte[this.client.Available];
                            this.stream.Read(bytes, 0, bytes.Length);
                            buffer += bytes.ToASCIIString();
                        }

                        while (true)
                        {
                            if (buffer == "")
                            {
                                break;
                            }
                            int sepIndex = buffer.IndexOf(':');
                            if (sepIndex < 0)
                            {
                                break;
                            }
                            int sepIndex2 = buffer.IndexOf(':', sepIndex + 1);
                            if (sepIndex2 < 0)
                            {
                                break;
                            }
                            int type = int.Parse(buffer.Substring(0, sepIndex));
                            int msgSize = int.Parse(buffer.Substring(sepIndex + 1, sepIndex2 - sepIndex - 1));
                            // The declared length counts characters after the second colon; an
                            // incomplete body waits for more data.
                            if (sepIndex2 + 1 + msgSize > buffer.Length)
                            {
                                break;
                            }
                            // Removes the header, then the body, leaving any next frame at the
                            // start of buffer.
                            buffer = buffer.Substring(sepIndex2 + 1);
                            string message = buffer.Substring(0, msgSize);
                            buffer = buffer.Substring(message.Length);
                            if (this.MessageRecieved != null)
                            {
                                // Zero-length bodies are consumed but never reported.
                                if (message != "")
                                {
                                    this.MessageRecieved(type, message);
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
                System.Threading.Thread.Sleep(500);
            }
        }

        /// <summary>
        /// False before the first Connect, because client is still null.
        /// </summary>
        public bool isConnected
        {
            get
            {
                if (this.client == null)
                {
                    return false;
                }
                return this.client.Connected;
            }
        }

        /// <summary>
        /// No-op when already connected; throws when not signed in. Otherwise it reads ticketid,
        /// host, port and shell from the login request. A non-numeric port or a failed
        /// TcpClient.Connect throws to the caller. The ticket is the first thing written, before
        /// the reader starts.
        /// </summary>
        public void Connect()
        {
            if (this.isConnected)
            {
                return;
            }

            if (!Modio.Core.Globals.UserManager.IsLoggedIn)
            {
                throw new System.Exception("You must sign in to use the chat.");
            }

            Modio.Core.IxtaDor request = new Modio.Core.IxtaDor("chat_login.php");
            var ticketId = request.FirstBlock["ticketid"];
            var host = request.FirstBlock["host"];
            int port = int.Parse(request.FirstBlock["port"]);
            var shell = request.FirstBlock["shell"];
            this.htmlShell = shell;
            this.client = new System.Net.Sockets.TcpClient();
            this.client.Connect(host, port);
            this.stream = this.client.GetStream();

            this.Send(ticketId);
            this.worker.RunWorkerAsync();

        }

        /// <summary>
        /// Raises ConnectionClosed on the calling thread; from client_MessageRecieved that is the
        /// UI thread.
        /// </summary>
        public void Close()
        {
            if (!this.client.Connected)
            {
                return;
            }
            this.client.Close();

            if (this.ConnectionClosed != null)
            {
                this.ConnectionClosed();
            }
        }

        /// <summary>
        /// Writes the text as raw bytes with no length header, unlike incoming frames. Failures are
        /// reported through ConnectionClosed rather than thrown.
        /// </summary>
        public void Send(string message)
        {
            if (!Modio.Core.Globals.IsConnectedToInternet || !this.client.Connected)
            {
                if (this.ConnectionClosed != null)
                {
                    this.ConnectionClosed();
                }
                return;
            }
            try
            {
                this.stream.Write(message.ToAsciiBytes(), 0, message.ToAsciiBytes().Length);
            }
            catch
            {
                if (this.ConnectionClosed != null)
                {
                    this.ConnectionClosed();
                }
            }
        }

        /// <summary>
        /// Each step has its own try, so a null client or stream from a chat that never connected
        /// does not stop the rest.
        /// </summary>
        public void Dispose()
        {
            try
            {
                this.client.Close();
            }
            catch
            {
            }

            try
            {
                this.stream.Dispose();
            }
            catch
            {
            }

            try
            {
                this.worker.Dispose();
            }
            catch
            {
            }
        }
    }
    /// <summary>
    /// Tab that mirrors DeviceManager: it shows the loaded device's filesystem, or a full-page
    /// status message when none is loaded.
    /// </summary>
    public class DeviceExplorer : Modio.Core.Controls.TabControl.TabPage
    {
        /// <summary>
        /// One-shot timer that runs the first refresh 100 ms after Load.
        /// </summary>
        private System.Windows.Forms.Timer openDelayer;
        private System.ComponentModel.IContainer components;
        private Modio.Core.Controls.CoreExplorer coreExplorer1;
        private Modio.Core.Controls.CoreLabel coreLabel1;
        private Modio.Core.Controls.CoreLabel statusLabel;

        /// <summary>
        /// DoEvents repaints the label immediately, because the filesystem load that follows runs
        /// on the UI thread. statusLabel covers the whole page, so showing it hides the explorer.
        /// </summary>
        private void SetStatus(string status)
        {
            if (status == "")
            {
                this.statusLabel.Visible = false;
                System.Windows.Forms.Application.DoEvents();
            }
            else
            {
                this.statusLabel.Text = status;
                this.statusLabel.Visible = true;
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// The explorer stays disabled behind the status label until the first refresh finds a
        /// device.
        /// </summary>
        public DeviceExplorer()
        {
            this.InitializeComponent();
            this.Image = Modio.Properties.Resources.usb_stick;
            this.Title = "Device Explorer";
            this.SingleInstance = true;
            this.coreExplorer1.Enabled = false;

            this.SetStatus("No device plugged in...");

            this.openDelayer = new System.Windows.Forms.Timer();
            this.openDelayer.Interval = 100;
            this.openDelayer.Tick += new System.EventHandler(this.openDelayer_Tick);

            Modio.Core.Globals.DeviceManager.Changed += new Modio.Core.Managers.DeviceManager.DeviceManagerEvent(this.DeviceManager_Changed);
        }

        /// <summary>
        /// Unhooking and stopping makes this tick fire once.
        /// </summary>
        private void openDelayer_Tick(object sender, System.EventArgs e)
        {
            this.openDelayer.Tick -= new System.EventHandler(this.openDelayer_Tick);
            this.openDelayer.Stop();
            this.DeviceManager_Changed();
        }

        private void DeviceExplorer_Load(object sender, System.EventArgs e)
        {
            this.openDelayer.Start();
        }

        /// <summary>
        /// Saves the current path before reloading and redisplays it afterwards, so a refresh keeps
        /// the user's place.
        /// </summary>
        private void DeviceManager_Changed()
        {
            if (Modio.Core.Globals.DeviceManager.IsDeviceLoaded)
            {
                string oldPath = this.coreExplorer1.CurrentPath;
                SetStatus("Reading '" + Modio.Core.Globals.DeviceManager.Device.FriendlyName + "'");
                this.coreExplorer1.LoadFilesystem(Modio.Core.Globals.DeviceManager.Device.fs);
                this.coreExplorer1.DisplayPath(oldPath, false);
                this.coreExplorer1.Enabled = true;
                SetStatus("");
                this.Title = Modio.Core.Globals.DeviceManager.Device.FriendlyName;
            }
            else
            {
                this.coreExplorer1.Enabled = false;
                this.Title = "No Device";
                SetStatus("No device plugged in...");
            }
        }

        /// <summary>
        /// Unhooks the global Changed subscription so the device manager stops calling into this
        /// page.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            Modio.Core.Globals.DeviceManager.Changed -= new Modio.Core.Managers.DeviceManager.DeviceManagerEvent(this.DeviceManager_Changed);
        }

        /// <summary>
        /// Designer disposal of the components container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// statusLabel is added first, so it sits in front and covers the explorer while it is
        /// visible.
        /// </summary>
        private void InitializeComponent()
        {
            this.coreLabel1 = new Modio.Core.Controls.CoreLabel();
            this.coreExplorer1 = new Modio.Core.Controls.CoreExplorer();
            this.statusLabel = new Modio.Core.Controls.CoreLabel();
            base.SuspendLayout();
            this.coreLabel1.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.coreLabel1.BackColor = System.Drawing.Color.Transparent;
            this.coreLabel1.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.Normal;
            this.coreLabel1.GrayMode = false;
            this.coreLabel1.Location = new System.Drawing.Point(3, 231);
            this.coreLabel1.Name = "coreLabel1";
            this.coreLabel1.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.SingleLineResize;
            this.coreLabel1.Size = new System.Drawing.Size(282, 17);
            this.coreLabel1.TabIndex = 1;
            this.coreLabel1.Text = "Messing around with this may cause unintended consequences or data loss if you are unsure about what you're doing.";
            this.coreLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.coreExplorer1.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            this.coreExplorer1.Location = new System.Drawing.Point(3, 3);
            this.coreExplorer1.Name = "coreExplorer1";
            this.coreExplorer1.Size = new System.Drawing.Size(282, 222);
            this.coreExplorer1.TabIndex = 0;
            this.statusLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right);
            this.statusLabel.BackColor = System.Drawing.Color.Transparent;
            this.statusLabel.DisplayType = Modio.Core.Controls.CoreLabel.DisplayTypes.SuperBig;
            this.statusLabel.GrayMode = false;
            this.statusLabel.Location = new System.Drawing.Point(0, 0);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.OverflowMode = Modio.GraphicsExtensions.DrawStringOverflowModes.AutoResize;
            this.statusLabel.Size = new System.Drawing.Size(288, 249);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "No device loaded...";
            this.statusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.Controls.Add(this.statusLabel);
            base.Controls.Add(this.coreLabel1);
            base.Controls.Add(this.coreExplorer1);
            base.Name = "DeviceExplorer";
            base.Size = new System.Drawing.Size(288, 249);
            base.Load += new System.EventHandler(this.DeviceExplorer_Load);
            base.ResumeLayout(false);
        }
    }
}
