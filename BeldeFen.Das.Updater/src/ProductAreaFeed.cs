using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

namespace BeldeFen.Das.Updater
{
	/// <summary>
	/// Feed of a product area, holding one file list feed per device.
	/// </summary>
	public class ProductAreaFeed : BritetorFeed
	{
		/// <summary>
		/// The keys are the guids of the channel items, and each guid occurs once.
		/// </summary>
		Dictionary<string, FileListFeed> deviceFeeds = new Dictionary<string, FileListFeed>();
		
		public ProductAreaFeed(string feedPath, string baseFilePath) : base(feedPath, baseFilePath)
		{
		}

		public ProductAreaFeed(BritetorFeed referenceFeed, string feedFolder) : base(referenceFeed, feedFolder, string.Empty)
		{
		}
		public ProductAreaFeed(BritetorFeed referenceFeed, string feedFolder, string defaultFileName) : base(referenceFeed, feedFolder, string.Empty, defaultFileName)
		{
		}
		
		public Dictionary<string, FileListFeed> DeviceFeeds
		{
			get {return deviceFeeds;}
		}

		public void AddDevicesUsingFile(string guid, List<FileListFeed> deviceList)
		{
			foreach (FileListFeed feed in DeviceFeeds.Values)
			{
				// A file can be used by several devices, so every device that lists the guid is
				// added.
				if (feed.Files.ContainsKey(guid))
					deviceList.Add(feed);
			}
		}

		public void AddFeed(string guid, FileListFeed fileFeed)
		{
			AddChildFeed(guid, fileFeed);
			DeviceFeeds.Add(guid, fileFeed);
		}
		
		override public void ParseFeed()
		{
			foreach (RssItem item in rssChannel.Items)
			{
				// A device feed that failed to load has a null Title and is left out. Its channel
				// item stays in the channel.
				FileListFeed fileFeed = new FileListFeed(item.Link, baseFilePath);
				if (fileFeed.Title != null)
					DeviceFeeds.Add(item.Guid.Value, fileFeed);
			}
		}

		public bool MergeContents(ProductAreaFeed referenceFeed, string libraryPath, Dictionary<string, FileDescriptorReference> updatedFiles, List<string> deviceGuids)
		{
			bool metadataMerged = false;

			// Update the feed attributes if newer
			if (referenceFeed.ReferenceDate > ReferenceDate)
			{
				CopyMetadata(referenceFeed);
				metadataMerged = true;
			}
			// Import from the reference feed the new contents or any new files or updates
			foreach (string guid in referenceFeed.DeviceFeeds.Keys)
			{
				// A null list means every device in the reference is merged.
				if (deviceGuids == null || deviceGuids.Contains(guid))
				{
					bool isNewDeviceFeed = false;
					FileListFeed deviceFeed;
					if (DeviceFeeds.ContainsKey(guid))
					{
						deviceFeed = DeviceFeeds[guid];
					}
					else
					{
						isNewDeviceFeed = true;
						deviceFeed = new FileListFeed(referenceFeed.DeviceFeeds[guid], libraryPath, Title);
						// A new device feed is registered before it is merged, so the item lookup
						// below finds its channel item.
						AddFeed(guid, deviceFeed);
					}
					// The device item's metadata is refreshed only when the device merge reports a
					// change.
					if (deviceFeed.MergeContents(referenceFeed.DeviceFeeds[guid], libraryPath, updatedFiles, isNewDeviceFeed))
					{
						// find and copy metadata on the RssItem for this device/file list combo
						foreach (RssItem rssItem in rssChannel.Items)
						{
							if (rssItem.Guid.Value == guid)
							{
								deviceFeed.CopyMetadata(rssItem, referenceFeed.DeviceFeeds[guid], false);
								break;
							}
						}
					}
				}
			}

			// The feed is saved even when nothing changed. The return value covers only channel
			// metadata, not device changes.
			Save();
			return metadataMerged;
		}

		string GuidFromFeed(FileListFeed deviceFeed)
		{
			foreach (string guid in DeviceFeeds.Keys)
			{
				// This is a linear search that returns the first guid whose feed matches by ==, or
				// null.
				if (deviceFeed == DeviceFeeds[guid])
					return guid;
			}
			return null;
		}
		/// <summary>Update the metadata (e.g. title, description) for the specified device feed
		/// </summary>
		/// <param name="deviceFeed">The <see cref="FileListFeed"/> whose metadata should be copied into the device item metadata</param>
		public void UpdateMetadataFromFeed(FileListFeed deviceFeed)
		{
			string guid = GuidFromFeed(deviceFeed);
            if (guid != null)
            {
                RssItem item = ItemFromGuid(guid);
                if (item != null)
                    CopyMetadata(item, deviceFeed, false);
            }
		}

		public void RemoveDevice(FileListFeed deviceFeed)
		{
			string guid = GuidFromFeed(deviceFeed);
			if (guid != null)
			{
				// Remove the channel item for the device
				RssItem item = ItemFromGuid(guid);
				if (item != null)
					rssChannel.Items.Remove(item);
				// Remove the remote device feed
				DeviceFeeds.Remove(guid);
				// Remove the local device feed
				try
				{
					// A failed delete is ignored, so the device is still removed from this feed
					// and the feed is saved.
					File.Delete(UriToLocalPath(deviceFeed.AbsoluteFeedPath));
				}
				catch
				{
				}

				// Update this feed on disk.
				Save();
			}
		}
		
		/// <summary>Update the absolute local path for a file reference used by possibly multiple devices.
		/// </summary>
		/// <param name="guid">The guid for the file reference that needs updating.</param>
		/// <param name="fileDescriptor">The file descriptor containing the new path</param>
		public void UpdateFileReferences(string guid, FileDescriptor fileDescriptor)
		{
			// The file may be shared, so every device feed is asked to update its reference.
			foreach (FileListFeed deviceFeed in DeviceFeeds.Values)
			{
				deviceFeed.UpdateFileReferences(guid, fileDescriptor);
			}
		}
	}
}
