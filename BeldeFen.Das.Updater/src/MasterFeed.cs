using System;
using System.Collections.Generic;
using System.IO;

namespace BeldeFen.Das.Updater
{
    /// <summary>
    /// Represents the product tree for the factory.  Houses contents of master file that is downloaded from the factory.
    /// Tells us what is available from the factory and allows us to customize the feeds to only contain entries applicable
    /// to the customer.
    /// </summary>
    public class MasterFeed : BritetorFeed
    {
        /// <summary>
        /// Keyed by the guid of the master item that links to each product area feed.
        /// </summary>
        public Dictionary<string, ProductAreaFeed> ProductAreaFeeds
        {
            get
            {
                return this.productAreaFeeds;
            }
        }
        private Dictionary<string, ProductAreaFeed> productAreaFeeds = new Dictionary<string, ProductAreaFeed>();


        /// <summary>
        /// When referenceFeed is given, only areas whose guid it also holds are loaded. Null loads
        /// every area.
        /// </summary>
        public MasterFeed(string feedPath, MasterFeed referenceFeed)
            : base(feedPath, string.Empty)
        {
            this.ParseProductAreaFeed(referenceFeed);
        }

        public MasterFeed(string feedPath) : this(feedPath, null)
        {
        }

        /// <summary>
        /// Constructor - Used to create a new master feed from scratch.
        /// </summary>
        public MasterFeed()
        {
            // ParseFeed requires the "Master" category, so a feed built here passes that check.
            this.Title = "BRITETOR Technology";
            this.Description = "BRITETOR Technology Master Information Feed";
            this.rssChannel.Link = "http://www.beldefen.com/";
            this.rssChannel.Category = "Master";
        }

        private void ParseProductAreaFeed(MasterFeed referenceFeed)
        {
            foreach (RssItem item in this.rssChannel.Items)
            {
                if (referenceFeed == null || referenceFeed.ProductAreaFeeds.ContainsKey(item.Guid.Value))
                {
                    ProductAreaFeed productAreaFeed = new ProductAreaFeed(item.Link, this.baseFilePath);
                    // An area whose Title comes back null is left out of the dictionary, but its
                    // item stays in the channel. A duplicate guid makes Add throw.
                    if (productAreaFeed.Title != null) ProductAreaFeeds.Add(item.Guid.Value, productAreaFeed);
                }
            }
        }

        /// <summary>
        /// Adds a new feed to the master feed file
        /// </summary>
        public void AddFeed(string guid, ProductAreaFeed productAreaFeed)
        {
            // The child feed is added before the dictionary entry. A guid already in the
            // dictionary makes the second Add throw.
            AddChildFeed(guid, productAreaFeed);
            this.ProductAreaFeeds.Add(guid, productAreaFeed);
        }

        private string GuidFromFeed(ProductAreaFeed productAreaFeed)
        {
            foreach (string guid in this.ProductAreaFeeds.Keys)
            {
                // Compares references, so only the same instance matches, not an equal copy. The
                // result is null when the feed is not held.
                if (productAreaFeed == this.ProductAreaFeeds[guid])
                {
                    return guid;
                }
            }
            return null;
        }

        /// <summary>
        /// Does nothing if the feed is not held or no channel item has its guid.
        /// </summary>
        public void UpdateMetadataFromFeed(ProductAreaFeed productAreaFeed)
        {
            string guid = GuidFromFeed(productAreaFeed);
            if (guid != null)
            {
                RssItem item = ItemFromGuid(guid);
                if (item != null)
                {
                    CopyMetadata(item, productAreaFeed, false);
                }

            }
        }

        /// <summary>
        /// Removes a ProductAreaFeed from the MasterFeed
        /// </summary>
        /// <param name="productAreaFeed"></param>
        public void RemoveProductArea(ProductAreaFeed productAreaFeed)
        {
            string guid = GuidFromFeed(productAreaFeed);
            if (guid != null)
            {
                RssItem item = ItemFromGuid(guid);
                if (item != null)
                {
                    this.rssChannel.Items.Remove(item);
                }
                // The dictionary entry is removed even when no channel item was found.
                this.ProductAreaFeeds.Remove(guid);

                // Delete the file too, for good measure
                try
                {
                    // Delete errors are ignored, so removal and Save still happen if the file is
                    // missing or locked.
                    System.IO.File.Delete(UriToLocalPath(productAreaFeed.AbsoluteFeedPath));
                }
                catch
                {
                }
                Save();
            }
        }

        /// <summary>
        /// Returns a List containing the file lists that are using the specified file.
        /// </summary>
        /// <param name="guid">The guid of the file to search for.</param>
        /// <returns>List containing file lists that specified file is used by.</returns>
        public List<FileListFeed> DevicesUsingFile(string guid)
        {
            List<FileListFeed> fileLists = new List<FileListFeed>();
            foreach (ProductAreaFeed productAreaFeed in this.ProductAreaFeeds.Values)
            {
                productAreaFeed.AddDevicesUsingFile(guid, fileLists);
            }
            return fileLists;
        }

        /// <summary>
        /// Inserts new contents from the master feed.  Called after download of updates is complete.
        /// </summary>
        public void MergeContents(MasterFeed referenceFeed, string libraryPath, Dictionary<string, FileDescriptorReference> updatedFiles, List<string> productGuids, List<string> deviceGuids)
        {
            // A null productGuids merges every area from the reference. deviceGuids is passed
            // through to each area.
            foreach (string productGuid in referenceFeed.ProductAreaFeeds.Keys)
            {
                if (productGuids == null || productGuids.Contains(productGuid))
                {
                    ProductAreaFeed productAreaFeed;
                    if (this.ProductAreaFeeds.ContainsKey(productGuid))
                    {
                        productAreaFeed = this.ProductAreaFeeds[productGuid];
                    }
                    else
                    {
                        // A new area is created from the reference and added first, so it goes
                        // through the same merge as existing ones.
                        productAreaFeed = new ProductAreaFeed(referenceFeed.ProductAreaFeeds[productGuid], libraryPath);
                        this.AddFeed(productGuid, productAreaFeed);
                    }

                    // Metadata is copied only when the area's merge returns true.
                    if (productAreaFeed.MergeContents(referenceFeed.ProductAreaFeeds[productGuid], libraryPath, updatedFiles, deviceGuids))
                    {
                        // Copy new metadata
                        foreach (RssItem item in rssChannel.Items)
                        {
                            if (item.Guid.Value == productGuid)
                            {
                                productAreaFeed.CopyMetadata(item, referenceFeed.ProductAreaFeeds[productGuid], false);
                                break;
                            }
                        }
                    }
                }
            }
            // Saved once after all areas, even when nothing changed.
            Save();
        }

        /// <summary>
        /// Updates a file references to a new version but keeps the same summary, description, and other meta-data.  Note
        /// that this doesn't actually cause any downloads to happen!  It merely updates the feed files.
        /// </summary>
        /// <param name="guid">Guid of file to update</param>
        /// <param name="fileDescriptor">File info for new download to switch to</param>
        public void UpdateFileReferences(string guid, FileDescriptor fileDescriptor)
        {
            foreach (ProductAreaFeed productAreaFeed in this.ProductAreaFeeds.Values)
            {
                productAreaFeed.UpdateFileReferences(guid, fileDescriptor);
            }
        }

        public override void ParseFeed()
        {
            // The comparison ignores case, so "master" is accepted. Any other category throws.
            if (string.Compare(rssChannel.Category, "Master", true) != 0)
            {
                throw new ApplicationException("Master update feed did not contain expected information: " + rssChannel.Category);
            }
        }
    }
}
