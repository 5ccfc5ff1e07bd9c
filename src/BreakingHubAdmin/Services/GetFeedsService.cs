/*
 * Imports RSS items into the FeedPost collection as inactive posts. Quartz calls Execute, which
 * runs GetRSSFeeds over every SourceDetail. GetRssFeedBySourceUrl does the same for the one detail
 * with a given SourceDetailId, and GetRssFeedBySource does it for every detail with a given
 * SourceId. Each feed is read through RssReader.GetRssFeed, and items whose link or title is
 * already stored are skipped. For each new item, an image found on the article page is downloaded
 * into Content\FeedImages. The post is then saved with FeedPostId set to the current maximum plus
 * one.
 */
using Quartz;
using DataMongo;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataMongo.Entities;

namespace BreakingHubAdmin.Services
{
    public class GetFeedsService : IJob
    {
        /// <summary>
        /// The whole import runs synchronously on the scheduler's thread, and the completed task is
        /// returned only afterwards.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            GetRSSFeeds();
            return Task.CompletedTask;
        }

        public static void GetRSSFeeds()
        {

            RepositoryBaseMongo sourceMongoObject = new RepositoryBaseMongo("SourceDetail");
            var Sources = sourceMongoObject.GetAll<SourceDetail>();

            RepositoryBaseMongo existingPostsMongoObject = new RepositoryBaseMongo("FeedPost");

            foreach (var source in Sources)
            {


                // Links and titles are reloaded for each source, so posts stored from an earlier
                // source in the same run already count as existing. They are captured before the
                // item loop, so they don't grow as this feed's items are stored.
                var links = existingPostsMongoObject.GetAll<FeedPost>().Select(x => x.SourceLink).ToList();
                var titles = existingPostsMongoObject.GetAll<FeedPost>().Select(x => x.Title).ToList();


                // A null result means the feed could not be read, and the source is passed over
                // with nothing stored.
                var rss = RssReader.GetRssFeed(source.FeedURL);

                if (rss != null)
                {
                    // An item is skipped if either its link or its title matches any stored post,
                    // from any source. A new link with a reused title is therefore not imported.
                    foreach (var item in rss.Where(x => !links.Contains(x.Link) && !titles.Contains(x.Title)))
                    {
                        RepositoryBaseMongo feedPostMongoObject = new RepositoryBaseMongo("FeedPost");
                        // New posts start inactive. The feed's thumbnail set here is always
                        // replaced below, either by a local file name or by null.
                        FeedPost fp = new FeedPost()
                        {
                            Title = item.Title,
                            ShortDescription = item.Description,
                            FullDescription = item.Description,
                            SourceId = source.SourceId,
                            CategoryId = source.CategoryId,
                            PublishDate = item.PublishDate,
                            SourceLink = item.Link,
                            ImageURL1 = item.ImageUrl,
                            IsActive = false
                        };

                        // The image is looked up from the article page itself. A null result
                        // leaves the post with no image.
                        string imageurl = UtilityService.GetImageUrlFromSite(fp.SourceLink);

                        if (imageurl != null)
                        {
                            string FeedImages1 = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\";

                            if (!System.IO.Directory.Exists(FeedImages1))
                                System.IO.Directory.CreateDirectory(FeedImages1);

                            // The full path is the application base directory, then
                            // Content\FeedImages\, then the cleaned title and .jpg. Titles that
                            // clean to the same text map to the same file.
                            string ImgLoc = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\" + UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            bool flagimage = UtilityService.DownloadImageFromUrl(imageurl, ImgLoc);

                            if (flagimage)
                            {
                                // Only the file name is stored, without the folder, so anything
                                // displaying the image must add the Content\FeedImages path
                                // itself.
                                fp.ImageURL1 = UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            }
                            else
                            {
                                fp.ImageURL1 = null;
                            }
                        }
                        else
                        {
                            fp.ImageURL1 = null;
                        }

                        // The id is the highest stored FeedPostId plus one. With ids 3, 7 and 12
                        // stored, the new post gets 13; with an empty collection it gets 1. The
                        // collection is reread for every item, so each insert sees the one before
                        // it.
                        var feedpstid = 0;
                        var val = feedPostMongoObject.GetAll<FeedPost>().ToList();
                        if (val.Any()) feedpstid = val.Max(x => x.FeedPostId);
                        feedpstid = feedpstid + 1;
                        fp.FeedPostId = feedpstid;
                        feedPostMongoObject.InsertOrUpdate<FeedPost>(fp);
                    }
                }
            }
        }

