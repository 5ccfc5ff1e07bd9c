using Quartz;
using DataMongo;
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using DataMongo.Entities;

namespace BreakingHubAdmin.Services
{
    public class GetFeedsImageService : IJob
    {
        public Task Execute(IJobExecutionContext context)
        {
            GetFeedImage();
            return Task.CompletedTask;
        }


        public static void GetFeedImage()
        {

            RepositoryBaseMongo feedPostMongoObject = new RepositoryBaseMongo("FeedPost");
            var feedPostList = feedPostMongoObject.GetAll<FeedPost>();


            // Newest posts by id are handled first; every post is refetched, even ones that already
            // have an image, and saved again when a new image was downloaded.
            foreach (var fp in feedPostList.OrderByDescending(x=>x.FeedPostId))
            {
                string imageurl = UtilityService.GetImageUrlFromSite(fp.SourceLink);
                if (imageurl != null)
                {
                    string FeedImages1 = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\";

                    if (!System.IO.Directory.Exists(FeedImages1))
                        System.IO.Directory.CreateDirectory(FeedImages1);

                    // The file name comes from the cleaned title, so two posts whose titles clean
                    // to the same text share one file and the later download overwrites the
                    // earlier.
                    string ImgLoc = AppDomain.CurrentDomain.BaseDirectory + "Content\\FeedImages\\" + UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                    bool flagimage = UtilityService.DownloadImageFromUrl(imageurl, ImgLoc);

                    if (flagimage)
                    {
                        fp.ImageURL1 = UtilityService.RemoveSpecialCharacters(fp.Title) + ".jpg";
                    }
                    else
                    {
                        // A failed download keeps the image name the post already had.
                        continue;
                    }
                }
                else
                {
                    continue;
                }
                feedPostMongoObject.InsertOrUpdate<FeedPost>(fp);
            }
        }





    }
}
