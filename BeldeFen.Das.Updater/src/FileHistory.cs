/*
 * Keeps a per-file update history as an RSS channel stored at a path. UpdateHistoryItem wraps one
 * RSS item, fills it from a referenced file descriptor, and records the download time in the
 * author field. FileHistoryFeed loads the channel and mirrors its items in a HistoryItems list.
 * Add and Remove keep the two lists in step and save the channel after each change. Save stamps
 * the channel with product details and the current time before writing it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using BeldeFen.Das.PluginSupport;
using System.Globalization;

namespace BeldeFen.Das.Updater
{
    public class UpdateHistoryItem
    {
        private RssItem item = new RssItem();

        public UpdateHistoryItem(RssItem _item)
        {
            item = _item;
        }

        /// <summary>
        /// Link is reused to hold the titles of the referencing feeds, joined by comma and space,
        /// for example Base, Extra. Devices reads it back.
        /// </summary>
        public UpdateHistoryItem(FileDescriptorReference file, string guid)
        {
            item.Description = file.FileDescriptor.Description;
            item.Title = file.FileDescriptor.Title;
            item.PubDate = file.FileDescriptor.ReferenceDate;
            item.Category = file.FileDescriptor.Category;
            item.Version = file.FileDescriptor.Version;
            item.Comments = file.FileDescriptor.Comments;
            item.Guid.Value = guid;
            item.Guid.IsPermaLink = false;
            item.GuidSpecified = true;
            StringBuilder sb = new StringBuilder();
            foreach (FileListFeed f in file.References)
            {
                if (sb.Length > 0)
                {
                    sb.Append(", ");
                }
                sb.Append(f.Title);
            }
            item.Link = sb.ToString();

            // Author holds the current time in invariant format, so DownloadDate can parse it back
            // whatever the machine's culture.
            item.Author = DateTime.Now.ToString(CultureInfo.InvariantCulture);
        }

        public RssItem Item
        {
            get { return item; }
            set { item = value; }
        }

        public string Description
        {
            get { return item.Description; }
        }

        public string Title
        {
            get { return item.Title; }
        }

        public DateTime DownloadDate
        {
            // Throws FormatException when Author does not hold a date string in invariant format.
            get { return DateTime.Parse(item.Author, CultureInfo.InvariantCulture); }
        } 
        public string Version
        {
            get { return item.Version; }
        }

        public string Comments
        {
            get { return item.Comments; }
        }

        public string DisplayVersion(bool spaceBefore, bool spaceAfter)
        {
            if (Version != null
                && Version.Length > 0)
                return string.Format("{0}(V{1}){2}", spaceBefore ? " " : string.Empty, Version, spaceAfter ? " " : string.Empty);
            else
                return string.Empty;
        }


        public DateTime ReferenceDate
        {
            get { return item.PubDate; }
        }

        public string Category
        {
            get { return item.Category; }
        }

        public string Devices
        {
            get { return item.Link; }
        }
    }

    public class FileHistoryFeed
    {
        private string feedPath;
        /// <summary>
        /// The constructor replaces this with the loaded channel. If loading throws, this empty
        /// channel is the one that receives the defaults and gets saved.
        /// </summary>
        internal RssChannel rssChannel = new RssChannel();
        /// <summary>
        /// Runs parallel to rssChannel.Items, which is what Save writes. The setter replaces only
        /// this list and leaves the channel items as they are.
        /// </summary>
        List<FileHistoryItem> historyItems = new List<FileHistoryItem>();

        /// <summary>
        /// If the feed can't be read and no file exists at feedPath, a default channel is created
        /// and written there at once; a feed file that can't be read is left untouched and the
        /// failure escapes the constructor. A failing Save escapes it as an ApplicationException.
        /// </summary>
        public FileHistoryFeed(string _feedPath)
        {
            feedPath = _feedPath;
            try
            {
                // feedPath must form an absolute URI, such as a full file path. A relative path
                // makes the Uri constructor throw and leads into the catch below.
                Uri feed = new Uri(feedPath);
                rssChannel = new RssChannel(feed);
                ParseFeed();
            }
            catch
            {
                if (System.IO.File.Exists(feedPath))
                    throw;
                Title = "File update history";
                Description = "Contains ordered information on updates to a specific file";
                Category = "File History";
                Link = "http://www.vendor.example/";
                Save();
            }
        }

        public override string ToString()
        {
            return Title;
        }

        public string Title
        {
            get { return rssChannel.Title; }
            set { rssChannel.Title = value; }
        }

        public string Description
        {
            get { return rssChannel.Description; }
            set { rssChannel.Description = value; }
        }

        public string Category
        {
            get { return rssChannel.Category; }
            set { rssChannel.Category = value; }
        }

        public string Link
        {
            get { return rssChannel.Link; }
            set { rssChannel.Link = value; }
        }

        public DateTime ReferenceDate
        {
            get { return rssChannel.PubDate; }
            // Save overwrites PubDate with the current time, so a value set here lasts only until
            // the next save.
            set { rssChannel.PubDate = value; }
        }

        public List<FileHistoryItem> HistoryItems
        {
            get { return historyItems; }
            set { historyItems = value; }
        }

        public void Add(string _fileName, DateTime _fileDate, string _version, string _comments, string _description)
        {
            FileHistoryItem newHistoryItem = new FileHistoryItem(_fileName, _fileDate, _version, _comments, _description);
            HistoryItems.Add(newHistoryItem);
            rssChannel.Items.Add(newHistoryItem.Item);
            Save();
        }

        /// <summary>
        /// Matches on the file name alone, exactly and case-sensitively, so C:\a\x.dll and
        /// D:\b\x.dll find the same entry. The first match wins, and null means no match.
        /// </summary>
        public FileHistoryItem HistoryItemForFile(string _fileName)
        {
            string sourceFilename = System.IO.Path.GetFileName(_fileName);

            foreach (FileHistoryItem historyItem in HistoryItems)
            {
                if (historyItem.FileName == sourceFilename)
                    return historyItem;
            }
            return null;
        }

        /// <summary>
        /// Removes only the first matching entry from both lists, then saves. Nothing is written
        /// when no entry matches.
        /// </summary>
        public void Remove(string _fileName)
        {
            FileHistoryItem historyItem = HistoryItemForFile(_fileName);
            if (historyItem != null)
            {
                HistoryItems.Remove(historyItem);
                rssChannel.Items.Remove(historyItem.Item);
                Save();
            }
        }

        /// <summary>
        /// Unlike Add and Remove, this does not save, so the stored file keeps its items until Save
        /// runs.
        /// </summary>
        public void Clear()
        {
            HistoryItems.Clear();
            rssChannel.Items.Clear();
        }

        /// <summary>
        /// Appends without clearing, so it expects HistoryItems to be empty, as it is right after
        /// the channel loads in the constructor.
        /// </summary>
        public void ParseFeed()
        {
            foreach (RssItem item in rssChannel.Items)
            {
                HistoryItems.Add(new FileHistoryItem(item));
            }
        }

        /// <summary>
        /// Any failure, including from the AboutBox calls, becomes an ApplicationException that
        /// names the path; the original exception is not attached.
        /// </summary>
        public void Save()
        {
            Assembly assemblyBeingDebugged = Assembly.GetExecutingAssembly();
            try
            {
                rssChannel.Copyright = AboutBox.Copyright(assemblyBeingDebugged);
                // Generator becomes the product name and version, separated by a space.
                rssChannel.Generator = String.Format("{0} {1}",AboutBox.Product(assemblyBeingDebugged), AboutBox.Version(assemblyBeingDebugged));
                rssChannel.PubDate = DateTime.Now;
                rssChannel.LastBuildDate = DateTime.Now;

                rssChannel.Save(feedPath);
            }
            catch
            {
                throw new ApplicationException(string.Format("Unable to store file to {0}",feedPath));
            }
        }
    }
}
