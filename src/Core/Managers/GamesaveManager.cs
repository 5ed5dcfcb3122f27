/*
 * Wraps the gamesaves.php endpoint of the sharing server and draws its results in grid views.
 * GamesaveManager uploads a local save package and runs searches, and each result block becomes a
 * Gamesave. A Gamesave keeps the parsed fields and performs per-save actions: download, voting,
 * editing, moderation, reports and reviews. After each call it updates its own fields and raises
 * Changed. GamesaveGridItem listens to Changed and to the title info of the save's game, so edits
 * show in the grid without a new search, while ReviewGridItem draws one SaveReview and sizes
 * itself to its text on the first paint. Every server call goes through IxtaDor and reads
 * its FirstBlock or Blocks dictionaries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Core.Xbox;
using System.Drawing;
using System.ComponentModel;
using Modio.Core.Extensions;

namespace Modio.Core.Managers
{
    /// <summary>
    /// Manages the gamesave (STFS) sharing. General info:
    /// 
    /// Get list of gamesaves in the system.
    /// 
    /// Download from the system.
    /// 
    /// Upload a gamersave to the system.
    /// 
    /// Like, dislike, review and report a gamesave.
    /// </summary>
    public class GamesaveManager
    {
        /// <summary>
        /// The maximum length of a title.
        /// </summary>
        private const int TITLE_MAX_LEN = 30;

        /// <summary>
        /// The maximum length of a description.
        /// </summary>
        private const int DESCRIPTION_MAX_LEN = 10000;

        /// <summary>
        /// The number of save reviews per page.
        /// </summary>
        public const int REVIEWS_PER_PAGE = 30;

        /// <summary>
        /// Uploads a gamesave to the server.
        /// </summary>
        /// <param name="filename">The filename of the savegame to upload.</param>
        /// <param name="title">The title of the gamesave.</param>
        /// <param name="description">The description of the gamesave.</param>
        /// <param name="viponly">True if the gamesave is only for VIP members, false otherwise.</param>
        /// <param name="callback">The callback to track upload progress.</param>
        public string UploadGamesave(string filename, string title, string description, bool viponly, IxtaDor.ProgressChangedEvent callback = null)
        {
            // Are we the latest version of Modio?
            if (Globals.UpdateInformation.Available)
                throw new Exception("Please update to the latest version of Modio before you share a save.");

            // Signed in?
            if (!Globals.UserManager.IsLoggedIn)
                throw new Exception("You need to be signed in to share a save.");

            // Weveified?
            if (!Globals.UserManager.User.IsEmailConfirmed)
                throw new Exception("In order to share a save you must first confirm your email address.");
            
            // Copy to a temp directory so we can modify the fields
            string tempFile = Temp.TempDirectoryPath + @"\" + Misc.GetNameFromPath(filename);
            // The upload runs in a fixed order: gate checks, copy to a temp file, validate, blank
            // the identifiers, trim the fields, send, then stamp the returned id. All later edits
            // touch only the temp copy, so the file the user picked at filename is never modified.
            // A leftover temp file of the same name is removed before the copy.
            if (System.IO.File.Exists(tempFile))
                System.IO.File.Delete(tempFile);

            // Copy it over
            System.IO.File.Copy(filename, tempFile, true);

            // Do the modifications...
            Package pack = new Package(tempFile);
            // The package is closed right after it is opened, and the type checks below read it
            // while closed. It is reopened only once every check has passed, so a rejected file is
            // never written.
            pack.Close();
            // The four checks run in order and the first failure throws, so the user sees only one
            // reason. For example, a profile package that is also a CON file fails on IsProfile,
            // never on IsGamesave.
            if (!pack.IsCon)
                throw new Exception("Only CON files can be shared with others.");
            if (pack.IsProfile)
                throw new Exception("Profiles cannot be shared with others.");
            if (!pack.IsGamesave)
                throw new Exception("Only saved games can be shared with others.");
            if (pack.IsFromGamesavesSharer)
                throw new Exception("You cannot upload a save that was downloaded from the gamesaves sharer.");

            // Re-open it
            pack.Open();
            // The profile, device and console identifiers are overwritten in the temp copy before
            // it is sent, so the uploaded bytes carry none of the uploader's own values.
            pack.ProfileId = "0000000000000000";
            pack.DeviceID = "0000000000000000000000000000000000000000";
            pack.ConsoleID = "0000000000";
            // Save and Close must both run before the request below, so the file read from
            // pack.Filename already holds the blanked identifiers.
            pack.Save();
            pack.Close();

            // Title fine?
            if (title.Length > TITLE_MAX_LEN)
                title = title.Substring(0, TITLE_MAX_LEN);

            // Description OK?
            if (description.Length > DESCRIPTION_MAX_LEN)
                description = description.Substring(0, DESCRIPTION_MAX_LEN);

            // All right, upload to the server
            var post = new Dictionary<string, string>();
            // Title and description have already been cut to 30 and 10000 characters. A
            // 45-character title reaches the server as its first 30 characters, with no error
            // raised.
            post.Add("title", title);
            post.Add("description", description);
            // The VIP flag goes to the server as the string "1" or "0", the same encoding Process
            // later reads back from vip_only.
            post.Add("viponly", viponly ? "1" : "0");
            var get = new Dictionary<string, string>();
            get.Add("mode", "upload");
            // pack.Filename names the modified temp copy, so that copy is the file sent, and the
            // title, description and flag travel as post fields.
            IxtaDor gr = new IxtaDor("gamesaves.php", get, post, pack.Filename, false, callback, true);

            // Set the gamesaves sharer ID in the package
            pack.Open();
            // The id returned by the server is stamped into the temp copy after the upload.
            // Because of the order, the bytes already sent never carry it.
            pack.GamesavesSharerId = gr.FirstBlock["id"];
            pack.Save();
            pack.Close();

            // Anything to notice about?
            try
            {
                // Any exception while reading or showing the notice is shown in a message box
                // rather than rethrown, so an upload that already succeeded still returns its id.
                if (gr.FirstBlock["notice"] != "")
                {
                    System.Windows.Forms.MessageBox.Show(gr.FirstBlock["notice"], "Notice");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.ToString());
            }

            // Returns the server id of the new save, the same value just written into the temp
            // package.
            return gr.FirstBlock["id"];
        }

        /// <summary>
        /// Searches the server for gamersaves.
        /// </summary>
        public List<Gamesave> Search(string key, SearchType type, int page = 0)
        {
            // Builds one search request and turns every returned block into a Gamesave. Errors
            // raised by Gamesave's parsing propagate, so one malformed block fails the whole page.
            var results = new List<Gamesave>();

            // Are we the latest version of Modio?
            if (Globals.UpdateInformation.Available)
                throw new Exception("Please update to the latest version of Modio to search for saves.");

            // Create the search type string
            string typeString = "recent";
            // Maps each SearchType to the type string the server expects. The listing types ignore
            // the caller's key and send the literal "null", so only User, Game,
            // TitleAndDescription, LikedByUser and GameTitle pass the key on.
            switch (type)
            {
                case SearchType.MostDownloaded:
                    typeString = "downloads";
                    key = "null";
                    break;
                case SearchType.MostDownloadedThisWeek:
                    typeString = "downloads_week";
                    key = "null";
                    break;
                case SearchType.Featured:
                    typeString = "featured";
                    key = "null";
                    break;
                case SearchType.User:
                    typeString = "user";
                    break;
                case SearchType.Unverified:
                    typeString = "unverified";
                    key = "null";
                    break;
                case SearchType.Deleted:
                    typeString = "deleted";
                    key = "null";
                    break;
                // Game is the only type that lowercases the key. Searching "ABCD" by Game sends
                // key "abcd", while GameTitle sends it unchanged.
                case SearchType.Game:
                    typeString = "game";
                    key = key.ToLower();
                    break;
                case SearchType.TitleAndDescription:
                    typeString = "title";
                    break;
                case SearchType.MostLiked:
                    typeString = "points";
                    key = "null";
                    break;
                case SearchType.MostLikedVip:
                    typeString = "points_vip";
                    key = "null";
                    break;
                case SearchType.MostLikedThisWeek:
                    typeString = "points_week";
                    key = "null";
                    break;
                case SearchType.MostLikedVipThisWeek:
                    typeString = "points_week_vip";
                    key = "null";
                    break;
                case SearchType.LikedByUser:
                    typeString = "userliked";
                    break;
                case SearchType.GameTitle:
                    typeString = "gametitle";
                    break;
                case SearchType.SpamDetector:
                    typeString = "spamdetector";
                    key = "null";
                    break;
                // RecentlyUploaded has no case of its own and lands here, along with any value
                // cast into the enum that has no case, sending type "recent" with key "null".
                default:
                    typeString = "recent";
                    key = "null";
                    break;
            }

            // Make the call
            var get = new Dictionary<string, string>();
            // The page number is sent as given. With the default of 0, Search("x",
            // SearchType.MostLiked) sends mode=search, key=null, page=0, type=points.
            get.Add("mode", "search");
            get.Add("key", key);
            get.Add("page", page.ToString());
            get.Add("type", typeString);
            // Blocks are converted in the order the server returns them, and results comes back
            // empty, not null, when there are none.
            IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", false, null, true);

            // Blocks
            for (int i = 0; i < gr.Blocks.Count; i++)
                results.Add(new Gamesave(gr.Blocks[i]));

            // Done!
            return results;
        }

        /// <summary>
        /// Types of searches that can be performed by the gamesave sharing service.
        /// </summary>
        public enum SearchType
        {
            /// <summary>
            /// The numeric values are never sent; Search translates each member into its own type
            /// string.
            /// </summary>
            RecentlyUploaded = 0,
            MostDownloaded = 1,
            MostDownloadedThisWeek = 2,
            Featured = 3,           // Search Featured gamesaves
            User = 4,               // Search gamesaves uploaded by a certain user
            Unverified = 5,         // Search gamesaves that a mod hasn't verified yet
            Deleted = 6,            // Get all gamesaves that are deleted
            Game = 7,
            TitleAndDescription = 8,
            MostLiked = 9,
            MostLikedThisWeek = 10,
            LikedByUser = 11,
            GameTitle = 12,
            MostLikedVip = 13,
            MostLikedVipThisWeek = 14,
            SpamDetector = 15
        }

        /// <summary>
        /// Classes that represents a gamesave stored on the server
        /// </summary>
        public class Gamesave : IComparable<Gamesave>
        {
            /// <summary>
            /// Reports for a gamesave
            /// </summary>
            public class SaveReport
            {
                /// <summary>
                /// One moderator report, filled from a block returned by the getreports mode.
                /// </summary>
                public string ReportID, ReporterID, ReporterUsername;
                public DateTime Time;
                public string Details;

                public SaveReport(Dictionary<string, string> block)
                {
                    ReportID = block["report_id"];
                    ReporterID = block["reported_by"];
                    ReporterUsername = block["reported_by_username"];
                    // The time field must parse as a long, or the constructor throws. The parsed
                    // value is passed through Misc.PHPTimeToDateTime and then converted to local
                    // time.
                    Time = Misc.PHPTimeToDateTime(long.Parse(block["time"])).ToLocalTime();
                    Details = block["details"];
                }
            }

            /// <summary>
            /// Reviews for a gamesave
            /// </summary>
            public class SaveReview
            {
                /// <summary>
                /// One review of a save, filled from a block returned by the getreviews or review
                /// modes.
                /// </summary>
                public string ReviewID, ReviewerID, ReviewerUsername, ReviewerUsertitle;
                public DateTime Time;
                public string Text;
                /// <summary>
                /// Only the exact string "1" sets these flags, so any other value, including an
                /// empty one, reads as false.
                /// </summary>
                public bool hasLiked, hasDisliked;

                public SaveReview(Dictionary<string, string> block)
                {
                    ReviewID = block["review_id"];
                    ReviewerID = block["review_userid"];
                    ReviewerUsername = block["review_username"];
                    ReviewerUsertitle = block["review_usertitle"];
                    // Time is read from review_time and kept in local time. GetMoreReviews
                    // converts it back to send as the paging cursor, so this field orders the
                    // review pages.
                    Time = Misc.PHPTimeToDateTime(long.Parse(block["review_time"])).ToLocalTime();
                    Text = block["review_text"];
                    hasDisliked = block["has_disliked"] == "1";
                    hasLiked = block["has_liked"] == "1";
                }

                /// <summary>
                /// Asks the server to delete this review. cachedReviews on the owning Gamesave is
                /// left unchanged, and the server's reply is not read.
                /// </summary>
                public void Delete()
                {
                    var get = new Dictionary<string, string>();
                    get.Add("mode", "deletereview");
                    get.Add("reviewid", ReviewID);

                    new IxtaDor("gamesaves.php", get, null, "", false, null, true);
                }
            }

            // Things that cannot be changed by the user.
            private string id;
            /// <summary>
            /// These fields are set only by Process, from a server block, and no method here edits
            /// them except the featured, verified and deleted flags after a moderator call.
            /// </summary>
            private DateTime uploadedTime;
            private string uploaderUserId;
            private string uploaderUsername;
            private string uploaderUserTitle;
            private bool isVerified;
            private bool isDeleted;
            private bool isFeatured;
            /// <summary>
            /// The name the uploaded file had; Download ignores it and writes to whatever filename
            /// the caller gives.
            /// </summary>
            private string originalFilename;
            private int size;

            // Things that CAN be changed by the user (a mod or the sharer)
            private string title;
            /// <summary>
            /// These are updated either by Process after an edit or by local bookkeeping in
            /// Download and SetLikeStatus, which keeps them in step without refetching.
            /// </summary>
            private string description;
            private string additionalInfo;
            private string titleId;
            private string contentType;
            private bool vipOnly;
            private int downloads;
            private int downloadsThisWeek;
            /// <summary>
            /// Weekly points move by one per vote change: +1 when a like is added or a dislike
            /// removed, and -1 for the reverse.
            /// </summary>
            private int pointsThisWeek;
            private int likesCount;
            private bool hasLiked;
            private int dislikesCount;
            private bool hasDisliked;

            // Some events
            public delegate void GamesaveChangedEvent();
            /// <summary>
            /// Raised after Download, a vote, an edit or a moderator flag change, always after the
            /// local fields are updated, so handlers read the new values.
            /// </summary>
            public event GamesaveChangedEvent Changed;

            // Some properties
            public string Id { get { return id; } }
            public DateTime UploadedTime { get { return uploadedTime; } }
            public string UploaderUserId { get { return uploaderUserId; } }
            public string UploaderUsername { get { return uploaderUsername; } }
            public string UploaderUserTitle { get { return uploaderUserTitle; } }
            public bool IsVerified { get { return isVerified; } }
            public bool IsDeleted { get { return isDeleted; } }
            public bool IsFeatured { get { return isFeatured; } }
            public string OriginalFilename { get { return originalFilename; } }
            public int Size { get { return size; } }
            /// <summary>
            /// Formats the byte count through Misc.SizeToString each time it is read.
            /// </summary>
            public string SizeString { get { return Misc.SizeToString(size); } }

            public string Title { get { return title; } }
            public string Description { get { return description; } }
            public string AdditionalInfo { get { return additionalInfo; } }
            public string TitleId { get { return titleId; } }
            public string ContentType { get { return contentType; } }
            public bool VIPOnly { get { return vipOnly; } }
            public int Downloads { get { return downloads; } }
            public int DownloadsThisWeek { get { return downloadsThisWeek; } }
            public int PointsThisWeek { get { return pointsThisWeek; } }
            public int LikesCount { get { return likesCount; } }
            /// <summary>
            /// Reports false whenever no user is signed in, even if the last block said the vote
            /// exists. SetLike, SetDislike and SetLikeStatus all branch on these properties, not on
            /// the raw fields.
            /// </summary>
            public bool HasLiked { get { if (!Globals.UserManager.IsLoggedIn) return false; return hasLiked; } }
            public int DislikesCount { get { return dislikesCount; } }
            public bool HasDisliked { get { if (!Globals.UserManager.IsLoggedIn) return false; return hasDisliked; } }
            /// <summary>
            /// Derived rather than stored: 12 likes and 3 dislikes give 9 points, and more dislikes
            /// than likes give a negative number.
            /// </summary>
            public int Points { get { return likesCount - dislikesCount; } }

            // Save reviews
            public List<SaveReview> cachedReviews = new List<SaveReview>();

            /// <summary>
            /// Initializes a new gamesave from the server.
            /// </summary>
            /// <param name="id">The ID of the gamesave.</param>
            public Gamesave(string id)
            {
                // Make the details call
                var get = new Dictionary<string, string>();
                get.Add("mode", "get");
                get.Add("id", id);
                // Unlike the block constructor, this one makes a network request, so a failed call
                // or a bad block throws before the object exists.
                IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Process
                Process(gr.FirstBlock);
            }

            public Gamesave(Dictionary<string, string> block)
            {
                // Used by Search, which already holds the block, so no extra request is made per
                // result.
                Process(block);
            }

            /// <summary>
            /// Process a gamesave from a block.
            /// </summary>
            /// <param name="block">The block to process</param>
            private void Process(Dictionary<string, string> block)
            {
                // Every listed key must be present and every number must parse. Any failure is
                // rethrown as one exception carrying the original message, and the fields set
                // before the failure stay set.
                try
                {
                    id = block["id"];
                    uploadedTime = Misc.PHPTimeToDateTime(long.Parse(block["uploaded_time"])).ToLocalTime();
                    uploaderUserId = block["uploaded_by"];
                    uploaderUsername = block["uploaded_by_username"];
                    uploaderUserTitle = block["uploaded_by_usertitle"];
                    // Verified, deleted and featured are stored by the server as times, where "0"
                    // means never. Any other value, such as a time of verification, marks the flag
                    // true.
                    isVerified = block["verified_time"] != "0";
                    isDeleted = block["deleted_time"] != "0";
                    isFeatured = block["featured_time"] != "0";
                    originalFilename = block["original_filename"];
                    size = int.Parse(block["size"]);
                    title = block["title"];
                    description = block["description"];
                    // AdditionalInfo is read from the processed_result field.
                    additionalInfo = block["processed_result"];
                    titleId = block["titleid"];
                    contentType = block["content_type"];
                    vipOnly = block["vip_only"] == "1" ? true : false;
                    downloads = int.Parse(block["downloads"]);
                    downloadsThisWeek = int.Parse(block["downloads_week"]);
                    pointsThisWeek = int.Parse(block["points_week"]);
                    likesCount = int.Parse(block["likes_count"]);
                    dislikesCount = int.Parse(block["dislikes_count"]);
                    hasLiked = block["has_liked"] == "1" ? true : false;
                    hasDisliked = block["has_disliked"] == "1" ? true : false;
                }
                catch (Exception ex)
                {
                    throw new Exception("Unable to process gamesave: " + ex.Message);
                }
            }

            /// <summary>
            /// Downloads the gamesave
            /// </summary>
            /// <param name="filename">The filename to save the gamesave to.</param>
            public void Download(string filename,
                IxtaDor.ProgressChangedEvent callback = null)
            {
                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to download this save.");

                // Are we a VIP?
                if (VIPOnly)
                {
                    // A VIP-only save may still be downloaded by a non-VIP user when CanEdit
                    // holds, meaning a moderator or the uploader.
                    if (!Globals.UserManager.User.IsVip && !this.CanEdit)
                        throw new Exception("You must be a VIP member to download this save.");
                }

                // Make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "download");
                get.Add("id", id);
                // This request passes true where the other calls pass false, and its reply is read
                // as raw bytes from BinaryResult instead of as blocks.
                IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", true, callback, true);

                // Write the result to file
                System.IO.File.WriteAllBytes(filename, gr.BinaryResult);

                // Set ID's to 0 for sync
                Package pack = new Package(filename);
                // The downloaded file is opened in place, its identifiers are overwritten, and it
                // is stamped with this save's id. Upload rejects a package marked with that id,
                // via IsFromGamesavesSharer.
                pack.ProfileId = "0000000000000000";
                pack.DeviceID = "0000000000000000000000000000000000000000";
                pack.ConsoleID = "0000000000";
                pack.GamesavesSharerId = this.id;
                pack.Save();
                pack.Close();

                // Update
                downloads++;
                // The counters are incremented locally rather than refetched, so a save that
                // showed 41 downloads shows 42 after this call.
                downloadsThisWeek++;
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Returns true if the current user is allowed to edit this gamesave.
            /// </summary>
            public bool CanEdit
            {
                get
                {
                    // The uploader match ignores case, so "AbC" and "abc" count as the same user.
                    // A signed-out user can never edit, because the first operand short-circuits.
                    return Globals.UserManager.IsLoggedIn && (Globals.UserManager.User.IsMod || Globals.UserManager.User.UserId.ToLower() == this.uploaderUserId.ToLower());
                }
            }

            /// <summary>
            /// Likes/dislikes
            /// </summary>
            public void SetLike(bool value)
            {
                // Nothing happens when the requested state already holds. Otherwise the only two
                // outcomes are clearing a like with status 0 or adding one with status 1.
                if (this.HasLiked == value)
                    return;

                if (this.HasLiked && !value)
                {
                    // Clearing a like sends status 0, which removes whatever vote the user has.
                    SetLikeStatus(0);
                    return;
                }
                else if(!this.HasLiked)
                {
                    // Liking while disliked also goes through status 1, which SetLikeStatus turns
                    // into removing the dislike and adding the like in one request.
                    if (value)
                        SetLikeStatus(1);
                }
            }
            public void SetDislike(bool value)
            {
                // Mirrors SetLike: clearing an existing dislike sends 0, and adding one sends -1.
                if (this.HasDisliked == value)
                    return;

                if (this.HasDisliked && !value)
                {
                    SetLikeStatus(0);
                    return;
                }
                else if (!this.HasDisliked)
                {
                    if (value)
                        SetLikeStatus(-1);
                }
            }
            /// <summary>
            /// Sends the user's vote as -1, 0 or 1 and then adjusts the local counts to match,
            /// without another request. The checks come first, so a refused vote never reaches the
            /// server.
            /// </summary>
            private void SetLikeStatus(int status)
            {
                // Can't do it if we're not logged in!
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to like/dislike a save.");
                // VIP saves accept votes only from VIP members. Unlike Download, there is no
                // CanEdit exception here.
                if (VIPOnly && !Globals.UserManager.User.IsVip)
                    throw new Exception("You can't vote on a VIP save, since you're not VIP.");

                // sanity?
                if (status > 1)
                    status = 1;
                // Clamps out-of-range values, so a status of 5 becomes 1 and -3 becomes -1.
                if (status < -1)
                    status = -1;
                // Requests that would not change anything return before the network call. For
                // example, status 0 with no vote in place does nothing.
                if (status == 1 && HasLiked)
                    return;
                if (status == 0 && !HasLiked && !HasDisliked)
                    return;
                if (status == -1 && HasDisliked)
                    return;

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "setlike");
                get.Add("id", id);
                get.Add("status", status.ToString());
                var post = new Dictionary<string, string>();
                // The post dictionary is empty; the vote travels entirely in the query fields.
                new IxtaDor("gamesaves.php", get, post, "", false, null, true);

                // Update local vars so we don't have to get more info
                if (status == 0)
                {
                    // Remove like and/or dislike
                    if (HasLiked)
                    {
                        // Removing a like undoes its +1 on the weekly points, and removing a
                        // dislike undoes its -1.
                        this.likesCount--;
                        pointsThisWeek--;
                        hasLiked = false;
                    }

                     
                    // Checked after the like is cleared, so if both flags were set, both are
                    // removed in the same call.
                    if(HasDisliked)
                    {
                        this.dislikesCount--;
                        pointsThisWeek++;
                        hasDisliked = false;
                    }
                }
                else if (status == -1)
                {
                    // They disliked it!  Remove any likes if there were.
                    if (HasLiked)
                    {
                        // Example: liked with 5 likes, 2 dislikes and 3 weekly points; disliking
                        // gives 4 likes, 3 dislikes and 1 weekly point, since each of the two
                        // steps subtracts one.
                        this.likesCount--;
                        pointsThisWeek--;
                        hasLiked = false;
                    }

                    if (!HasDisliked)
                    {
                        this.dislikesCount++;
                        pointsThisWeek--;
                        hasDisliked = true;
                    }
                }
                else if (status == 1)
                {
                    // They liked it!  Remove any dislikes if there were
                    if (HasDisliked)
                    {
                        // The reverse of the dislike path: a dislike is removed first, then the
                        // like is added, each step adding one weekly point.
                        this.dislikesCount--;
                        pointsThisWeek++;
                        hasDisliked = false;
                    }

                    if (!HasLiked)
                    {
                        this.likesCount++;
                        pointsThisWeek++;
                        hasLiked = true;
                    }
                }

                // Done, call event
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Sets the title, description, and other things for the gamesave.
            /// </summary>
            /// <param name="newTitle">The new title, or "" if unchanged.</param>
            /// <param name="newDescription">The new description, or "" if unchanged.</param>
            public void SetDetails(string newTitle, string newDescription, bool newVipOnly)
            {
                // Are we logged in?
                if (!CanEdit)
                    throw new Exception("You must be the owner of a save or a moderator to set it's title and description.");

                // Get
                var get = new Dictionary<string, string>();
                get.Add("mode", "edit");
                // Edits require CanEdit, so the uploader and moderators may edit. The values are
                // sent as given, without the length trimming Upload applies.
                get.Add("id", id);

                // Post
                var post = new Dictionary<string, string>();
                post.Add("title", newTitle);
                post.Add("description", newDescription);
                // Uses the key vip_only, unlike the viponly key Upload sends for the same flag.
                post.Add("vip_only", newVipOnly ? "1" : "0");

                // Make the call
                IxtaDor gr = new IxtaDor("gamesaves.php", get, post, "", false, null, true);

                // Reprocess
                Process(gr.FirstBlock);

                // Done
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Sets whether a gamesave is featured or not
            /// </summary>
            /// <param name="value">True to feature, false to unfeature.</param>
            public void SetFeatured(bool value)
            {
                // Are we already featured?
                if (isFeatured == value)
                    return;

                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to feature/unfeature a save.");

                // Can we mod?
                if (!Globals.UserManager.User.IsMod)
                    throw new Exception("You must be a moderator to feature/unfeature a save.");

                // First make the request
                var get = new Dictionary<string, string>();
                // The early return on an unchanged value comes before the sign-in and moderator
                // checks, so a non-moderator asking for the current state gets no error.
                get.Add("mode", value ? "feature" : "unfeature");
                get.Add("id", id);
                // The local flag is set only after the request returns, so a failed request leaves
                // isFeatured as it was.
                new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Update
                isFeatured = value;

                // Done
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Sets whether a gamesave is verified or not
            /// </summary>
            /// <param name="value">True to verify, false to unverify.</param>
            public void SetVerified(bool value)
            {
                // Are we already verified?
                if (isVerified == value)
                    return;

                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to verify/unverify a save.");

                // Can we mod?
                if (!Globals.UserManager.User.IsMod)
                    throw new Exception("You must be a moderator to verify/unverify a save.");

                // First make the request
                var get = new Dictionary<string, string>();
                // Same pattern as SetFeatured: a no-op on the current value, moderators only, and
                // the local flag changes only after the request returns.
                get.Add("mode", value ? "verify" : "unverify");
                get.Add("id", id);
                new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Update
                isVerified = value;

                // Done
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Sets whether a gamesave is deleted or not
            /// </summary>
            /// <param name="value">True to delete, false to undelete.</param>
            public void SetDeleted(bool value)
            {
                // Are we already deleted?
                if (isDeleted == value)
                    return;

                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to delete/undelete a save.");

                // Can we edit?
                if (!CanEdit)
                    throw new Exception("You must be a moderator to delete/undelete a save.");

                // First make the request
                var get = new Dictionary<string, string>();
                // Gated by CanEdit rather than IsMod, so the uploader as well as a moderator
                // passes. The same flag both deletes and undeletes.
                get.Add("mode", value ? "delete" : "undelete");
                get.Add("id", id);
                new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Update
                isDeleted = value;

                // Done
                if (Changed != null)
                    Changed();
            }

            /// <summary>
            /// Report a save to the moderators for inspection
            /// </summary>
            /// <param name="details">The reason for the report. 250 char max.</param>
            public void Report(string details)
            {
                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to report a save.");

                // Format details
                details = details.Trim();
                // The text is trimmed before both checks, so a text of spaces only is rejected as
                // empty, and the 250 limit applies to the trimmed length.
                if (details.Length > 250)
                    throw new Exception("The description you entered is too long.");
                if (details == "" || details.Length == 0)
                    throw new Exception("The details cannot be empty.");

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "report");
                get.Add("id", id);
                var post = new Dictionary<string, string>();
                post.Add("details", details);
                // Reports change no local state and raise no Changed event.
                new IxtaDor("gamesaves.php", get, post, "", false, null, true);
            }

            /// <summary>
            /// Gets a list of reports of a save.
            /// </summary>
            /// <returns>List of reports</returns>
            public List<SaveReport> GetReports()
            {
                // Moderators only. Each returned block becomes one SaveReport, in server order,
                // and an empty list means no reports.
                var results = new List<SaveReport>();

                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to get reports on a save.");
                if (!Globals.UserManager.User.IsMod)
                    throw new Exception("You must be a moderator to get reports on a save.");

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "getreports");
                get.Add("id", id);
                IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Process
                for (int i = 0; i < gr.Blocks.Count; i++)
                    results.Add(new SaveReport(gr.Blocks[i]));

                // Return
                return results;
            }

            /// <summary>
            /// Clears all the reports for a save
            /// </summary>
            public void ClearReports()
            {
                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to clear reports for a save.");
                if (!Globals.UserManager.User.IsMod)
                    throw new Exception("You must be a moderator to clear reports for a save.");

                // First make the request
                var get = new Dictionary<string, string>();
                // Clears the reports on the server only; lists already returned by GetReports are
                // not touched.
                get.Add("mode", "clearreports");
                get.Add("id", id);
                new IxtaDor("gamesaves.php", get, null, "", false, null, true);
            }

            /// <summary>
            /// Set once a page comes back with fewer than REVIEWS_PER_PAGE reviews. Nothing here
            /// resets it, so after that GetMoreReviews returns empty lists without calling the
            /// server.
            /// </summary>
            private bool noMoreReviews = false;

            /// <summary>
            /// Gets more save reviews
            /// </summary>
            public List<SaveReview> GetMoreReviews()
            {
                // Pages backwards through reviews. With 30 reviews per page, a save with 45
                // reviews yields 30, then 15 (setting the flag), then empty lists.
                if (noMoreReviews)
                    return new List<SaveReview>();

                // Return value
                var results = new List<SaveReview>();

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "getreviews");
                get.Add("id", id);
                // The cursor is the time of the oldest cached review, converted back with
                // Misc.DateTimeToPHPTime. With an empty cache, no before is sent and the server is
                // asked for the newest page.
                if(cachedReviews.Count > 0)
                    get.Add("before", Misc.DateTimeToPHPTime(cachedReviews[cachedReviews.Count-1].Time).ToString());
                IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Is this everything?
                if (gr.Blocks.Count < GamesaveManager.REVIEWS_PER_PAGE)
                    noMoreReviews = true;

                // Process
                for (int i = 0; i < gr.Blocks.Count; i++)
                    results.Add(new SaveReview(gr.Blocks[i]));

                // Process and return
                cachedReviews.AddRange(results);
                // The page is appended to cachedReviews before being returned, so the next call
                // starts from its last entry.
                return results;
            }

            /// <summary>
            /// Gets the latest save reviews
            /// </summary>
            /// <returns></returns>
            public List<SaveReview> GetLatestReviews()
            {
                // Return value
                var results = new List<SaveReview>();

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "getreviews");
                get.Add("id", id);
                // Always asks for the newest page, without a before cursor, even if the no-more
                // flag is set. It can set that flag, and it appends what it gets to cachedReviews.
                IxtaDor gr = new IxtaDor("gamesaves.php", get, null, "", false, null, true);

                // Is this everything?
                if (gr.Blocks.Count < GamesaveManager.REVIEWS_PER_PAGE)
                    noMoreReviews = true;

                // Process
                for (int i = 0; i < gr.Blocks.Count; i++)
                    results.Add(new SaveReview(gr.Blocks[i]));

                // Process and return
                cachedReviews.AddRange(results);
                return results;
            }

            /// <summary>
            /// Leave a review on a gamesave.
            /// </summary>
            /// <param name="text">The review text. 500 char max.</param>
            public SaveReview Review(string text)
            {
                // Are we logged in?
                if (!Globals.UserManager.IsLoggedIn)
                    throw new Exception("You must be logged in to review a save.");

                // Reviewing needs a confirmed email, the same rule Upload applies, and VIP saves
                // accept reviews only from VIP members.
                if (!Globals.UserManager.User.IsEmailConfirmed)
                    throw new Exception("You must have confirmed your email address in order to review a save.");

                if (VIPOnly && !Globals.UserManager.User.IsVip)
                    throw new Exception("You can't leave a review on a VIP save, since you're not VIP.");

                // Format details
                text = text.Trim();
                // As in Report, the text is trimmed first; a 520-character text that is 498
                // characters after trimming is accepted.
                if (text.Length > 500)
                    throw new Exception("The review text you entered is too long.");
                if (text == "" || text.Length == 0)
                    throw new Exception("The review text cannot be empty.");

                // First make the request
                var get = new Dictionary<string, string>();
                get.Add("mode", "review");
                get.Add("id", id);
                var post = new Dictionary<string, string>();
                post.Add("review_text", text);
                // The server returns the stored review as the first block, so the cached entry
                // carries its server-side id, user and time.
                IxtaDor gr = new IxtaDor("gamesaves.php", get, post, "", false, null, true);

                // Add it to the cache
                cachedReviews.Insert(0, new SaveReview(gr.FirstBlock));

                // Return it
                return cachedReviews[0];
            }

            /// <summary>
            /// Compares two saves for sorting
            /// </summary>
            /// <param name="other">The other save</param>
            public int CompareTo(Gamesave other)
            {
                // Orders saves by title with string.CompareTo, which is culture-sensitive; a null
                // other throws.
                return this.title.CompareTo(other.title);
            }
        }

        /// <summary>
        /// Represents a review in a grid
        /// </summary>
        public class ReviewGridItem : Controls.CoreGridView.CoreGridViewItem
        {
            private GamesaveManager.Gamesave.SaveReview review;
            private bool hasCalculatedHeight = false;
            /// <summary>
            /// Measured in grid blocks and set during the first paint; it stays 1 until then.
            /// </summary>
            private int blocksHigh = 1;

            /// <summary>
            /// Creates a new review grid item
            /// </summary>
            /// <param name="review">The review</param>
            public ReviewGridItem(GamesaveManager.Gamesave.SaveReview review)
            {
                this.review = review;
                this.Text = review.Text;
                // Only moderators can click a review; this is decided once, when the item is
                // created.
                this.Clickable = Globals.UserManager.User.IsMod;
            }
            /// <summary>
            /// Reports a constant -1 for the width in blocks.
            /// </summary>
            public override int BlocksWide { get { return -1; } }
            public override int BlocksHigh { get { return blocksHigh; } }
            public override void OnPaint(Controls.CoreGridView.CoreGridViewItem.CoreGridViewItemPaintEventArgs e)
            {
                // Constants
                int margin = 5;
                // The top reviewerWidth pixels hold the name strip, and the text body starts
                // drawModeCheckMargin pixels below it.
                int reviewerWidth = 20;
                int drawModeCheckMargin = 2;

                // Calculate height
                if (!hasCalculatedHeight)
                {
                    // The height is measured only once. Setting the flag first means a later
                    // change to Text does not trigger another measurement.
                    hasCalculatedHeight = true;
                    int newBlocksHigh = 0;
                    var size = e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.FullAutoResize, ContentAlignment.TopLeft,
                        Globals.Theme.Font, Globals.Theme.ControlText, new RectangleF(e.Rectangle.X, e.Rectangle.Y, e.Rectangle.Width, float.MaxValue), this.Text,
                        GraphicsExtensions.DrawStringOverflowModes.AutoResize, false);
                    // Adds the body margins, name strip and padding to the measured text height
                    // and rounds up to 23-pixel blocks. Text 40 pixels high gives 40+10+20+2+5 =
                    // 77, and 77/23 = 3.35 rounds up to 4 blocks.
                    newBlocksHigh = (int)Math.Ceiling((size.Height + (margin * 2) + reviewerWidth + drawModeCheckMargin + 5)/ 23.0f);
                    if (newBlocksHigh != blocksHigh)
                    {
                        blocksHigh = newBlocksHigh;
                        if(this.Parent != null)
                            this.Parent.UpdateRectangles();
                        // When the size changes, the parent is asked to lay out again and this
                        // paint stops. Drawing is left to the next paint, which uses the new
                        // rectangle.
                        return;
                    }
                }

                // Get all rects
                var boundingRect = e.Rectangle;
                // The body sits below the name strip; the name strip starts margin pixels in from
                // the left edge and is reviewerWidth pixels tall.
                var rect = new RectangleF(boundingRect.X, e.Rectangle.Y + reviewerWidth + drawModeCheckMargin, e.Rectangle.Width, e.Rectangle.Height - reviewerWidth - drawModeCheckMargin);
                var reviewerRect = new RectangleF(boundingRect.X + margin, e.Rectangle.Y, e.Rectangle.Width - margin, reviewerWidth);

                // Draw fill
                e.Graphics.FillRectangle(Brushes.White, rect);

                // Draw outline
                e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);

                // Draw text
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.TopLeft, Globals.Theme.Font,
                        Globals.Theme.ControlText, rect.Scale(-margin), this.Text,
                        GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);

                // Draw reviewer stuff
                var reviewerSize = e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleLeft, new Font(Globals.Theme.Font.FontFamily,
                    Globals.Theme.Font.Size - 1, GraphicsUnit.Pixel), Globals.Theme.ControlText, reviewerRect, this.review.ReviewerUsername,
                        GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                // The user title starts margin pixels after the right edge returned for the drawn
                // name, one pixel size smaller, and takes the width left over.
                var usertitleSize = e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleLeft, new Font(Globals.Theme.Font.FontFamily,
                    Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Globals.Theme.ControlTextDisabled, new RectangleF(reviewerSize.Right + margin, reviewerRect.Y, reviewerRect.Width - reviewerSize.Width - margin, 20), this.review.ReviewerUsertitle,
                        GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);

                // Draw whether they disliked or liked it
                string likeType = "";
                // A like is shown in preference to a dislike, and with neither the right-aligned
                // text is empty.
                if (this.review.hasLiked)
                    likeType = "Likes this save";
                else if (this.review.hasDisliked)
                    likeType = "Dislikes this save";
                // The like text is right-aligned in whatever width remains after the name and user
                // title.
                e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.MiddleRight, new Font(Globals.Theme.Font.FontFamily,
                    Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Globals.Theme.ControlTextDisabled, new RectangleF(usertitleSize.Right + margin, reviewerRect.Y, reviewerRect.Width - usertitleSize.Width - reviewerSize.Width - (margin * 2), 20), likeType,
                        GraphicsExtensions.DrawStringOverflowModes.SingleLineResize, true);
                

            }
        }

        /// <summary>
        /// Represents a gamesave in a grid
        /// </summary>
        public class GamesaveGridItem : Controls.CoreGridView.CoreGridViewItem
        {
            private const int TITlE_SIZE = 20;
            private Gamesave gamesave;
            private TitleInfoManager.TitleInfo titleinfo;
            /// <summary>
            /// Box art is cleared whenever the title info changes and is built again on the next
            /// paint at the item's height.
            /// </summary>
            private Bitmap boxart;

            /// <summary>
            /// Creates a new gamesave grid item
            /// </summary>
            /// <param name="gamesave">The gamesave</param>
            public GamesaveGridItem(Gamesave gamesave)
            {
                this.gamesave = gamesave;
                this.titleinfo = Globals.TitleInfoManager.GetTitleInfo(gamesave.TitleId, false);
                // The item listens to both the game's title info and the save, and Dispose removes
                // both handlers again.
                this.titleinfo.Changed += new TitleInfoManager.TitleInfo.TitleInfoChangedEvent(titleinfo_Changed);
                this.gamesave.Changed += new Gamesave.GamesaveChangedEvent(SetInfo);

                // Boxart
                boxart = titleinfo.BoxArt;
                // The art assigned just above is dropped, so the box art is always built by the
                // first OnPaint.
                boxart = null; // much faster

                // Set info
                SetInfo();
            }
            public override void  Dispose()
            {
                base.Dispose();
                // Unsubscribing with a new delegate instance works because delegates compare equal
                // when target and method match.
                this.gamesave.Changed -= new Gamesave.GamesaveChangedEvent(SetInfo);
                this.titleinfo.Changed -= new TitleInfoManager.TitleInfo.TitleInfoChangedEvent(titleinfo_Changed);
                if (boxart != null)
                    boxart.Dispose();
            }

            /// <summary>
            /// Sets more info to the info fields
            /// </summary>
            private void SetInfo()
            {
                // Set gamesave title.
                if (!gamesave.IsVerified && gamesave.IsDeleted)
                {
                    // A save that is both deleted and unverified is labelled Hard Deleted and made
                    // unclickable. Only a deleted save that was verified gets the plain Deleted
                    // label.
                    this.Text = gamesave.Title + " (Hard Deleted!)";
                    // SetInfo never sets Clickable back to true, so an item stays unclickable
                    // after a later change.
                    Clickable = false;
                }
                else if (gamesave.IsDeleted)
                    this.Text = gamesave.Title + " (Deleted)";
                else if(!gamesave.IsVerified)
                    this.Text = gamesave.Title + " (Unverified)";
                else
                    this.Text = gamesave.Title;

                // Size stuff
                this.ItemSize = ItemSizes.Wide;

                // invalidate
                this.Invalidate();
            }

            /// <summary>
            /// Title info changed, update ourselves
            /// </summary>
            private void titleinfo_Changed()
            {
                // Set info
                this.SubText = titleinfo.TitleName;

                // Boxart
                this.boxart = null;

                // Invalidate
                this.Invalidate();
            }

            /// <summary>
            /// Invalidates this item
            /// </summary>
            public override void Invalidate()
            {
                // check stuff
                if (this.Parent == null)
                    return;

                // continue
                this.Parent.Invalidate();
            }

            /// <summary>
            /// Paint the screen
            /// </summary>
            /// <param name="e">Paint event info</param>
            public override void OnPaint(Controls.CoreGridView.CoreGridViewItem.CoreGridViewItemPaintEventArgs e)
            {
                // Layout: a background and outline five pixels inside the item, box art at the
                // top-left, the featured star at the top-right, then title and counters to the
                // right of the art.
                try
                {
                    // Outer rectangle
                    var outerRectangle = e.Rectangle.Scale(-5);

                    // Background
                    e.Graphics.FillRectangle(Globals.Theme.ControlBackground, outerRectangle);

                    // Outline
                    e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, outerRectangle.X, outerRectangle.Y, outerRectangle.Width - 1, outerRectangle.Height - 1);

                    // Box art is made only when missing, constrained to the item's height less one
                    // pixel, so it scales to the row.
                    try { if (boxart == null) boxart = titleinfo.BoxArt.ResizeConstrained(new Size(DESCRIPTION_MAX_LEN, (int)e.Rectangle.Height - 1)); }
                    catch
                    {
                        return;
                    }

                    // Feature star
                    if (gamesave.IsFeatured)
                    {
                        // The star is drawn 16 pixels in from the right edge, at the top of the
                        // item.
                        e.Graphics.DrawImage(Properties.Resources.star, new PointF(e.Rectangle.Right - 16, e.Rectangle.Y));
                    }

                    // Draw boxart
                    e.Graphics.DrawImage(boxart, e.Rectangle.X, e.Rectangle.Y);

                    // Draw outline
                    e.Graphics.DrawRectangle(Globals.Theme.ControlOutline, e.Rectangle.X, e.Rectangle.Y, boxart.Width, boxart.Height);

                    // text rectangle
                    var textRectangle = new RectangleF(outerRectangle.X + boxart.Width, outerRectangle.Y, outerRectangle.Width - boxart.Width, outerRectangle.Height).Scale(-5);

                    // Draw title
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.AutoEmboss, ContentAlignment.TopLeft, Globals.Theme.Font,
                        Globals.Theme.ControlText, textRectangle, this.Text,
                        GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);

                    // Draw description
                    e.Graphics.DrawText(GraphicsExtensions.DrawStringMode.FullAutoResize, ContentAlignment.BottomLeft, new Font(Globals.Theme.Font.FontFamily,
                        Globals.Theme.Font.Size - 2, GraphicsUnit.Pixel), Globals.Theme.ControlTextDisabled, textRectangle,
                        gamesave.Points.ToString("n0") + " point" + (gamesave.Points != 1 ? "s" : "") + Environment.NewLine + gamesave.Downloads.ToString("n0") + " download" + (gamesave.Downloads != 1 ? "s" : ""),
                        GraphicsExtensions.DrawStringOverflowModes.AutoResize, true);
                }
                catch { }
            }
        }
    }
}
