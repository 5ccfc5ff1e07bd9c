/*
 * Runs the feed import end to end: a local HTTP server serves the files under Data/, and the
 * repositories reach MongoDB through their appSettings. Each test calls Site.Clear on the
 * collections it uses, seeds rows with RepositoryBaseMongo, then drives a SuperAdminController
 * action, GetFeedsImageService or the Quartz setup. It then reads every post back ordered by
 * FeedPostId to check titles, ids, categories and saved image files. The server starts once, from
 * the static Host initialiser, and all tests share it, so every expected value rests on feed1.xml,
 * feed2.xml and the pages they link to.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Mvc;
using System.Web.Routing;
using BreakingHubAdmin.Controllers;
using BreakingHubAdmin.Services;
using DataMongo;
using DataMongo.Entities;
using Quartz;
using Quartz.Impl;
using Xunit;

namespace BreakingHubAdmin.Tests
{
    public class FeedImportTests
    {
        /// <summary>
        /// Set before the first test touches the class; every FeedURL and SourceLink is built from
        /// it, and HOST in the served files becomes this same value, so links inside the feeds lead
        /// back here.
        /// </summary>
        private static readonly string Host = StartFeedServer();

        /// <summary>
        /// Serves the files under Data/ on 127.0.0.1, with HOST in the feeds and pages replaced by
        /// this server's address. Paths match case-sensitively, as on a Linux web server.
        /// </summary>
        private static string StartFeedServer()
        {
            // Binding port 0 makes the OS pick a free port; the probe is stopped straight away so
            // that HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string host = "127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data");
            // Keys are file paths with the Data folder prefix cut off, so <data>/feed1.xml gives
            // /feed1.xml, which is compared with the request's AbsolutePath.
            var files = Directory.GetFiles(data, "*", SearchOption.AllDirectories).ToDictionary(f => f.Substring(data.Length), StringComparer.Ordinal);
            var listener = new HttpListener();
            listener.Prefixes.Add("http://" + host + "/");
            listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    var context = listener.GetContext();
                    string file;
                    if (files.TryGetValue(context.Request.Url.AbsolutePath, out file))
                    {
                        byte[] body = file.EndsWith(".jpg") ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes(File.ReadAllText(file).Replace("HOST", host));
                        context.Response.OutputStream.Write(body, 0, body.Length);
                    }
                    else
                    {
                        // An unknown path gets 404 with an empty body; the missing.html link used
                        // by the tests lands here.
                        context.Response.StatusCode = 404;
                    }
                    // Closing sends the response; this background thread then waits for the next
                    // request, serving one at a time.
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
            return host;
        }

        /// <summary>Source 1 has feed1.xml (three items), source 2 feed2.xml (two items).</summary>
        private static void TwoSources()
        {
            Site.Clear("FeedPost", "SourceDetail");
            var details = new RepositoryBaseMongo("SourceDetail");
            // The default _id is an empty ObjectId, so InsertOrUpdate inserts each row; the
            // CategoryIds 3 and 4 set here are the ones the imported posts are expected to carry.
            details.InsertOrUpdate(new SourceDetail { SourceDetailId = 1, SourceId = 1, CategoryId = 3, FeedURL = "http://" + Host + "/feed1.xml" });
            details.InsertOrUpdate(new SourceDetail { SourceDetailId = 2, SourceId = 2, CategoryId = 4, FeedURL = "http://" + Host + "/feed2.xml" });
        }

        private static List<FeedPost> Posts()
        {
            return new RepositoryBaseMongo("FeedPost").GetAll<FeedPost>().OrderBy(p => p.FeedPostId).ToList();
        }

        /// <summary>Where the import saves an image: the site's folder (here the tests') + Content\FeedImages\.</summary>
        private static string FeedImage(string name)
        {
            return AppDomain.CurrentDomain.BaseDirectory + "Content/FeedImages/" + name;
        }

        [Fact]
        public void GenerateFeedsImportsEveryNewItemOnceWithItsImage()
        {
            TwoSources();
            // This post matches one of feed2's two items, so only Council vote is expected from
            // that feed; at 40, its FeedPostId is the highest, so new posts are numbered from 41.
            new RepositoryBaseMongo("FeedPost").InsertOrUpdate(new FeedPost { FeedPostId = 40, Title = "Local election", SourceLink = "http://" + Host + "/election.html" });
            // Deleting the image first means the later ReadAllText proves that this run wrote it.
            if (File.Exists(FeedImage("Storm-hits-coast.jpg")))
                File.Delete(FeedImage("Storm-hits-coast.jpg"));
            var admin = new SuperAdminController();

            // The first import redirects to the FeedPost action; the second call, whose result is
            // ignored, must add nothing, because the five posts below are what one import yields.
            Assert.Equal("FeedPost", ((RedirectToRouteResult)admin.GenerateFeeds()).RouteValues["action"]);
            admin.GenerateFeeds();

            var posts = Posts();
            Assert.Equal(new[] { "Local election", "Storm hits coast", "Market rallies", "Missing page", "Council vote" }, posts.Select(p => p.Title));
            // Ids follow the seeded 40 in import order: feed1's three items (41 to 43), then
            // feed2's new one (44).
            Assert.Equal(new[] { 40, 41, 42, 43, 44 }, posts.Select(p => p.FeedPostId));
            // The 0 is the seeded post's unset CategoryId; the others take their feed's
            // SourceDetail CategoryId, 3 for feed1 and 4 for feed2.
            Assert.Equal(new[] { 0, 3, 3, 3, 4 }, posts.Select(p => p.CategoryId));
            // posts[2] is Market rallies; its ShortDescription and PublishDate strings are
            // compared exactly.
            Assert.Equal("Shares rose.", posts[2].ShortDescription);
            Assert.Equal("Mon, 14 Dec 2026 09:00:00 GMT", posts[2].PublishDate);
            // Storm's page shows a relative logo before a relative image, Market's an absolute
            // image with capitals in its path; the missing page and the logo-only page give none.
            Assert.Equal(new[] { null, "Storm-hits-coast.jpg", "Market-rallies.jpg", null, null }, posts.Select(p => p.ImageURL1));
            // The content check shows the fetched image bytes were written unchanged under the
            // title-derived name.
            Assert.Equal("a stand-in photo\n", File.ReadAllText(FeedImage("Storm-hits-coast.jpg")));
        }

        [Fact]
        public void ExtractSourceAndExtractSourceUrlImportOnlyTheirOwnFeeds()
        {
            TwoSources();
            var admin = new SuperAdminController();

            // ExtractSource(2) imports both of feed2's items and redirects back to SourceDetail
            // with the same sourceid.
            var back = (RedirectToRouteResult)admin.ExtractSource(2);
            Assert.Equal("SourceDetail", back.RouteValues["action"]);
            Assert.Equal(2, back.RouteValues["sourceid"]);
            Assert.Equal(new[] { "Local election", "Council vote" }, Posts().Select(p => p.Title));

            // ExtractSourceUrl(1) then appends feed1's three items and leaves source 2's posts as
            // they were.
            back = (RedirectToRouteResult)admin.ExtractSourceUrl(1);
            Assert.Equal(1, back.RouteValues["sourceid"]);
            Assert.Equal(new[] { "Local election", "Council vote", "Storm hits coast", "Market rallies", "Missing page" }, Posts().Select(p => p.Title));
            // The collection starts empty, so numbering starts at 1 and carries on across both
            // calls: feed2's posts get 1 and 2, feed1's get 3 to 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, Posts().Select(p => p.FeedPostId));
        }

        [Fact]
        public void ImageJobSetsEachPostsImageFromItsPage()
        {
            Site.Clear("FeedPost");
            var repo = new RepositoryBaseMongo("FeedPost");
            repo.InsertOrUpdate(new FeedPost { FeedPostId = 1, Title = "Storm, again", SourceLink = "http://" + Host + "/storm.html" });
            // Its page answers 404 and it already has an image, so the check below shows that a
            // failed fetch leaves ImageURL1 unchanged.
            repo.InsertOrUpdate(new FeedPost { FeedPostId = 2, Title = "Gone", SourceLink = "http://" + Host + "/missing.html", ImageURL1 = "old.jpg" });

            GetFeedsImageService.GetFeedImage();

            // The name comes from the title, so "Storm, again" gives Storm-again.jpg; the post
            // with the missing page keeps old.jpg.
            Assert.Equal(new[] { "Storm-again.jpg", "old.jpg" }, Posts().Select(p => p.ImageURL1));
            Assert.Equal("a stand-in photo\n", File.ReadAllText(FeedImage("Storm-again.jpg")));
        }

        [Fact]
        public void StartRoutesToSuperAdminIndexAndFiresBothScheduledJobsAtOnce()
        {
            TwoSources();
            var routes = new RouteCollection();
            RouteConfig.RegisterRoutes(routes);
            // Resolving the site root through the registered routes checks that the defaults send
            // / to SuperAdmin/Index.
            var route = routes.GetRouteData(new FakeContext("~/"));
            Assert.Equal(new object[] { "SuperAdmin", "Index" }, new[] { route.Values["controller"], route.Values["action"] });

            // Application_Start's own call; its area and filter registration need a hosted site.
            MvcApplication.ConfigureQuartzJobs();
            // With default settings, StdSchedulerFactory returns the scheduler of that name
            // already held in Quartz's repository, so the triggers below are looked up on it by
            // key.
            IScheduler scheduler = new StdSchedulerFactory().GetScheduler().Result;
            try
            {
                // The feeds job repeats hourly and the image job daily; both casts assume simple
                // triggers.
                Assert.Equal(TimeSpan.FromHours(1), ((ISimpleTrigger)scheduler.GetTrigger(new TriggerKey("triggerGetFeedsService")).Result).RepeatInterval);
                Assert.Equal(TimeSpan.FromHours(24), ((ISimpleTrigger)scheduler.GetTrigger(new TriggerKey("triggerGetFeedsImageService")).Result).RepeatInterval);
                // The feeds job fires at start, so this polls once a second, for about a minute at
                // most, until the three feed1 items and two feed2 items are stored.
                for (int i = 0; i < 60 && Posts().Count < 5; i++)
                    Thread.Sleep(1000);
                Assert.Equal(5, Posts().Count);
            }
            finally
            {
                // Shutdown(true) waits for running jobs to finish, so no job keeps writing into
                // the collections a later test clears.
                scheduler.Shutdown(true).Wait();
            }
        }
    }
}
