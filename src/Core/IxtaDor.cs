/*
 * Sends one request to the service and turns the reply into key/value blocks, all inside the
 * constructor. The constructor normalizes the script path and encodes the GET and POST arguments
 * into strings. It then runs GetResponse either on a BackgroundWorker while pumping the UI message
 * loop, or directly on the calling thread. GetResponse adds identity headers, sends a form-encoded
 * body or a buffered multipart upload, reports progress and keeps the raw reply bytes. Unless
 * binary mode is requested, the reply text is split on '|' and each piece goes through
 * DecodeBlock. If the server reports an expired session and a cached login then succeeds, the
 * whole send is repeated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Net;
using Modio.Core.IO;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace Modio.Core
{
    public class IxtaDor
    {
        /// <summary>
        /// Receives a percentage from 0 to 100 during a transfer, 0 when a request starts, and -1
        /// once an upload body has been fully written.
        /// </summary>
        public delegate void ProgressChangedEvent(float percent);
        public event ProgressChangedEvent ProgressChanged;

        private BackgroundWorker worker;

        private string relativeUrl;
        private SecureString baseUrl = new SecureString(ServerUrl ?? "https://www.modsite.example/modio/resources/");

        /// <summary>
        /// The base URL of the community service named by the MODIO_SERVER environment variable
        /// (for example http://127.0.0.1:8080/modio/resources/), or null when it is unset. The
        /// scripts, the news feed and title info are formed from it.
        /// </summary>
        public static string ServerUrl
        {
            get
            {
                string url = Environment.GetEnvironmentVariable("MODIO_SERVER");
                if (string.IsNullOrEmpty(url))
                    return null;
                return url.EndsWith("/") ? url : url + "/";
            }
        }

        /// <summary>
        /// An address on an image server outside the community service (gamer pictures, avatars)
        /// with its scheme and host replaced by the MODIO_IMAGES environment variable (for example
        /// http://127.0.0.1:8080/images/), or as given when it is unset.
        /// </summary>
        public static string ImageUrl(string url)
        {
            string images = Environment.GetEnvironmentVariable("MODIO_IMAGES");
            if (string.IsNullOrEmpty(images))
                return url;
            return images.TrimEnd('/') + url.Substring(url.IndexOf('/', url.IndexOf("//") + 2));
        }

        private Dictionary<string, string> postArgsEncoded = new Dictionary<string, string>();
        private UploadFile fileToUpload;

        private string postArgsString = "";
        private string getArgsString = "";

        /// <summary>
        /// Raw reply bytes, set after every completed send even when the reply is also parsed as
        /// text.
        /// </summary>
        private byte[] binaryResult;

        public byte[] BinaryResult { get { return binaryResult; } }

        /// <summary>
        /// One dictionary per '|'-separated section of the reply, added in reply order by the
        /// constructor.
        /// </summary>
        private List<Dictionary<string, string>> blocks = new List<Dictionary<string, string>>();
        public List<Dictionary<string, string>> Blocks { get { return blocks; } }
        /// <summary>
        /// Throws ArgumentOutOfRangeException when no block was parsed, for example in binary mode
        /// or after an empty reply.
        /// </summary>
        public Dictionary<string, string> FirstBlock { get { return blocks[0]; } }

        /// <summary>
        /// Convenience form with no arguments, no upload, text mode and asynchronous sending.
        /// </summary>
        public IxtaDor(string script) : this(script, new Dictionary<string, string>(), new Dictionary<string, string>(), "", false, null) { }

        /// <summary>
        /// Argument encoding, the network call and reply parsing all run inside this constructor,
        /// so it returns only after the request has finished, or it throws.
        /// </summary>
        public IxtaDor(string script, Dictionary<string, string> getArgs, Dictionary<string, string> postArgs, string filename = "", bool binaryMode = false, ProgressChangedEvent callback = null, bool async = true)
        {
            worker = new BackgroundWorker();
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);

            if (callback != null)
                ProgressChanged += callback;

            UploadFile file = null;

            // The file is opened here, at construction, and GetResponse closes it after copying
            // its bytes into the request body.
            if (filename != "")
                file = new UploadFile { Filename = filename, Name = "file", Stream = File.OpenRead(filename) };

            // postArgsEncoded feeds only the multipart form fields; the form-encoded body uses
            // postArgsString, built below. Keys stay as given and values pass through
            // Base64Encode.
            if (postArgs != null)
            {
                postArgsEncoded = new Dictionary<string, string>();
                for (int i = 0; i < postArgs.Keys.Count; i++)
                    postArgsEncoded.Add(postArgs.ElementAt(i).Key, postArgs.ElementAt(i).Value.Base64Encode());
            }

            // Example: "\scripts\get.php" becomes "/scripts/get.php" and then "scripts/get.php".
            // Only one leading slash is removed, so a script of just "/" ends up empty and is
            // rejected.
            script = script.Replace("\\", "/");

            if (script.StartsWith("/"))
                script = script.Substring(1, script.Length - 1);

            if (script == "")
                throw new Exception("Relative URL cannot be empty.");

            relativeUrl = script;

            if (postArgs == null)
                postArgs = new Dictionary<string, string>();

            // Builds "k1=v1&k2=v2" with encoded values and no leading separator. The string stays
            // empty when there are no POST arguments, which later makes the request a GET.
            for (int i = 0; i < postArgs.Count; i++)
            {
                if (i > 0)
                    postArgsString += "&";

                postArgsString += postArgs.ElementAt(i).Key + "=" + postArgs.ElementAt(i).Value.Base64Encode();
            }

            if (getArgs == null)
                getArgs = new Dictionary<string, string>();

            // Example with two GET arguments a and b: "?a=<encoded a>&b=<encoded b>". With none
            // the string stays empty and nothing is appended to the URL.
            for (int i = 0; i < getArgs.Count; i++)
            {
                if (i == 0)
                    getArgsString += "?";

                if (i > 0)
                    getArgsString += "&";

                getArgsString += getArgs.ElementAt(i).Key + "=" + getArgs.ElementAt(i).Value.Base64Encode();
            }

            fileToUpload = file;

            bool retry;
            do
            {
                retry = false;

                // In async mode the worker runs GetResponse on another thread while
                // Application.DoEvents keeps the window responsive; the loop ends only when the
                // worker is no longer busy.
                if (async)
                {
                    worker.RunWorkerAsync();

                    while (worker.IsBusy)
                        Application.DoEvents();

                    // A null result leaves Blocks empty and BinaryResult unset, and the
                    // constructor simply returns.
                    if (workerResult == null)
                        return;

                    // An exception thrown by GetResponse on the worker is stored by worker_DoWork
                    // and rethrown here on the calling thread.
                    if (workerResult is Exception)
                        throw (Exception)workerResult;
                }
                else
                    workerResult = GetResponse();

                binaryResult = workerResultBinary;

                // Binary replies skip parsing, except a reply starting with "error:", which is
                // parsed so that DecodeBlock can turn it into an exception.
                if (!binaryMode || workerResult.ToString().StartsWith("error:"))
                {
                    string raw = (string)workerResult;

                    char[] holderDelimiter = { '|' };
                    // Empty sections between consecutive '|' are dropped, so "A||B" yields two
                    // blocks.
                    String[] splitHolders = raw.Split(holderDelimiter, StringSplitOptions.RemoveEmptyEntries);

                    for (int i = 0; i < splitHolders.Length; i++)
                    {
                        try
                        {
                            blocks.Add(DecodeBlock(splitHolders[i]));
                        } catch(Exception ex) {
                            // A resend happens only when the message contains "session has
                            // expired" and the cached login succeeds; any other failure is
                            // rethrown. The resend starts with no blocks and reopens the upload.
                            if (ex.Message.Contains("session has expired") && Globals.UserManager.LoginFromCache(true))
                            {
                                retry = true;
                                blocks.Clear();
                                if (fileToUpload != null)
                                    fileToUpload.Stream = File.OpenRead(fileToUpload.Filename);
                                break;
                            }

                            throw ex;
                        }
                    }
                }
            } while (retry);
        }

        /// <summary>
        /// worker_DoWork writes this on the worker thread, as a string or an Exception, and the
        /// constructor reads it once IsBusy turns false.
        /// </summary>
        private object workerResult;
        private byte[] workerResultBinary;

        /// <summary>
        /// Catches everything so that a failure travels back to the constructor instead of being
        /// lost on the worker thread.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {

                workerResult = GetResponse();
            }
            catch (Exception ex)
            {
                workerResult = ex;
            }
        }

        /// <summary>
        /// Performs one HTTP exchange and returns the reply decoded as UTF-8, storing the same
        /// reply as bytes in workerResultBinary.
        /// </summary>
        private string GetResponse()
        {
            if (ProgressChanged != null)
                ProgressChanged(0.0f);

            if (!Globals.IsConnectedToInternet)
                throw new Exception("Not connected to the Internet.");

            // The request is refused when the system hosts file mentions "modsite" anywhere in its
            // text.
            string hostsFile = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Windows) + @"\System32\Drivers\etc\hosts";
            if (File.Exists(hostsFile))
                if (File.ReadAllText(hostsFile).IndexOf("modsite") > -1)
                    throw new Exception("Unable to connect to the server.");

            // The concatenation calls SecureString.ToString, which yields the decrypted base
            // address.
            Uri url = new Uri(baseUrl + relativeUrl + getArgsString);

            HttpWebRequest req = (HttpWebRequest)WebRequest.Create(url);
            // A null proxy makes the request connect directly and skip proxy detection.
            req.Proxy = null;

            req.UserAgent = "Modio_" + 5.3.ToString(System.Globalization.CultureInfo.InvariantCulture);
            req.Headers.Add("Modio", Globals.ExecutableHash.ToHexString());
            req.Headers.Add("Version", 5.3.ToString(System.Globalization.CultureInfo.InvariantCulture));
            req.Headers.Add("Computer", Globals.ComputerId.ToHexString());
            req.Headers.Add("Token", Globals.UserManager.User.Token);

            string userId = Globals.UserManager.User.UserId;
            string passHash = Globals.UserManager.User.PasswordHash;

            userId = userId.Trim();
            passHash = passHash.Trim();

            // A user id or password hash that is blank after trimming is sent as "0", so both
            // headers are always present.
            if (userId == "")
                userId = "0";

            if (passHash == "")
                passHash = "0";

            req.Headers.Add("Userid", userId);
            req.Headers.Add("Passhash", passHash);

            if (fileToUpload == null)
            {
                if (postArgsString != "")
                {
                    req.Method = "POST";
                    req.ContentType = "application/x-www-form-urlencoded";

                    // The body is converted to ASCII bytes and its length is set before the
                    // request stream is opened, because the length has to be known first.
                    byte[] post = postArgsString.ToAsciiBytes();
                    req.ContentLength = post.Length;

                    using (Stream stream = req.GetRequestStream())
                    {
                        new UTF8Encoding();
                        stream.Write(post, 0, post.Length);
                    }
                }
                else
                    req.Method = "GET";
            }
            else
            {
                // A value of -1 disables both timeouts, so a large upload is not cut off.
                req.ReadWriteTimeout = -1;
                req.Timeout = -1;

                req.Method = "POST";

                // The boundary is built from the current tick count in hex. The header declares it
                // bare, body lines use it prefixed with "--", and the final line also ends with
                // "--".
                string boundary = "---------------------------" + DateTime.Now.Ticks.ToString("x", NumberFormatInfo.InvariantInfo);
                req.ContentType = "multipart/form-data; boundary=" + boundary;
                boundary = "--" + boundary;

                // WRITE REQUEST STREAM //

                CoreIO requestBuilder = new CoreIO();

                // Include form fields (if any)
                foreach (string key in postArgsEncoded.Keys)
                {
                    // Each form field part is a boundary line, a Content-Disposition line with the
                    // field name, a blank line, then the encoded value.
                    requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(boundary + Environment.NewLine));
                    requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"{1}{1}", key, Environment.NewLine)));
                    requestBuilder.Writer.Write(Encoding.UTF8.GetBytes(postArgsEncoded[key] + Environment.NewLine));
                }

                // Include file parts
                requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(boundary + Environment.NewLine));
                requestBuilder.Writer.Write(Encoding.UTF8.GetBytes(string.Format("Content-Disposition: form-data; name=\"{0}\"; filename=\"{1}\"{2}", fileToUpload.Name, fileToUpload.Filename, Environment.NewLine)));
                requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(string.Format("Content-Type: {0}{1}{1}", fileToUpload.ContentType, Environment.NewLine)));
                // The file is copied into the in-memory builder, so the whole body sits in memory
                // and its length is known for ContentLength.
                fileToUpload.Stream.CopyTo(requestBuilder.Stream);
                fileToUpload.Stream.Close();
                requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(Environment.NewLine));
                requestBuilder.Writer.Write(Encoding.ASCII.GetBytes(boundary + "--"));

                // ContentLength must be set before GetRequestStream, and the builder is rewound so
                // the body streams out from its start.
                req.ContentLength = requestBuilder.Length;
                Stream requestStream = req.GetRequestStream();
                requestBuilder.Position = 0;
                byte[] bytes = new byte[10 * 1024];
                double progress = 0;
                int interval = 0;
                while (true)
                {
                    int read = requestBuilder.Stream.Read(bytes, 0, bytes.Length);
                    if (read == 0)
                        break;
                    requestStream.Write(bytes, 0, read);
                    progress += read;

                    // Progress is reported about once every 20 reads of up to 10 KiB, and always
                    // at the last chunk. Example: a 1 MiB body read in full 10 KiB buffers takes
                    // 103 reads and is reported after reads 21, 41, 61, 81, 101 and 103.
                    if (interval >= 20 || progress == requestBuilder.Stream.Length)
                    {
                        interval = 0;

                        if (ProgressChanged != null)
                            ProgressChanged((float)progress / requestBuilder.Stream.Length * 100.0f);
                    }
                    interval++;
                }

                // The -1 value marks that the upload is done and the client is now waiting for the
                // reply.
                if (ProgressChanged != null)
                    ProgressChanged(-1.0f);

                requestStream.Close();
            }

            string result = string.Empty;

            using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
            {
                using (Stream stream = resp.GetResponseStream())
                {
                    CoreIO response = new CoreIO();

                        byte[] bytes = new byte[10 * 1024];
                        double total = 0;
                        int interval = 0;

                        while (true)
                        {
                            int read = stream.Read(bytes, 0, bytes.Length);
                            if (read == 0)
                                break;

                            total += read;

                            response.Stream.Write(bytes, 0, read);

                            // When the server sends no length, ContentLength is -1 and no progress
                            // is reported while reading. Otherwise reports come about every 20
                            // reads and once the total matches the declared length.
                            if ((resp.ContentLength > -1 && interval >= 20) || resp.ContentLength == total)
                            {
                                interval = 0;

                                if (ProgressChanged != null)
                                    ProgressChanged((float)total / resp.ContentLength * 100.0f);
                            }
                            interval++;
                        }

                        response.Position = 0;
                        // The whole reply is kept in memory, and the cast limits it to a size that
                        // fits in an int.
                        workerResultBinary = response.Reader.ReadBytes((int)response.Length);
                        response.Close();

                        result = System.Text.Encoding.UTF8.GetString(workerResultBinary);
                }
            }

            return result;
        }

        /// <summary>
        /// Turns one reply section such as "K1:V1;K2:V2" into a dictionary of decoded keys and
        /// values, splitting first on ';' and then on ':'.
        /// </summary>
        private static Dictionary<string, string> DecodeBlock(string raw)
        {
            // Stays true except when the server supplied an error message, so only that message
            // reaches the caller unchanged. Every other failure is replaced by one generic
            // message.
            bool canThrowSimple = true;

            try
            {

                char[] holderDelimiter = { ';' };
                char[] variableDelimiter = { ':' };

                // Any occurrence of "error" switches to error handling. Example: "x;error:M" keeps
                // "error:M", splits it on ':' and throws the decoded M; a bare "error" has no
                // second piece and gives "Unknown parse error."
                if (raw.IndexOf("error") > -1)
                {
                    int start = raw.IndexOf("error");
                    string holder = raw.Substring(start, raw.Length - start);
                    String[] splitVariables = holder.Split(variableDelimiter, StringSplitOptions.RemoveEmptyEntries);

                    if (splitVariables.Length > 1)
                    {
                        canThrowSimple = false;
                        throw new Exception(splitVariables[1].Base64Decode());
                    }
                    else
                        throw new Exception("Unknown parse error.");
                }

                Dictionary<string, string> ret = new Dictionary<string, string>();
                String[] splitHolders = raw.Split(holderDelimiter, StringSplitOptions.RemoveEmptyEntries);

                for (int i = 0; i < splitHolders.Length; i++)
                {
                    String[] splitVariables = splitHolders[i].Split(variableDelimiter);

                    // Pieces without exactly one ':' are skipped silently. A repeated key makes
                    // Add throw, which surfaces as the generic message.
                    if (splitVariables.Length == 2)
                        ret.Add(splitVariables[0].Base64Decode().Replace("\n", Environment.NewLine), splitVariables[1].Base64Decode().Replace("\n", Environment.NewLine));
                }

                return ret;
            }
            catch (Exception ex)
            {
                if (canThrowSimple)
                    throw new Exception("Unable to read the response from the server. Something went wrong.");
                else
                    throw ex;
            }
        }

        /// <summary>
        /// Describes one multipart file part: Name is the form field name, and GetResponse closes
        /// Stream after copying it.
        /// </summary>
        public class UploadFile
        {
            public UploadFile()
            {
                // Sent as the part's Content-Type unless it is changed.
                ContentType = "application/octet-stream";
            }

            public string Name { get; set; }
            public string Filename { get; set; }
            public string ContentType { get; set; }
            public Stream Stream { get; set; }
        }
    }
}
