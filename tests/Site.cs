/*
 * Gives the tests a running database, a way to empty it and controllers that see a fake request.
 * The static constructor starts a MongoStandIn.Server once per application domain, before Clear or
 * Controller<T> can run. Clear and the controllers then reach that server through the same
 * MongoConnectionString and MongoDatabase appSettings. The fake context, request, response, files
 * and server override only what the controllers and MVC's authorization filters read. The assembly
 * attribute turns off xUnit's parallel runs, since every test shares one database and one output
 * folder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using MongoDB.Bson;
using MongoDB.Driver;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BreakingHubAdmin.Tests
{
    /// <summary>
    /// Starts the MongoDB stand-in once on the port of the tests' connection string, empties
    /// collections, and gives controllers a request with uploaded files.
    /// </summary>
    public static class Site
    {
        static Site()
        {
            var url = new MongoUrl(ConfigurationManager.AppSettings["MongoConnectionString"]);
            // Only the port is taken from the connection string; the server is started on that
            // port alone.
            new MongoStandIn.Server(url.Server.Port).Start();
        }

        public static void Clear(params string[] collections)
        {
            // The empty BsonDocument filter matches every document, so each named collection is
            // emptied but kept.
            var database = new MongoClient(ConfigurationManager.AppSettings["MongoConnectionString"])
                .GetDatabase(ConfigurationManager.AppSettings["MongoDatabase"]);
            foreach (var collection in collections)
                database.GetCollection<BsonDocument>(collection).DeleteMany(new BsonDocument());
        }

        public static T Controller<T>(params FakeFile[] files) where T : Controller, new()
        {
            var controller = new T();
            // The route data is empty and the request path is "~/", which is enough for actions
            // called directly.
            controller.ControllerContext = new ControllerContext(new FakeContext("~/", files), new RouteData(), controller);
            return controller;
        }
    }

    public class FakeContext : HttpContextBase
    {
        private readonly FakeRequest request;
        private readonly FakeServer server = new FakeServer();
        private readonly FakeResponse response = new FakeResponse();
        private readonly IDictionary items = new Hashtable();

        public FakeContext(string path, params FakeFile[] files)
        {
            request = new FakeRequest(path, files);
        }

        public override HttpRequestBase Request { get { return request; } }
        public override HttpResponseBase Response { get { return response; } }
        /// <summary>
        /// A settable auto-property that stays null until a test assigns a principal.
        /// </summary>
        public override IPrincipal User { get; set; }
        public override HttpServerUtilityBase Server { get { return server; } }
        public override IDictionary Items { get { return items; } }
    }

    public class FakeRequest : HttpRequestBase
    {
        private readonly string path;
        private readonly FakeFiles files;

        public FakeRequest(string path, FakeFile[] files)
        {
            this.path = path;
            this.files = new FakeFiles(files);
        }

        public override string AppRelativeCurrentExecutionFilePath { get { return path; } }
        public override string PathInfo { get { return ""; } }
        public override HttpFileCollectionBase Files { get { return files; } }
        /// <summary>
        /// A public field so a test can switch the HTTP verb after construction; HttpMethod reads
        /// it on each call, and it defaults to "GET".
        /// </summary>
        public string Method = "GET";
        public override string HttpMethod { get { return Method; } }
        /// <summary>
        /// Headers, Form and QueryString each return a new empty collection on every read, so
        /// anything added to them is dropped.
        /// </summary>
        public override NameValueCollection Headers { get { return new NameValueCollection(); } }
        public override NameValueCollection Form { get { return new NameValueCollection(); } }
        public override NameValueCollection QueryString { get { return new NameValueCollection(); } }
    }

    /// <summary>A response whose cache policy takes what an authorization filter sets.</summary>
    public class FakeResponse : HttpResponseBase
    {
        /// <summary>
        /// Only these two members are given bodies; the other members of HttpCachePolicyBase keep
        /// their base behaviour of throwing NotImplementedException.
        /// </summary>
        private class CachePolicy : HttpCachePolicyBase
        {
            public override void SetProxyMaxAge(TimeSpan delta) { }
            public override void AddValidationCallback(HttpCacheValidateHandler handler, object data) { }
        }

        /// <summary>
        /// A new, stateless policy is handed out on every read.
        /// </summary>
        public override HttpCachePolicyBase Cache { get { return new CachePolicy(); } }
    }

    public class FakeFiles : HttpFileCollectionBase
    {
        private readonly List<FakeFile> files;

        public FakeFiles(FakeFile[] files)
        {
            // The array is copied into a list; with no files passed, params gives an empty array
            // and Count is 0.
            this.files = new List<FakeFile>(files);
        }

        public override HttpPostedFileBase this[int index] { get { return files[index]; } }
        public override int Count { get { return files.Count; } }
    }

    public class FakeFile : HttpPostedFileBase
    {
        private readonly string fileName;
        private readonly byte[] content;

        public FakeFile(string fileName, string content)
        {
            this.fileName = fileName;
            // Content is held as UTF-8 bytes, so ContentLength counts bytes: "front" gives 5, and
            // "" gives 0, an empty upload slot.
            this.content = System.Text.Encoding.UTF8.GetBytes(content);
        }

        public override string FileName { get { return fileName; } }
        public override int ContentLength { get { return content.Length; } }
        /// <summary>
        /// Writes the stored bytes, replacing any file already at that path.
        /// </summary>
        public override void SaveAs(string filename) { File.WriteAllBytes(filename, content); }
    }

    /// <summary>Maps "~/x/" to the folder x under the tests' own output folder.</summary>
    public class FakeServer : HttpServerUtilityBase
    {
        public override string MapPath(string path)
        {
            // TrimStart strips every leading '~' and '/', so "~/Images/FeedPost/" becomes the
            // folder Images/FeedPost under the output folder, and "~/" gives the output folder
            // itself.
            string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, path.TrimStart('~', '/'));
            // The folder is created when missing, so a controller can save into it at once.
            Directory.CreateDirectory(folder);
            return folder;
        }
    }
}
