/*
 * Keeps a most-recent-first list of file paths and saves it to a cache file guarded by a keyed
 * SHA-1 of its contents. The file holds a 20-byte hash, then a big-endian count and, for each
 * entry, a byte length and the UTF-8 path. Read runs once at construction, and Write runs after
 * each Add or Clear. Both set hasBeenChanged, so GetItemsOrganized rebuilds its grouping of
 * existing package files by title id instead of reusing the cached one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Modio.Core.IO;
using System.IO;

namespace Modio.Core.Managers
{
    public class RecentFileManager
    {
        private List<string> list = new List<string>();
        /// <summary>
        /// The file name is the MD5 hex of "recentFiles" plus .dat, so it stays the same across
        /// runs.
        /// </summary>
        private string path = Temp.CacheDirectoryPath+"\\" + (StringExtensions.ToAsciiBytes("recentFiles").MD5().ToHexString() + ".dat");
        public event RecentFileManagerEvent Changed;
        public delegate void RecentFileManagerEvent();
        /// <summary>
        /// Shared key for the keyed SHA-1 that Write stores and Read checks over the file body.
        /// </summary>
        private static byte[] key = Misc.GetUniqieComputerEncryptionKey("recentFiles");
        public RecentFileManager()
        {
            Read();
        }
        public void Clear()
        {
            list.Clear();
            Write();
        }
        private void CleanList()
        {
            // The index only moves on when nothing was removed, so two missing files in a row are
            // both caught.
            for (int i = 0; i < list.Count; )
            {
                if (!File.Exists(list[i]))
                {
                    list.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
        }
        /// <summary>
        /// Drops vanished files, then removes every entry equal to path ignoring case, and puts
        /// path at the front, so re-adding an existing entry moves it to the top instead of
        /// duplicating it.
        /// </summary>
        public void Add(string path)
        {
            CleanList();
            for (int i = 0; i < list.Count; )
            {
                if (list[i].ToLower() == path.ToLower())
                {
                    list.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            // A path that does not exist is not added, and the list, though already cleaned in
            // memory, is not written either.
            if (!File.Exists(path))
                return;
            list.Insert(0, path);
            Write();
        }
        private void Read()
        {
            list = new List<string>();
            CoreIO IO = null;
            try
            {
                IO = new CoreIO(this.path, EndianStyle.BigEndian, FileMode.Open);
                byte[] hash = IO.Reader.ReadBytes(20);
                // The hash covers every byte after the first 20. A mismatch, a short file or a
                // missing file throws and leaves the list empty.
                byte[] Hash2 = IO.Reader.ReadBytes((int)IO.Length - 20).SHA1WithKey(key);
                if (!hash.SequenceEqual(Hash2))
                    throw new Exception("Hash error");
                // Goes back to just after the hash, because computing the hash read to the end of
                // the file.
                IO.Position = 20;
                int count = IO.Reader.ReadInt32();
                for (int i = 0; i < count; i++)
                {
                    int SLen = IO.Reader.ReadInt32();
                    // Paths are UTF-8, so names outside ASCII survive (ASCII entries read the same).
                    list.Add(System.Text.Encoding.UTF8.GetString(IO.Reader.ReadBytes(SLen)));
                }
                IO.Close();
                if (this.Changed != null)
                    this.Changed();
                hasBeenChanged = true;
            }catch{
                if (IO != null)
                    IO.Close();
            }
        }
        private void Write()
        {
            CoreIO IO = null;
            try
            {
                IO = new CoreIO(this.path, EndianStyle.BigEndian, FileMode.Create);
                // The body is written first at offset 20, then read back and hashed, and the hash
                // fills the 20 bytes reserved at the start.
                IO.Position = 20;
                IO.Writer.Write(list.Count);
                for (int i = 0; i < list.Count; i++)
                {
                    byte[] pathBytes = System.Text.Encoding.UTF8.GetBytes(list[i]);
                    IO.Writer.Write(pathBytes.Length);
                    IO.Writer.Write(pathBytes);
                }
                IO.Position = 20;
                byte[] Hash2 = IO.Reader.ReadBytes((int)IO.Length - 20).SHA1WithKey(key);
                IO.Position = 0;
                IO.Writer.Write(Hash2);
                IO.Close();
                if (this.Changed != null)
                    this.Changed();
                hasBeenChanged = true;
            }
            catch
            {
                if (IO != null)
                    IO.Close();
            }
        }

        public string[] GetItems()
        {
            return list.ToArray();
        }

        private Dictionary<string, List<string>> organizedCache = new Dictionary<string, List<string>>();
        private bool hasBeenChanged = false;
        /// <summary>
        /// If nothing was read or written since the last rebuild, returns the cached grouping after
        /// removing paths whose files are gone; otherwise rebuilds it from the current list.
        /// </summary>
        public Dictionary<string, List<string>> GetItemsOrganized()
        {
            if (!hasBeenChanged)
            {
                for (int i = 0; i < organizedCache.Keys.Count; i++)
                {
                    for (int j = 0; j < organizedCache.ElementAt(i).Value.Count; )
                    {
                        var entry = organizedCache.ElementAt(i);
                        if (!File.Exists(entry.Value[j]))
                        {
                            var cached = organizedCache.ElementAt(i);
                            cached.Value.RemoveAt(j);
                        }
                        else
                        {
                            j++;
                        }
                    }
                }
                return organizedCache;
            }
            // Walking the list in order keeps each title's paths most recent first. Files that
            // cannot be opened or are not valid packages are left out.
            string[] items = GetItems();
            Dictionary<string, List<string>> results = new Dictionary<string, List<string>>();
            for (int i = 0; i < items.Length; i++)
            {
                if (File.Exists(items[i]))
                {
                    EndianReader IO = null;
                    try
                    {
                        IO = new EndianReader(new FileStream(items[i], FileMode.Open, FileAccess.Read), EndianStyle.BigEndian);
                    }catch{
                        if (IO != null)
                            IO.Close();
                        continue;
                    }
                    Xbox.STFSBackend.QuickPackageInfo QPI = new Xbox.STFSBackend.QuickPackageInfo(IO);
                    IO.Close();
                    if (QPI.IsValidPackage)
                    {
                        int index = -1;
                        for (int j = 0; j < results.Count; j++)
                        {
                            if (results.Keys.ElementAt(j).ToLower() == QPI.TitleId.ToLower())
                            {
                                index = j;
                                break;
                            }
                        }
                        if (index == -1)
                        {
                            List<string> list = new List<string>();
                            results.Add(QPI.TitleId, list);
                            index = results.Keys.Count - 1;
                        }
                        List<string> names = results[QPI.TitleId];
                        names.Add(items[i]);
                        results[QPI.TitleId] = names;
                    }
                }
            }
            // The returned dictionary is also the cache, so pruning on later calls changes the
            // same object that callers already hold.
            organizedCache = results;
            hasBeenChanged = false;
            return results;
        }
    }
}
