/*
 * Exercises the updater's feed chain against a local HTTP server. A master feed lists product-area
 * feeds, each area lists file-list feeds, and a file-list item gives a file's version and a link
 * that is resolved to an absolute address. LoopbackFeed serves a path-to-bytes dictionary on a
 * background thread and builds RSS 2.0 text with Feed and Item. FeedWithApplication lays out a
 * three-level chain under /upd whose ISIS item points at a chosen link. The tests cover lookup and
 * download with progress, absolute area links, refused or missing feeds, links that climb out of
 * the feed folder, and the history file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using BeldeFen.Das.Updater;
using Xunit;

namespace BeldeFen.Das.Tests.Updater
{
    /// <summary>Serves the given files on a free 127.0.0.1 port; anything else is a 404.</summary>
    internal sealed class LoopbackFeed : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        /// <summary>
        /// Keys are absolute URL paths such as "/upd/master.xml", compared exactly with each
        /// request's path.
        /// </summary>
        private readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();
        public readonly string BaseUrl;

        public LoopbackFeed()
        {
            // Binding to port 0 makes the OS pick a free port. The probe is stopped before
            // HttpListener takes that port number for its prefix.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            BaseUrl = "http://127.0.0.1:" + port;
            // HttpListener prefixes must end with "/"; this one covers every path on the port.
            listener.Prefixes.Add(BaseUrl + "/");
            listener.Start();
            // A background thread does not keep the test process alive if Dispose is never called.
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public void Add(string path, string text) { files[path] = Encoding.UTF8.GetBytes(text); }
        public void Add(string path, byte[] data) { files[path] = data; }

        private void Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext throws once Dispose has closed the listener, and returning here ends
                // the serving thread.
                try { context = listener.GetContext(); } catch { return; }
                byte[] data;
                // Matching uses AbsolutePath, so any query string on the request is ignored.
                if (files.TryGetValue(context.Request.Url.AbsolutePath, out data))
                {
                    // The length header gives the client the total size before the body arrives.
                    context.Response.ContentLength64 = data.Length;
                    context.Response.OutputStream.Write(data, 0, data.Length);
                }
                else
                    context.Response.StatusCode = 404;
                // Closing the response ends both the file answer and the empty 404.
                context.Response.Close();
            }
        }

        public void Dispose() { listener.Close(); }

        /// <summary>
        /// Wraps the items in a channel whose title is the category plus " feed" and whose category
        /// is the one given. For example, Feed("Files") gives the title "Files feed", which the
        /// history test reads back as the device name.
        /// </summary>
        public static string Feed(string category, params string[] items)
        {
            return "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>" + category + " feed</title><category>" + category +
                "</category><pubDate>Mon, 07 Dec 2026 09:00:00 GMT</pubDate>" + string.Concat(items) + "</channel></rss>";
        }

        /// <summary>
        /// The guid is also used as the title. The version element is left out when version is
        /// null, as it is for area and list items.
        /// </summary>
        public static string Item(string guid, string link, string version)
        {
            return "<item><title>" + guid + "</title><link>" + link + "</link><guid isPermaLink=\"false\">" + guid +
                "</guid><pubDate>Mon, 07 Dec 2026 09:00:00 GMT</pubDate>" + (version == null ? "" : "<version>" + version + "</version>") + "</item>";
        }
    }

    public class UpdateFeedTests
    {
        /// <summary>
        /// In this chain every relative link resolves against /upd/, the master feed's folder, as
        /// the absolute download path asserted below shows.
        /// </summary>
        private static LoopbackFeed FeedWithApplication(string fileLink)
        {
            LoopbackFeed feed = new LoopbackFeed();
            feed.Add("/upd/master.xml", LoopbackFeed.Feed("Master", LoopbackFeed.Item("AREA", "area/area.xml", null)));
            feed.Add("/upd/area/area.xml", LoopbackFeed.Feed("Product Area", LoopbackFeed.Item("DEVICE", "area/files.xml", null)));
            feed.Add("/upd/area/files.xml", LoopbackFeed.Feed("Files", LoopbackFeed.Item("ISIS", fileLink, "2.1.0.0")));
            return feed;
        }

        [Fact]
        public void UpdateCheckFindsTheApplicationFileAndDownloadsItWithProgress()
        {
            using (LoopbackFeed feed = FeedWithApplication("area/downloads/Setup.exe"))
            {
                // 20000 bytes from a fixed seed; they are compared byte for byte with the
                // downloaded file.
                byte[] setup = new byte[20000];
                new Random(1).NextBytes(setup);
                feed.Add("/upd/area/downloads/Setup.exe", setup);

                MasterFeed master = new MasterFeed(feed.BaseUrl + "/upd/master.xml");
                master.ParseFeed();
                // Returns the file-list feeds that contain an item with this guid; only one does
                // here.
                List<FileListFeed> lists = master.DevicesUsingFile("ISIS");
                Assert.Single(lists);
                FileDescriptor file = lists[0].Files["ISIS"];
                Assert.Equal("2.1.0.0", file.Version);
                Assert.Equal(feed.BaseUrl + "/upd/area/downloads/Setup.exe", file.AbsoluteFilePath);

                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
                Directory.CreateDirectory(folder);
                // events then come in order on the download thread
                SynchronizationContext.SetSynchronizationContext(null);
                FileDownloader downloader = new FileDownloader();
                int lastPercent = -1;
                ManualResetEvent done = new ManualResetEvent(false);
                // Only the last reported percentage is kept, and it must end at 100.
                downloader.ProgressChanged += (s, e) => lastPercent = e.PercentDone;
                downloader.DownloadComplete += (s, e) => done.Set();
                downloader.AsyncDownload(file.AbsoluteFilePath, folder);
                // The wait is bounded at 20 seconds; an empty DownloadStatus afterwards is what
                // the test expects from a successful download.
                Assert.True(done.WaitOne(20000));
                Assert.Equal(string.Empty, downloader.DownloadStatus);
                Assert.Equal(100, lastPercent);
                // The file is saved under the link's own file name in the target folder.
                Assert.Equal(setup, File.ReadAllBytes(Path.Combine(folder, "Setup.exe")));
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ProductAreaAtAnAbsoluteAddressOutsideTheMasterFolderIsFollowed()
        {
            using (LoopbackFeed feed = new LoopbackFeed())
            {
                // This area link is absolute and points outside /upd/, so relative links inside it
                // resolve against /mirror/.
                feed.Add("/upd/master.xml", LoopbackFeed.Feed("Master", LoopbackFeed.Item("AREA", feed.BaseUrl + "/mirror/area.xml", null)));
                feed.Add("/mirror/area.xml", LoopbackFeed.Feed("Product Area", LoopbackFeed.Item("DEVICE", "files.xml", null)));
                feed.Add("/mirror/files.xml", LoopbackFeed.Feed("Files", LoopbackFeed.Item("ISIS", "Setup.exe", "2.1.0.0")));
                List<FileListFeed> lists = new MasterFeed(feed.BaseUrl + "/upd/master.xml").DevicesUsingFile("ISIS");
                Assert.Single(lists);
                Assert.Equal(feed.BaseUrl + "/mirror/Setup.exe", lists[0].Files["ISIS"].AbsoluteFilePath);
            }
        }

        [Fact]
        public void NonMasterOrUnreachableFeedIsRefused()
        {
            using (LoopbackFeed feed = new LoopbackFeed())
            {
                feed.Add("/area.xml", LoopbackFeed.Feed("Product Area"));
                // The message names the category found, so the check is on the channel's category
                // rather than on its URL.
                ApplicationException e = Assert.Throws<ApplicationException>(() => new MasterFeed(feed.BaseUrl + "/area.xml").ParseFeed());
                Assert.Equal("Master update feed did not contain expected information: Product Area", e.Message);
                // nothing served there: the channel stays empty
                Assert.Throws<ApplicationException>(() => new MasterFeed(feed.BaseUrl + "/gone.xml").ParseFeed());
            }
        }

        [Fact]
        public void MissingSubFeedIsLeftOut()
        {
            using (LoopbackFeed feed = FeedWithApplication("area/Setup.exe"))
            {
                // A second master on the same server lists one reachable area and one whose link
                // returns a 404.
                feed.Add("/upd/two.xml", LoopbackFeed.Feed("Master",
                    LoopbackFeed.Item("AREA", "area/area.xml", null), LoopbackFeed.Item("GONE", "gone/area.xml", null)));
                MasterFeed master = new MasterFeed(feed.BaseUrl + "/upd/two.xml");
                // The unreachable GONE entry is dropped without an exception, leaving only AREA.
                Assert.Equal(new[] { "AREA" }, new List<string>(master.ProductAreaFeeds.Keys).ToArray());
            }
        }

        [Fact]
        public void LinkLeavingTheFeedFolderIsRefused()
        {
            // "../" climbs above the feed folder; DevicesUsingFile then returns an empty list
            // rather than throwing.
            using (LoopbackFeed feed = FeedWithApplication("../outside/Setup.exe"))
            {
                MasterFeed master = new MasterFeed(feed.BaseUrl + "/upd/master.xml");
                Assert.Empty(master.DevicesUsingFile("ISIS"));
            }
        }

        [Fact]
        public void UpdateHistoryIsWrittenAndReadBack()
        {
            using (LoopbackFeed feed = FeedWithApplication("area/Setup.exe"))
            {
                FileListFeed list = new MasterFeed(feed.BaseUrl + "/upd/master.xml").DevicesUsingFile("ISIS")[0];
                // Adding the list to References is what makes the history record "Files feed" as
                // the device.
                FileDescriptorReference reference = new FileDescriptorReference(list.Files["ISIS"], list.Files["ISIS"]);
                reference.References.Add(list);
                string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");

                // Constructing the history on a path with no file yet succeeds and starts empty.
                UpdateHistoryFeed history = new UpdateHistoryFeed(path);
                history.Add(reference, "ISIS");
                history.Save();

                UpdateHistoryItem item = new UpdateHistoryFeed(path).HistoryItems[0];
                Assert.Equal("2.1.0.0", item.Version);
                Assert.Equal("Files feed", item.Devices);
                // DownloadDate is in local time and is set when the item is added, so it must be
                // within a few minutes of now.
                Assert.True((DateTime.Now - item.DownloadDate).TotalMinutes < 5);

                // A history file that can't be read is left as it is, not written over.
                File.WriteAllText(path, "damaged");
                Assert.ThrowsAny<Exception>(() => new UpdateHistoryFeed(path));
                Assert.Equal("damaged", File.ReadAllText(path));
                File.Delete(path);
            }
        }
    }
}
