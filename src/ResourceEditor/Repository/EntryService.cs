/*
 * Loads translation texts from the .lng files in the local resource folder into one static
 * dictionary shared by all instances, where each Entry holds one text per language code. The
 * static constructor builds the dictionary, the line pattern and a file watcher, and each instance
 * constructor runs LoadItems. Of the lookups, only the key lookup is served; the other members
 * throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using ML.Model;
using ML.Service.Interface;
using System.IO;
using System.Text.RegularExpressions;
namespace ResourceEditor.Repository
{
    class EntryService : IEntryService,IDisposable
    {

        /// <summary>
        /// Keys are lower-cased. The dictionary is shared by all instances and by the watcher
        /// handler, and it also serves as the lock object while loading.
        /// </summary>
        static Dictionary<string, Entry> _items;

        static EntryService()
        {
            _items = new Dictionary<string, Entry>();
            // A key may not start with ';', ',', '^' or '['; the lazy key group makes the first
            // '=' on a line the split point, so a text may hold '='.
            reg = new Regex(@"^(?<key>[^;,^[].+?)=(?<value>.+)$");
            string path = Setting.LocalResourceFolder;
            // Without the folder no watcher is set up, and the first load then throws
            // FileNotFoundException.
            if (Directory.Exists(path))
            {
                // An edited .lng file clears the cache and reloads it.
                watcher = new FileSystemWatcher(path, "*.lng");
                watcher.Changed += new FileSystemEventHandler(watcher_Changed);
                watcher.EnableRaisingEvents = true;
            }
        }

        static void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Emptying the dictionary first is what lets LoadItems read the files again, since it
            // skips loading while any key exists.
            _items.Clear();

            LoadItems();
        }

        public EntryService()
        {
            LoadItems();
        }
        static FileSystemWatcher watcher;

        /// <summary>
        /// 从lng中加载默认的资源文件信息
        /// </summary>
        private static void LoadItems()
        {

            // Once loaded, later instances reuse the shared texts without reading the disk.
            if (_items.Keys.Count > 0)
            {
                return;
            }
            lock (_items)
            {
                string path = GetPath();
                DirectoryInfo dir = new DirectoryInfo(path);
                if (!dir.Exists)
                {
                    throw new FileNotFoundException("为没有找到资源文件对应的路径:" + path);
                }
                List<string> codes = GetLanguageCodes(path);
                foreach (var item in codes)
                {
                    GetEntries(item, path, _items);
                }
            }
        }

        /// <summary>
        /// Parses key=value lines, storing each value under lngCode for its key; lines the pattern
        /// rejects are skipped, and a null stream yields null. Disposing the reader also closes the
        /// stream. Example: the line "Save=Store" read for "en-US" puts "Store" under key "save".
        /// </summary>
        private static Dictionary<string, Entry> GetEntryFromStream(Stream stream, string lngCode, Dictionary<string, Entry> entries)
        {
            if (stream == null)
            {
                return null;
            }
            using (StreamReader r = new StreamReader(stream, Encoding.Default))
            {
                while (r.Peek() >= 0)
                {
                    string s = r.ReadLine();
                    var m = reg.Match(s);
                    if (m.Success)
                    {
                        string mkey = m.Groups["key"].Value.ToLower();
                        string mvalue = m.Groups["value"].Value;
                        Entry mEntry;
                        // Reusing an existing entry makes one key from several language files
                        // collect all its texts in a single Entry, while a repeated key within one
                        // language overwrites the earlier text.
                        if (!entries.TryGetValue(mkey, out mEntry))
                        {
                            mEntry = new Entry();
                            mEntry.Key = mkey;
                            entries.Add(mkey, mEntry);
                        }
                        mEntry[lngCode] = mvalue;
                    }

                }
            }
            return entries;
        }

        /// <summary>
        /// Takes the next-to-last dot-separated part of each .lng file name, so "main.en-US.lng"
        /// and "en-US.lng" both give "en-US". Blank parts are dropped and duplicates removed.
        /// </summary>
        private static List<string> GetLanguageCodes(string path)
        {
            DirectoryInfo info = new DirectoryInfo(path);
            var codes = info.GetFiles("*.lng")
                .Select(c =>
                    {
                        var segments = c.Name.Split('.');
                        if (segments.Length > 1)
                        {
                            return segments[segments.Length - 2];
                        }

                        return string.Empty;
                    }).Where(c => !string.IsNullOrWhiteSpace(c)).Distinct();
            return codes.ToList();
        }
        static Regex reg;
        /// <summary>
        /// Reads every file named *.&lt;code&gt;.lng first and the default &lt;code&gt;.lng file
        /// last, so for a key found in both, the default file's text is kept. A missing default
        /// file throws FileNotFoundException.
        /// </summary>
        private static Dictionary<string, Entry> GetEntries(string lngCode, string path, Dictionary<string, Entry> entries)
        {
            string defLng = System.IO.Path.Combine(path, lngCode + ".lng");

            if (!File.Exists(defLng))
            {
                throw new FileNotFoundException("没有找到" + lngCode + "对应的默认语言文件:" + defLng);
            }
            string[] files = System.IO.Directory.GetFiles(path, "*." + lngCode + ".lng");
            foreach (var item in files)
            {
                entries = GetEntryFromStream(new FileStream(item, FileMode.Open, FileAccess.Read), lngCode, entries);
            }
            entries = GetEntryFromStream(new FileStream(defLng, FileMode.Open, FileAccess.Read), lngCode, entries);
            return entries;

        }

        /// <summary>
        /// 得到资源文件对应的路径
        /// </summary>
        /// <returns></returns>
        private static string GetPath()
        {
            return Setting.LocalResourceFolder;
        }



        public void AddEntry(Entry entry)
        {
            throw new NotSupportedException();
        }

        public IEnumerable<Entry> GetEntry()
        {
            throw new NotSupportedException();
        }

        public Entry GetEntry(string key)
        {
            Entry item;
            // Keys are stored lower-cased, so the key is looked up lower-cased; on a miss the key
            // as given is matched against the Chinese text.
            if (_items.TryGetValue(key.ToLower(), out item))
            {
                return item;
            }
            // When neither the key nor the Chinese text matches, FirstOrDefault yields null.
            var models = _items.Values.Where(c => c["zh-CN"] == key);
            return models.FirstOrDefault();
        }

        public void Remove(Entry entry)
        {
            throw new NotSupportedException();
        }

        public List<Item> GetLanguageList()
        {
            throw new NotSupportedException();
        }



        public void Save(Entry entry)
        {
            throw new NotSupportedException();
        }

        public void Dispose()
        {
        }
    }
}
