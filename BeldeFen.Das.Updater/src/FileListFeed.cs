using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using BeldeFen.Das.PluginSupport;

namespace BeldeFen.Das.Updater
{
    /// <summary>
    /// Feed whose items each describe one library file, keyed by the item's guid. AddFile and
    /// RemoveFile change Files and the channel items together so the two stay in step.
    /// </summary>
    public class FileListFeed : BritetorFeed
	{
		private Dictionary<string, FileDescriptor> files = new Dictionary<string, FileDescriptor>();

		public FileListFeed()
		{
		}

		public FileListFeed(BritetorFeed referenceFeed, string feedFolder, string feedType) : base(referenceFeed, feedFolder, feedType)
		{
		}

		public FileListFeed(BritetorFeed referenceFeed, string feedFolder, string feedType, string defaultFileName) : base(referenceFeed, feedFolder, feedType, defaultFileName)
		{
		}

		public FileListFeed(string feedPath, string baseFilePath) : base(feedPath, baseFilePath)
		{
		}
		
		public Dictionary<string, FileDescriptor> Files
		{
			get {return files;}
		}

		public override void ParseFeed()
		{
			// Dictionary.Add throws on a repeated guid, so a feed with duplicate guids fails to
			// parse, and so does a second call, because Files is never cleared.
			foreach (RssItem rssItem in rssChannel.Items)
				Files.Add(rssItem.Guid.Value, new FileDescriptor(rssItem, baseFilePath));
		}

		public override string ToString()
		{
			return rssChannel.Title;
		}

		public RssItem AddFile(string guid, FileDescriptor file)
		{
			// The dictionary entry is added first, so a duplicate guid throws before an RSS item
			// is created and no unmatched item is left in the channel.
			files.Add(guid, file);
			RssItem item = new RssItem();
			CopyMetadata(item, file);
			item.Guid.IsPermaLink = false;
			item.Guid.Value = guid;
			item.GuidSpecified = true;
			rssChannel.Items.Add(item);
			return item;
		}

		//this routine copies the information in the file descriptor to the rss item
		public void CopyMetadata(RssItem item, FileDescriptor file)
		{
			item.Description = file.Description;
			item.Title = file.Title;
			item.Category = file.Category;
			item.Version = file.Version;
			item.Comments = file.Comments;
			item.PubDate = file.ReferenceDate;
			// The relative path is written when it is non-empty, and the absolute path only
			// otherwise. RelativeFilePath must not be null here.
			if (file.RelativeFilePath.Length>0)
				item.Link = file.RelativeFilePath;
			else
				item.Link = file.AbsoluteFilePath;
		}

		//copies the information in the file descriptor to the rss item referenced by the guid, discovering the guid directly from the file
		public void CopyMetadata(string guid, FileDescriptor file, bool flagAsUpdated)
		{
			RssItem item = FindItem(guid);
			if (item != null)
			{
				CopyMetadata(item , file);
				if (flagAsUpdated)
					Files[guid].Updated = true;
			}
		}

		public string GuidFromFile(FileDescriptor file)
		{
			// Linear scan that returns the first guid whose descriptor compares equal with ==, or
			// null when none does.
			foreach (string guid in Files.Keys)
				if (file == Files[guid])
					return guid;
			return null;
		}
		
		public string UpdateMetadataFromFile(FileDescriptor file)
		{
			string guid = GuidFromFile(file);
			if (guid != null)
				CopyMetadata(guid, file, false);
			return guid;
		}
			
		public void UpdateFileReferences(string guid, FileDescriptor fileDescriptor)
		{
			// An unknown guid, or the very descriptor already stored, changes nothing and causes
			// no save.
			if (Files.ContainsKey(guid) && Files[guid] != fileDescriptor)
			{
				Files[guid].UpdateDescriptor(fileDescriptor.Description, fileDescriptor.Title, fileDescriptor.Category, fileDescriptor.Comments, fileDescriptor.Version, fileDescriptor.ReferenceDate);
				CopyMetadata(guid, fileDescriptor , false);
				Save();
			}
		}		

