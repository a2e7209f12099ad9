/*
 * Describes one updatable file: its display metadata, its path relative to a feed folder, its
 * absolute location, and flags for update state. A descriptor is built from explicit values, from
 * an RSS feed item, or by copying another descriptor into a library folder derived from a guid.
 * CopyMetadata and the copying constructor move the previous description, date, version and
 * comments into history fields before overwriting them, while UpdateDescriptor overwrites without
 * keeping history. CompareTo sorts descriptors by category, description, title and relative path,
 * ignoring case.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using BeldeFen.Das.PluginSupport;
using System.ComponentModel;

namespace BeldeFen.Das.Updater
{
    [DesignerCategory("Code")]
    [XmlTypeAttribute(AnonymousType = true)]
    [XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class FileDescriptor : IComparable<FileDescriptor>
    {
        /// <summary>
        /// These flags change only through their properties. Nothing in this class reads them.
        /// </summary>
        private bool updated = false;
        private bool updateAvailable = false;
        private bool downloadingUpdate = false;

        public FileDescriptor(string title, string description, string category, DateTime referenceDate, string relativeFilePath, string absoluteFilePath, string version)
            : this(title, description, category, referenceDate, relativeFilePath, absoluteFilePath, version, string.Empty)
        {
        }

        /// <summary>
        /// The history fields start empty, with the date set to construction time. Only
        /// CopyMetadata fills them with earlier values.
        /// </summary>
        string historyDescription = string.Empty;
        string description = string.Empty;
        string title = string.Empty;
        DateTime historyReferenceDate = DateTime.Now;
        DateTime referenceDate = DateTime.Now;
        string absoluteFilePath = string.Empty;
        string category = string.Empty;
        string historyVersion = string.Empty;
        string version = string.Empty;
        string historyComments = string.Empty;
        string comments = string.Empty;
        string relativeFilePath = string.Empty;
        public FileDescriptor(string title, string description, string category, DateTime referenceDate, string relativeFilePath, string absoluteFilePath, string version, string comments)
        {
            this.description = description;
            this.title = title;
            this.referenceDate = referenceDate;
            this.category = category;
            this.relativeFilePath = relativeFilePath;
            this.absoluteFilePath = absoluteFilePath;
            this.version = version;
            this.comments = comments;
        }

        /// <summary>
        /// CopyMetadata runs on a fresh object here, so the history fields receive the initial
        /// empty strings and the construction time. The new path keeps only the file name of the
        /// reference's absolute path: a reference at C:\src\a.dll with feedFolder D:\feed gives
        /// D:\feed\X\a.dll, where X is what RelativeLibraryContentPath returns for guid.
        /// </summary>
        public FileDescriptor(FileDescriptor referenceFile, string feedFolder, string guid)
        {
            CopyMetadata(referenceFile);

            string filename = Path.GetFileName(referenceFile.absoluteFilePath);
            relativeFilePath = string.Format(@"{0}\{1}", PluginSupport.PluginSupport.RelativeLibraryContentPath(guid), filename);
            absoluteFilePath = feedFolder + @"\" + relativeFilePath;
        }

        /// <summary>
        /// Each history field takes this descriptor's current value before the reference's value
        /// replaces it, so the order within each pair of assignments matters. The file paths and
        /// update flags are left unchanged.
        /// </summary>
        public void CopyMetadata(FileDescriptor referenceFile)
        {
            historyDescription = this.Description;
            description = referenceFile.Description;
            title = referenceFile.Title;
            historyReferenceDate = this.ReferenceDate;
            referenceDate = referenceFile.ReferenceDate;
            category = referenceFile.Category;
            historyVersion = version;
            version = referenceFile.Version;
            historyComments = comments;
            comments = referenceFile.Comments;
        }
        /// <summary>
        /// Constructor for feeds
        /// </summary>
        internal FileDescriptor(RssItem item, string baseFilePath)
        {
            description = item.Description;
            title = item.Title;
            referenceDate = item.PubDate;
            category = item.Category;
            version = item.Version;
            comments = item.Comments;

            // A link with a scheme separator is used as the absolute location as it stands, and
            // the relative path is left empty.
            if (item.Link.Contains("://"))      // is it a URL?
            {
                relativeFilePath = "";
                absoluteFilePath = item.Link;
            }
            else
            {
                // A relative link must stay below the base folder, or construction fails with
                // ArgumentException.
                if (!IsContainedRelativePath(item.Link))
                    throw new ArgumentException(string.Format("The feed item link '{0}' does not refer to a location below the feed folder.", item.Link));
                relativeFilePath = item.Link;
                // A backslash is added only when the base lacks a trailing one, so C:\feed and
                // C:\feed\ both give C:\feed\lib\a.dll for the link lib\a.dll.
                absoluteFilePath = baseFilePath + (baseFilePath.EndsWith(@"\") ? string.Empty : @"\") + relativeFilePath;
                if (absoluteFilePath.Contains("://"))   // it's a URL (didn't start with "http://")
                    absoluteFilePath = absoluteFilePath.Replace('\\', '/');
            }
        }

        /// <summary>
        /// Rejects rooted paths, paths with a leading separator, and any segment that equals ..
        /// after trimming, splitting on both slash kinds. For example, a/../b fails, while a/..b
        /// and ./b pass.
        /// </summary>
        private static bool IsContainedRelativePath(string path)
        {
            if (Path.IsPathRooted(path) || path.StartsWith("/") || path.StartsWith(@"\"))
                return false;
            foreach (string segment in path.Split('\\', '/'))
            {
                if (segment.Trim() == "..")
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Overwrites the metadata directly and leaves the history fields and file paths as they
        /// were.
        /// </summary>
        public void UpdateDescriptor(string description, string title, string category, string comments, string version, DateTime fileDate)
        {
            this.description = description;
            this.title = title;
            this.category = category;
            this.comments = comments;
            this.version = version;
            this.referenceDate = fileDate;
        }

        public bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        public bool UpdateAvailable
        {
            get { return updateAvailable; }
            set { updateAvailable = value; }
        }

        public bool DownloadingUpdate
        {
            get { return downloadingUpdate; }
            set { downloadingUpdate = value; }
        }

        public string HistoryDescription
        {
            get { return historyDescription; }
        }

        public string Description
        {
            get { return description; }
        }

        public string Title
        {
            get { return title; }
        }

        public DateTime HistoryReferenceDate
        {
            get { return historyReferenceDate; }
        } 
        public DateTime ReferenceDate
        {
            get { return referenceDate; }
        }

        public string AbsoluteFilePath
        {
            get { return absoluteFilePath; }
            set { absoluteFilePath = value; }
        }

        public string Category
        {
            get { return category; }
        }

        public string HistoryVersion
        {
            get { return historyVersion; }
        }

        public string Version
        {
            get { return version; }
        }

        public string HistoryComments
        {
            get { return historyComments; }
        }
        public string Comments
        {
            get { return comments; }
        }

        /// <summary>
        /// Wraps the version as (Vx) with optional spaces: version 1.2 with both flags set gives "
        /// (V1.2) ". A null or empty version gives an empty string.
        /// </summary>
        public string DisplayVersion(bool spaceBefore, bool spaceAfter)
        {
            if (Version != null
                && Version.Length > 0)
                return string.Format("{0}(V{1}){2}", spaceBefore ? " " : string.Empty, Version, spaceAfter ? " " : string.Empty);
            else
                return string.Empty;
        }

        public string RelativeFilePath
        {
            get { return relativeFilePath; }
            set { relativeFilePath = value; }
        }

        /// <summary>
        /// Each key is compared ignoring case, and the next key is checked only on a tie. Two
        /// descriptors compare equal only when all four keys match.
        /// </summary>
        public int CompareTo(FileDescriptor other)
        {
            int result = string.Compare(this.Category, other.Category, true);
            if (result == 0)
            {
                result = string.Compare(this.Description, other.Description, true);
            }
            if (result == 0)
            {
                result = string.Compare(this.Title, other.Title, true);
            }
            if (result == 0)
            {
                result = string.Compare(this.RelativeFilePath, other.RelativeFilePath, true);
            }
            return result;
        }
    }
}
