/*
 * Holds the current LoginUser, which is a guest until a sign-in succeeds, and raises StatusChanged
 * around each sign-in and on sign-out. Signing in builds a LoginUser from a server request using
 * the username and a lowercase MD5 hex of the password. On success, the username and hash are
 * encrypted into a cache file, which LoginFromCache reads back when auto sign-in is on. Signing in
 * while already signed in goes through LogOut first; LogOut swaps in a guest and, through
 * SaveToCache, deletes the cache file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Modio.Core.IO;

namespace Modio.Core.Managers
{
    public class UserManager
    {
        public LoginUser User
        {
            get
            {
                return user;
            }
        }
        public string LastUsername
        {
            get
            {
                return lastUsername;
            }
        }
        /// <summary>
        /// Set on each successful sign-in and, unlike User, kept after LogOut.
        /// </summary>
        private string lastUsername = "";
        private LoginUser user;
        public event LoggedInChangedEvent StatusChanged;
        public delegate void LoggedInChangedEvent();
        private bool isLoggingIn = false;
        public bool IsLoggingIn
        {
            get
            {
                return isLoggingIn;
            }
        }
        public UserManager()
        {
            user = new LoginUser();
        }
        /// <summary>
        /// Writes the cache only for a signed-in user; for a guest it deletes any existing cache
        /// file, which is how LogOut clears stored credentials.
        /// </summary>
        public void SaveToCache()
        {
            string cachePath = Temp.CacheDirectoryPath + "\\" + ("logininfo".ToAsciiBytes().MD5().ToHexString() + ".dat");
            if (!this.IsLoggedIn)
            {
                if (File.Exists(cachePath))
                {
                    File.Delete(cachePath);
                }
                return;
            }
            if (user.IsGuestAccount)
                return;
            CoreIO cache = null;
            try
            {
                cache = new CoreIO(cachePath, EndianStyle.BigEndian, FileMode.Create);
                // Builds the payload in memory as big-endian length-prefixed ASCII username and
                // then password hash, encrypts it as one block with the "login_dat" key, and
                // writes it as the whole file.
                CoreIO buffer = new CoreIO();
                buffer.Writer.Write(user.Username.Length);
                buffer.Writer.WriteAsciiString(user.Username);
                buffer.Writer.Write(user.PasswordHash.Length);
                buffer.Writer.WriteAsciiString(user.PasswordHash);
                byte[] encryptedData = buffer.ToArray().Encrypt(Misc.GetUniqieComputerEncryptionKey("login_dat"));
                buffer.Close();
                cache.Writer.Write(encryptedData);
                cache.Close();
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user in full and the file is closed; the in-memory
                // sign-in is not affected.
                MessageBox.Show(ex.ToString());
                if (cache != null)
                {
                    cache.Close();
                }
            }
        }
        /// <summary>
        /// over lets a caller reload from the cache while already signed in. Returns false without
        /// touching the file when auto sign-in is off or no cache file exists.
        /// </summary>
        public bool LoginFromCache(bool over = false)
        {
            if (this.IsLoggedIn && !over)
                return false;
            if (!Globals.Setting_AutoSignIn)
                return false;
            string cachePath = Temp.CacheDirectoryPath + "\\" + ("logininfo".ToAsciiBytes().MD5().ToHexString() + ".dat");
            if (!File.Exists(cachePath))
                return false;
            try
            {
                // Reads back the format that SaveToCache writes; a file that fails to decrypt or
                // parse lands in the outer catch and is deleted so it is not tried again.
                byte[] data = File.ReadAllBytes(cachePath).Decrypt(Misc.GetUniqieComputerEncryptionKey("login_dat"));
                CoreIO IO = new CoreIO(data, EndianStyle.BigEndian);
                int length = IO.Reader.ReadInt32();
                string username = IO.Reader.ReadAsciiString(length);
                int length2 = IO.Reader.ReadInt32();
                string passHash = IO.Reader.ReadAsciiString(length2);
                IO.Close();
                bool success = false;
                try
                {
                    // Errors are suppressed so that no message box appears during automatic
                    // sign-in.
                    success = this.LogInHashedPassword(username, passHash, true);
                    // Signing in again went through LogOut, which deleted the cache.
                    if (success)
                        SaveToCache();
                }
                catch
                {
                    // A failed sign-in returns false without deleting the file here, unlike a file
                    // that cannot be read.
                    return false;
                }
                return success;
            }
            catch
            {
                try
                {
                    if (File.Exists(cachePath))
                    {
                        File.Delete(cachePath);
                    }
                }
                catch
                {
                }
                return false;
            }
        }
        public bool IsLoggedIn
        {
            get
            {
                return !user.IsGuestAccount;
            }
        }
        public bool LogIn(string username, string password)
        {
            // The password is hashed as ASCII bytes, MD5, lowercase hex, the same form that
            // LoginFromCache passes straight to LogInHashedPassword.
            bool suc = this.LogInHashedPassword(username, password.ToAsciiBytes().MD5().ToHexString().ToLower(), false);
            if (suc && this.IsLoggedIn)
            {
                SaveToCache();
            }
            return suc;
        }
        /// <summary>
        /// Returns true only when the LoginUser constructor completes. StatusChanged fires when the
        /// attempt starts and again when it ends, with IsLoggingIn true in between.
        /// </summary>
        public bool LogInHashedPassword(string username, string hashedPassword, bool supressError = false)
        {
            // A call made while a sign-in is running, such as from a StatusChanged handler,
            // returns false at once.
            if (isLoggingIn)
                return false;
            try
            {
                isLoggingIn = true;
                if (this.StatusChanged != null)
                    this.StatusChanged();
                if (username == "" || hashedPassword == "")
                {
                    isLoggingIn = false;
                    if (this.StatusChanged != null)
                        this.StatusChanged();
                    return false;
                }
                // The old user is signed out before the request, so if the new request throws, the
                // manager is left with a guest and no cache file.
                if (this.IsLoggedIn)
                    this.LogOut();
                // The constructor makes the network request, and any exception it throws,
                // including one for a missing field, reaches the catch below.
                LoginUser nusr = new LoginUser(username, hashedPassword);
                user = nusr;
                lastUsername = user.Username;
                isLoggingIn = false;
                if (this.StatusChanged != null)
                    this.StatusChanged();
                return true;
            }
            catch (Exception ex)
            {
                isLoggingIn = false;
                if (this.StatusChanged != null)
                    this.StatusChanged();
                if (!supressError)
                    MessageBox.Show("Unable to log in. " + ex.Message, "Error Logging In");
                return false;
            }
        }
        /// <summary>
        /// Replaces the user with a new guest, deletes the cache through SaveToCache, then raises
        /// StatusChanged; when the user is already a guest it does nothing.
        /// </summary>
        public void LogOut()
        {
            if (!this.IsLoggedIn)
                return;
            this.user = new LoginUser();
            SaveToCache();
            if (this.StatusChanged != null)
                this.StatusChanged();
        }
        /// <summary>
        /// Holds one account's fields in SecureString and SecureBool holders; the parameterless
        /// constructor makes the guest, and the other fetches a real account from the server.
        /// </summary>
        public class LoginUser
        {
            private bool isGuestAccount = false;
            private SecureString userId;
            private SecureString userName;
            private SecureString userTitle;
            private SecureString email;
            private SecureString userGroupId;
            private SecureString passwordHash;
            private SecureString avatarUrl;
            private SecureBool isVip;
            private SecureBool isMod;
            private SecureString token;
            /// <summary>
            /// Guest placeholders: id, group id, email, password hash and token are all "0".
            /// </summary>
            public LoginUser()
            {
                userId = new SecureString("0");
                userName = new SecureString("Guest");
                userTitle = new SecureString("Not signed in");
                email = new SecureString("0");
                userGroupId = new SecureString("0");
                passwordHash = new SecureString("0");
                avatarUrl = new SecureString("http://www.modhub.example/community/customavatars/no_avatar.gif");
                isVip = new SecureBool(false);
                isMod = new SecureBool(false);
                token = new SecureString("0");

                isGuestAccount = true;
            }
            /// <summary>
            /// Throws on empty input. Otherwise it sends the username and lowercased hash to
            /// login.php and copies fields from the first response block, so a missing field, or an
            /// isvip or ismod value that bool.Parse rejects, throws out of the constructor.
            /// </summary>
            public LoginUser(string username, string hashedPassword)
            {
                if (username == "" || hashedPassword == "")
                    throw new Exception("Empty username or password.");
                //Try to get the data.
                Dictionary<string, string> login_data = new Dictionary<string, string>();
                hashedPassword = hashedPassword.ToLower();
                login_data.Add("username", username);
                login_data.Add("passwordhash", hashedPassword);
                IxtaDor req = new IxtaDor("login.php", null, login_data);
                userId = new SecureString(req.FirstBlock["userid"], false);
                userName = new SecureString(req.FirstBlock["username"], false);
                userTitle = new SecureString(req.FirstBlock["usertitle"], false);
                email = new SecureString(req.FirstBlock["email"], false);
                userGroupId = new SecureString(req.FirstBlock["usergroupid"], false);
                passwordHash = new SecureString(hashedPassword, false);
                avatarUrl = new SecureString(req.FirstBlock["avatarurl"]);
                isVip = new SecureBool(bool.Parse(req.FirstBlock["isvip"]), false);
                isMod = new SecureBool(bool.Parse(req.FirstBlock["ismod"]), false);
                token = new SecureString(req.FirstBlock["token"], false);
                // A non-empty notice from the server is shown to the user during sign-in.
                if (req.FirstBlock["notice"] != "")
                    MessageBox.Show(req.FirstBlock["notice"], "Notice");
                // Set last, so an exception at any earlier step never produces a non-guest object.
                isGuestAccount = false;
            }
            public string UserId
            {
                get
                {
                    return userId.Value;
                }
            }
            public string Username
            {
                get
                {
                    return userName.Value;
                }
            }
            public string UserTitle
            {
                get
                {
                    return userTitle.Value;
                }
            }
            public string Email
            {
                get
                {
                    return email.Value;
                }
            }
            /// <summary>
            /// Only user group "3" counts as unconfirmed; any other id, including the guest's "0",
            /// reports true.
            /// </summary>
            public bool IsEmailConfirmed
            {
                get
                {
                    return UserGroupId != "3";
                }
            }
            private string UserGroupId
            {
                get
                {
                    return userGroupId.Value;
                }
            }
            public bool IsVip
            {
                get
                {
                    return isVip.Value;
                }
            }
            public bool IsMod
            {
                get
                {
                    return isMod.Value;
                }
            }
            public string PasswordHash
            {
                get
                {
                    return passwordHash.Value;
                }
            }
            public bool IsGuestAccount
            {
                get
                {
                    return isGuestAccount;
                }
            }
            public string Token
            {
                get
                {
                    return token.Value;
                }
            }
        }
    }
}