		private RssItem FindItem(string guid)
		{
			if (files.ContainsKey(guid))
				return ItemFromGuid(guid);
			return null;
		}

		public void RemoveFile(string guid)
		{
			RssItem item = FindItem(guid);
			if (item != null)
			{
				rssChannel.Items.Remove(item);
				files.Remove(guid);
			}
		}

		/// <summary>
		/// This routine validates the referenced items from this file, and updates the contents and references as required.
		/// </summary>
		/// <param name="referenceFeed">The feed contents used to update reference link</param>
		/// <param name="libraryPath">The defined library path by user</param>
		/// <param name="updatedFiles">The collection of files that are updated</param>
		/// <param name="newDevice">The indication that contents is being updated for a new Device</param>
		/// <returns>true, if this itemListFeed and its files need updating</returns>
		public bool MergeContents(FileListFeed referenceFeed, string libraryPath, Dictionary<string, FileDescriptorReference> updatedFiles, bool newDevice)
		{
			bool dataChanged = false;
			// Channel metadata is taken from the reference only when the reference is newer. This
			// flag alone sets the return value.
			if (referenceFeed.ReferenceDate > ReferenceDate) //update this information since the database file contents has changed
			{
				this.CopyMetadata (referenceFeed);
				dataChanged = true;
			}
			bool updated;
			RssItem item;
			FileDescriptor file;
			string filePath;
			foreach (string guid in referenceFeed.Files.Keys)
			{
				updated = false;
				item = null;
				if (this.Files.ContainsKey(guid))
					file = Files[guid];
				else
				{	//To be completed later when zipfile is extracted.....
					// A guid the reference has but this feed lacks is added here. On a normal
					// update it is marked for refresh at once; for a new device it goes through
					// the folder check below.
					file = new FileDescriptor(referenceFeed.Files[guid], libraryPath, guid);
					item = AddFile(guid, file);
					updated = !newDevice;
				}
				if (!updated)
				{
					if (newDevice)
					{
						try
						{
							filePath = file.AbsoluteFilePath;
							// This keeps the folder and drops the file name. A path with no
							// backslash makes LastIndexOf return -1, Substring throws, and the
							// catch marks the file for update.
							filePath = filePath.Substring(0, filePath.LastIndexOf('\\'));
							updated = !Directory.Exists(filePath);
							if (!updated)
							{
								// The first file found in the folder is taken as the local copy,
								// so a copy under another name is adopted. An empty folder throws
								// and is treated as needing update.
								file.AbsoluteFilePath = Directory.GetFiles(filePath, "*.*", SearchOption.TopDirectoryOnly)[0];
								filePath = file.RelativeFilePath.Substring(0, file.RelativeFilePath.LastIndexOf('\\'));
								file.RelativeFilePath = filePath + "\\" + Path.GetFileName(file.AbsoluteFilePath);
								if (item != null)
									item.Link = file.RelativeFilePath;
							}
						}
						catch
						{
							updated = true;
						}
					}
					else
					{
						// A file needs refreshing when the reference copy is newer or the local
						// file is missing.
						updated = (referenceFeed.Files[guid].ReferenceDate > file.ReferenceDate || !File.Exists(file.AbsoluteFilePath));
					}
					// For a new device, metadata is copied even when no refresh is needed, so the
					// descriptor matches the reference.
					if (updated || newDevice)
						file.CopyMetadata(referenceFeed.Files[guid]);
				}
				if (updated)
				{
					// Several feeds can share one dictionary. Each guid gets a single entry, and
					// each feed using it is listed once in References.
					if (!updatedFiles.ContainsKey(guid))
						updatedFiles.Add(guid, new FileDescriptorReference(file, referenceFeed.Files[guid]));
					if (!updatedFiles[guid].References.Contains(this))
						updatedFiles[guid].References.Add(this);
				}
			}
			// A new device saves even without a date change, because file paths may have been
			// rewritten above.
			if (newDevice || dataChanged)	//we may have new information within the problem zipfiles
				Save();
			return dataChanged;
		}			
	}	
}
