/*
 * Downloads an RSS document as a string, parses it and maps up to the first 20 item elements into
 * Rss objects, returning null when the download or parsing fails.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using DataMongo.Entities;

namespace BreakingHubAdmin
{
    public class RssReader
    {
        public static IEnumerable<Rss> GetRssFeed(string feedUrl)
        {
            try
            {
                // Namespace of the media thumbnail element that ImageUrl is read from.
                var mediaNamespace = XNamespace.Get("http://search.yahoo.com/mrss/");

                string rssData;
                using (var wc = new WebClient())
                {
                    rssData = wc.DownloadString(feedUrl);
                }
                // DTDs are parsed rather than rejected, while the null resolver keeps external
                // entities and DTDs from being fetched.
                var settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Parse, XmlResolver = null };
                XDocument xmlDoc;
                using (var reader = XmlReader.Create(new StringReader(rssData), settings))
                {
                    xmlDoc = XDocument.Load(reader);
                }

                // Descendants finds item elements at any depth. Missing child elements cast to
                // null strings rather than throwing, and the ?. leaves ImageUrl null when an item
                // has no thumbnail. Take(20) keeps document order, so a feed of 50 items yields
                // its first 20.
                var data = (from story in xmlDoc.Descendants("item")
                            select new Rss
                            {
                                Title = (string)story.Element("title"),
                                Link = (string)story.Element("link"),
                                Description = (string)story.Element("description"),
                                PublishDate = (string)story.Element("pubDate"),
                                ImageUrl = (string)story.Element(mediaNamespace + "thumbnail")?.Attribute("url")
                            }).Take(20).ToList();
                return data.ToList();
            }
            catch (Exception ex)
            {
                // Any failure, whether network or parsing, is traced and yields null rather than an
                // empty list, so callers must check for null.
                System.Diagnostics.Trace.TraceError("Feed {0} could not be read: {1}", feedUrl, ex);
                return null;
            }
        }
    }
}
