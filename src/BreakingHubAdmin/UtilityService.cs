/*
 * Static helpers for an admin site. One helper downloads a web page and returns the first image
 * URL that passes fixed path and extension checks, and another saves an image from a URL to a
 * file. Others look up feed posts, sources and categories by id in Mongo collections through
 * RepositoryBaseMongo, filtering the GetAll results with LINQ, and return share links,
 * descriptions, tags or counts. No state is shared between the methods; each lookup creates its
 * own repository for the named collection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Dynamic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;

using System.Configuration;
using System.Net.Mail;
using DataMongo;


namespace BreakingHubAdmin
{

    public static class UtilityService
    {


        #region get Image Url from Content
        public static string GetImageUrlFromSite(string stringUrl)
        {
            

            string responseText = string.Empty;
            // Group 1 captures the src value without its quotes. The value must be followed by a
            // space or a quote, and the tag name and attribute are matched in any case.
            var imageTagPattern = "<img[^>]*?src\\s*=\\s*[\"']?([^'\" >]+?)[ '\"][^>]*?>";
            try
            {
                // A bad URL or a failed request ends up in the catch below, so it gives null.
                using (WebClient client = new WebClient())
                {
                    responseText = client.DownloadString(stringUrl);
                }
                var matches = Regex.Matches(responseText, imageTagPattern, RegexOptions.IgnoreCase | RegexOptions.Singleline);
                if (matches.Count > 0)
                {
                    string src;
                    string lowerUrl;
                    foreach (Match m in matches)
                    {

                        // Matches are checked in document order, and the first one that passes
                        // wins.
                        src = m.Groups[1].Value;
                        // A relative src such as "/img/a.jpg" is resolved against the page, so it
                        // can be downloaded; the URL keeps its case, only the checks ignore it.
                        string imageUrl = new Uri(new Uri(stringUrl), src).ToString();
                        lowerUrl = imageUrl.ToLower();

                        bool isValidProductImage = (lowerUrl.Contains("/media/") || lowerUrl.Contains("/assets/img/") || lowerUrl.Contains("/assets/images/") || lowerUrl.Contains("/assets/") || lowerUrl.Contains("/images/article/") || lowerUrl.Contains("/images/") || lowerUrl.Contains("/files/")) && !lowerUrl.Contains("/ads/")  &&
                          (!lowerUrl.Contains(".png") && (lowerUrl.Contains(".jpg") || lowerUrl.Contains(".jpeg")) && !lowerUrl.Contains(".gif") && lowerUrl.Contains("height")) && lowerUrl.Contains("width");

                        if (isValidProductImage)
                        {
                            return imageUrl;
                        }
                    }
                }

                // A page with no image tags, or none that pass, gives null, the same result as a
                // failed download.
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        #endregion

        #region  ShareLink

        public static string GetFacebookShareLink(int feedpostId)
        {
            RepositoryBaseMongo feedpost = new RepositoryBaseMongo("FeedPost");
            // If no post has this id, a new default FeedPost is used instead, so the link is built
            // from its default id and title.
            List<DataMongo.Entities.FeedPost> feedPosts = feedpost.GetAll<DataMongo.Entities.FeedPost>().Where(f => f.FeedPostId == feedpostId).ToList();
            DataMongo.Entities.FeedPost feedPost = new DataMongo.Entities.FeedPost();
            if (feedPosts.Count > 0) { feedPost = feedPosts[0]; }
            // Apostrophes become backticks before the title is escaped as a path segment. For
            // example, post 12 titled "Don't Panic" gives ".../Feed/12/Don%60t%20Panic".
            string shareUrl = ConfigurationManager.AppSettings["ShareLinkUrl"].ToString() + "/Feed/" + feedPost.FeedPostId + "/" + Uri.EscapeDataString(feedPost.Title.Replace("'", "`"));
            // The whole share URL is escaped again so it fits in the u= parameter, which turns
            // "%20" into "%2520". The result is a javascript: link that passes the sharer address
            // and the sizes 800 and 320 to popup_share.
            string urlName = "javascript:popup_share('http://www.facebook.com/sharer.php?u=" + Uri.EscapeDataString(shareUrl) + "&t=Share',800,320)";
            return urlName;
        }

        public static string GetTwitterShareLink(int feedpostId)
        {
            RepositoryBaseMongo feedpost = new RepositoryBaseMongo("FeedPost");
            List<DataMongo.Entities.FeedPost> feedPosts = feedpost.GetAll<DataMongo.Entities.FeedPost>().Where(f => f.FeedPostId == feedpostId).ToList();
            DataMongo.Entities.FeedPost feedPost = new DataMongo.Entities.FeedPost();
            if (feedPosts.Count > 0) { feedPost = feedPosts[0]; }
            string shareUrl = ConfigurationManager.AppSettings["ShareLinkUrl"].ToString() + "/Feed/" + feedPost.FeedPostId + "/" + Uri.EscapeDataString(feedPost.Title.Replace("'", "`"));
            // Builds the same share URL as the Facebook link, but sends it as the status
            // parameter.
            string urlName = "javascript:popup_share('http://twitter.com/home?status=" + Uri.EscapeDataString(shareUrl) + "',800,320)";
            return urlName;
        }

        #endregion

        #region List of helper for source and category

        public static string GetSourceNameById(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");
            List<DataMongo.Entities.Source> sources = repo.GetAll<DataMongo.Entities.Source>().Where(f => f.SourceId == id).ToList();
            DataMongo.Entities.Source source = new DataMongo.Entities.Source();
            if (sources.Count > 0) { source = sources[0]; }
            // Returns the ShortDescription of the first source with this id, or of a newly created
            // Source when no id matches.
            return source.ShortDescription;
        }


        public static string GetCategoryNameById(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            List<DataMongo.Entities.Category> categories = repo.GetAll<DataMongo.Entities.Category>().Where(f => f.CategoryId == id).ToList();
            DataMongo.Entities.Category category = new DataMongo.Entities.Category();
            if (categories.Count > 0) { category = categories[0]; }
            return category.ShortDescription;
        }

        #endregion

        #region  Remove Special Character

        public static string RemoveSpecialCharacters(string str)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            foreach (char c in str)
            {
                // Digits, ASCII letters and underscores are kept. Any other character is dropped
                // unless the next check turns it into a hyphen.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || c == '.' || c == '_')
                {
                    // A dot passes the check above, but here it is held back so that it is
                    // replaced by a hyphen instead.
                    if (c != '.')
                    {
                        sb.Append(c);
                    }
                }
                // Spaces and dots both become "-". For example, "Hello World.v2!" becomes
                // "Hello-World-v2".
                if (c == ' ' || c == '.')
                    sb.Append('-');
            }
            return sb.ToString();
        }

        #endregion count 

        #region  Count Feed

        public static int GetSourceFeedCount(int sourceId)
        {
            RepositoryBaseMongo feedpost = new RepositoryBaseMongo("FeedPost");
            List<DataMongo.Entities.FeedPost> feedPosts = feedpost.GetAll<DataMongo.Entities.FeedPost>().Where(f => f.SourceId == sourceId).ToList();
            // Counts the posts whose SourceId matches, which is zero when none match.
            return feedPosts.Count;
        }
        #endregion count 

        #region  Count Feed

        public static int GetCategoryFeedCount(int categoryId)
        {
            RepositoryBaseMongo feedpost = new RepositoryBaseMongo("FeedPost");
            List<DataMongo.Entities.FeedPost> feedPosts = feedpost.GetAll<DataMongo.Entities.FeedPost>().Where(f => f.CategoryId == categoryId).ToList();
            // Counts the posts whose CategoryId matches.
            return feedPosts.Count;
        }
        #endregion count

        #region

        public static string GetTagbyCategory(int categoryId)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            List<DataMongo.Entities.Category> categories = repo.GetAll<DataMongo.Entities.Category>().Where(f => f.CategoryId == categoryId).ToList();
            DataMongo.Entities.Category category = new DataMongo.Entities.Category();
            if (categories.Count > 0) { category = categories[0]; }
            // Returns the Tag of the first matching category, or of a default Category when no id
            // matches.
            return category.Tag;
        }

        #endregion



        public static bool DownloadImageFromUrl(string imageUrl, string saveurl)
        {
            try
            {
                //Download and delay 
                using (WebClient webClient = new WebClient())
                {
                    // The image is written to the file path given in saveurl.
                    webClient.DownloadFile(imageUrl, saveurl);
                }
                // The one-second pause runs only after a successful download, so every call that
                // returns true takes at least a second.
                System.Threading.Thread.Sleep(1000);
                return true;
            }
            catch (Exception e)
            {
                // Any exception from the download gives false, so the caller learns only that the
                // download failed, not why.
                return false;
            }
        }

    }
}
