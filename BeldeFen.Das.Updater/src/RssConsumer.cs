using System;
using System.Xml.Serialization;
using System.Net;
using System.ComponentModel;

namespace BeldeFen.Das.Updater
{
    [DesignerCategory("Code")]
    // Handles all the RSS feed decoding.
    public abstract class RssFactory
    {
        public abstract IRssChannel GetFeed(Uri uri);
    }

    internal class ConcreteRssFactory : RssFactory
    {
        private WebProxy _webProxy;
        public ConcreteRssFactory()
        {
        }

        /// <summary>
        /// May stay null; it is passed unchanged to every channel GetFeed creates, so set it before
        /// fetching.
        /// </summary>
        public WebProxy Proxy
        {
            get { return _webProxy; }
            set { _webProxy = value; }
        }

        public override IRssChannel GetFeed(Uri uri)
        {
            return new RssChannel(uri,_webProxy,false);     // Don't bother validating as we know it's a good one...
        }
    }
}