        /// <summary>
        /// Imports one feed, chosen by SourceDetailId, with the same duplicate, image and id rules
        /// as GetRSSFeeds.
        /// </summary>
        public static void GetRssFeedBySourceUrl(int id)
        {
            RepositoryBaseMongo SourceMongoObject = new RepositoryBaseMongo("SourceDetail");
            RepositoryBaseMongo feedPostMongoObject = new RepositoryBaseMongo("FeedPost");
            // SingleOrDefault gives null when no detail matches, and then nothing happens. It
            // throws if two details share the id.
            SourceDetail source = SourceMongoObject.GetAll<SourceDetail>().Where(f => f.SourceDetailId == id).SingleOrDefault();

            if (source != null)
            {
                var links = feedPostMongoObject.GetAll<FeedPost>().Select(x => x.SourceLink).ToList();
                var titles = feedPostMongoObject.GetAll<FeedPost>().Select(x => x.Title).ToList();
                // Unlike GetRSSFeeds, the link and title lists are loaded only once, since only
                // one feed is read.
                var rss = RssReader.GetRssFeed(source.FeedURL);
                if (rss != null)
                {
                    foreach (var item in rss.Where(x => !links.Contains(x.Link) && !titles.Contains(x.Title)))
                    {
                        RepositoryBaseMongo feedPostMongoObj = new RepositoryBaseMongo("FeedPost");
                        FeedPost fp = new FeedPost()
                        {
                            Title = item.Title,
                            ShortDescription = item.Description,
                            FullDescription = item.Description,
                            SourceId = source.SourceId,
                            CategoryId = source.CategoryId,
                            PublishDate = item.PublishDate,
                            SourceLink = item.Link,
                            ImageURL1 = item.ImageUrl,
                            IsActive = false
                        };

                        string imageurl = UtilityService.GetImageUrlFromSite(fp.SourceLink);

                        if (imageurl != null)
                        {
                            string FeedImages1 = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\";

                            if (!System.IO.Directory.Exists(FeedImages1))
                                System.IO.Directory.CreateDirectory(FeedImages1);

                            string ImgLoc = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\" + UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            bool flagimage = UtilityService.DownloadImageFromUrl(imageurl, ImgLoc);

                            if (flagimage)
                            {
                                fp.ImageURL1 = UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            }
                            else
                            {
                                fp.ImageURL1 = null;
                            }
                        }
                        else
                        {
                            fp.ImageURL1 = null;
                        }


                        // Reads through feedPostMongoObj, a fresh repository for each item, but
                        // the same collection name, so the maximum includes posts inserted earlier
                        // in this loop.
                        var feedpstid = 0;
                        var val = feedPostMongoObj.GetAll<FeedPost>().ToList();
                        if (val.Any()) feedpstid = val.Max(x => x.FeedPostId);
                        feedpstid = feedpstid + 1;
                        fp.FeedPostId = feedpstid;
                        feedPostMongoObj.InsertOrUpdate<FeedPost>(fp);
                    }
                }
            }
        }


        /// <summary>
        /// Filters by SourceId rather than SourceDetailId, so several feed details belonging to one
        /// source may be processed, in the order GetAll returns them.
        /// </summary>
        public static void GetRssFeedBySource(int id)
        {
            RepositoryBaseMongo sourceMongoObject = new RepositoryBaseMongo("SourceDetail");
            var Sources = sourceMongoObject.GetAll<SourceDetail>().Where(f => f.SourceId == id).ToList();

            RepositoryBaseMongo existingPostsMongoObject = new RepositoryBaseMongo("FeedPost");

            foreach (var source in Sources)
            {

                // As in GetRSSFeeds, these lists are refreshed per detail, so an item stored from
                // one detail's feed blocks the same link or title in the next.
                var links = existingPostsMongoObject.GetAll<FeedPost>().Select(x => x.SourceLink).ToList();
                var titles = existingPostsMongoObject.GetAll<FeedPost>().Select(x => x.Title).ToList();


                var rss = RssReader.GetRssFeed(source.FeedURL);

                if (rss != null)
                {
                    foreach (var item in rss.Where(x => !links.Contains(x.Link) && !titles.Contains(x.Title)))
                    {
                        RepositoryBaseMongo feedPostMongoObject = new RepositoryBaseMongo("FeedPost");
                        FeedPost fp = new FeedPost()
                        {
                            Title = item.Title,
                            ShortDescription = item.Description,
                            FullDescription = item.Description,
                            SourceId = source.SourceId,
                            CategoryId = source.CategoryId,
                            PublishDate = item.PublishDate,
                            SourceLink = item.Link,
                            ImageURL1 = item.ImageUrl,
                            IsActive = false
                        };

                        string imageurl = UtilityService.GetImageUrlFromSite(fp.SourceLink);

                        if (imageurl != null)
                        {
                            string FeedImages1 = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\";

                            if (!System.IO.Directory.Exists(FeedImages1))
                                System.IO.Directory.CreateDirectory(FeedImages1);

                            string ImgLoc = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\" + UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            bool flagimage = UtilityService.DownloadImageFromUrl(imageurl, ImgLoc);

                            if (flagimage)
                            {
                                fp.ImageURL1 = UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                            }
                            else
                            {
                                fp.ImageURL1 = null;
                            }
                        }
                        else
                        {
                            fp.ImageURL1 = null;
                        }

                        var feedpstid = 0;
                        // Same max-plus-one numbering as GetRSSFeeds. For example, after inserting
                        // id 13, the next item here reads 13 as the maximum and gets 14.
                        var val = feedPostMongoObject.GetAll<FeedPost>().ToList();
                        if (val.Any()) feedpstid = val.Max(x => x.FeedPostId);
                        feedpstid = feedpstid + 1;
                        fp.FeedPostId = feedpstid;
                        feedPostMongoObject.InsertOrUpdate<FeedPost>(fp);
                    }
                }
            }
        }




        public static void GetFeedImage()
        {

            RepositoryBaseMongo feedPostMongoObject = new RepositoryBaseMongo("FeedPost");
            var feedPostList = feedPostMongoObject.GetAll<FeedPost>();
            foreach (var feedPost in feedPostList)
            {
                string imageurl = UtilityService.GetImageUrlFromSite(feedPost.SourceLink);
                if (imageurl != null)
                {
                    string FeedImages1 = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\";
                }
            }



        }
    }
}
