/*
 * Serves an MVC admin area that lists, adds, edits and deletes documents in MongoDB collections
 * through RepositoryBaseMongo, one collection name per entity type. Most entities repeat one flow:
 * a list action passes GetAll to its view, an add post gets the next integer id, an edit post
 * finds the stored document by that integer id and copies its _id onto the bound model before
 * InsertOrUpdate, and a delete finds it the same way and deletes by _id. Logging on compares
 * posted credentials with appSettings before WebSecurity.Login, and the feed actions hand work to
 * GetFeedsService.
 */
#region Using
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DataMongo.Entities;
using DataMongo;
using BreakingHubAdmin.Services;
using System.IO;
using WebMatrix.WebData;
using System.Configuration;
#endregion
namespace BreakingHubAdmin.Controllers
{
    // Every action asks for a logged-on super admin, but for Index, which sends a visitor to the
    // login page itself, and the login page.
    [Authorize]
    public partial class SuperAdminController : Controller
    {
        // images are the only files that FeedPostAdd saves in the public Images folder
        private static readonly string[] ImageExtensions = { ".jpg", ".jpeg", ".png", ".gif", ".bmp", ".webp" };

        /// <summary>
        /// [AllowAnonymous] lets an unauthenticated request reach this action despite the
        /// class-level [Authorize], so the action can choose the super admin login page itself
        /// instead of the framework's own login redirect.
        /// </summary>
        [AllowAnonymous]
        public ActionResult Index()
        {
            // for index, we need to check where user is authenticated.
            if (WebSecurity.IsAuthenticated)
            {
                // if so, go to normal index
                return View();
            }
            else
            {
                // if not, got to super admin login page
                return RedirectToAction("LogOnSuperAdmin", "SuperAdmin");
            }
        }


        // when user get super admin login page.
        [AllowAnonymous]
        public ActionResult LogOnSuperAdmin()
        {
            // Renders the empty login form; the credential check lives in the POST overload below.
            return View();
        }

        //when user enter username and password
        // (the password has angle brackets, which request validation would refuse)
        [HttpPost]
        [AllowAnonymous]
        [ValidateInput(false)]
        public ActionResult LogOnSuperAdmin(string Username, string Password)
        {

            // An empty user name or password skips the comparison and falls through to the error,
            // so an appSetting left as an empty string can't be matched by an empty field.
            // Otherwise both values must equal their settings by ==, an exact, case-sensitive
            // string match.
            if (Username != "" && Password != "")
            {
                // the super admin's user name and password are the appSettings SuperAdminUsername and SuperAdminPassword
                if (Username == ConfigurationManager.AppSettings["SuperAdminUsername"] && Password == ConfigurationManager.AppSettings["SuperAdminPassword"])
                {
                    // The third argument asks WebSecurity for a persistent authentication cookie,
                    // so the logon outlasts the browser session; Index then sees an authenticated
                    // request.
                    WebSecurity.Login(Username, Password, true);


                    // after enter super admin username and passowrd
                    // send to normal indext page to authenticate user.
                    return RedirectToAction("Index");
                }
            }
            // Reached both by an empty field and by a mismatch; the empty key puts the one message
            // in the model-level summary rather than on either field.
            ModelState.AddModelError("", "The user name or password provided is incorrect.");
            return View();
        }

        /// <summary>
        /// Has no [AllowAnonymous], so under the class-level [Authorize] only a logged-on request
        /// reaches the Logout call.
        /// </summary>
        public ActionResult LogOff() 
        {
            // logging off super admin
            WebSecurity.Logout();
            // after logging off super admin should be take back to main index page, which will redirect to super admin login page
            return RedirectToAction("Index"); 
        }


        #region Category
        /// <summary>
        /// side menu category
        /// </summary>
        /// <returns></returns>
        public ActionResult Category()
        {
            // Passes GetAll<Category>() to the view with no filter on IsActive, so inactive
            // categories are listed too.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            var categoryRepo = repo.GetAll<Category>();
            return View(categoryRepo);
        }

        /// <summary>
        /// <remarks>
        /// category add page
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        public ActionResult CategoryAdd()
        {
            // Builds a dropdown of the existing categories, each item valued by CategoryId and
            // labelled by ShortDescription.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            Category model = new Category();
            var _categoryList = repo.GetAll<Category>();
            model.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            // The 'None' item with value 0 goes in front of the real categories; the add action
            // gives the first category of an empty collection id 1, so 0 matches no category
            // created there.
            model.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));

            return View(model);
        }

        /// <summary>
        /// adding category to mongodb backed from the category add page 
        /// <remarks></remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CategoryAdd(Category category)
        {
            // Invalid input redisplays the bound model and reaches the database not at all.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");

                // The new CategoryId is one more than the largest stored one. Example: stored ids
                // 1, 2 and 5 give 6; an empty collection leaves max_id at 0 and gives 1. After the
                // holder of the largest id is deleted, that id can be handed out again: with ids 1
                // and 2, deleting 2 and adding gives 2.
                int max_id = 0;
                var categoryList = repo.GetAll<Category>().ToList();

                // Max throws on an empty sequence, so the Any check keeps an empty collection at
                // max_id 0.
                if (categoryList.Any())
                    max_id = categoryList.Max(x => x.CategoryId);

                max_id++;
                category.CategoryId = max_id;
                // Each added category starts active, whatever the form sent for IsActive.
                category.IsActive = true;

                repo.InsertOrUpdate(category);
                return RedirectToAction("Category");
            }
            return View(category);
        }

        /// <summary>
        /// Edit page of category
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult CategoryEdit(int id)
        {
            // Reads the collection twice: once filtered to the requested CategoryId for the form,
            // once whole for the dropdown, which therefore also lists the category being edited.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            var categoryRepos = repo.GetAll<Category>().Where(f => f.CategoryId == id).ToList();
            Category category = new Category();
            // With no match the view gets a freshly constructed Category instead of a not-found
            // result.
            if (categoryRepos.Count > 0)
            {
                category = categoryRepos[0];
            }
            var _categoryList = repo.GetAll<Category>();
            category.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            category.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(category);
        }

        /// <summary>
        ///     /// <remarks>
        /// /// edit category to mongodb backed from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CategoryEdit(Category category)
        {
            // The stored document is found by the CategoryId carried in the post, not by any _id
            // in the form.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            var categoryRepos = repo.GetAll<Category>().Where(f => f.CategoryId == category.CategoryId).ToList();
            Category _category = new Category();
            if (categoryRepos.Count > 0)
            {
                _category = categoryRepos[0];
            }
            // Overwrites the bound _id with the stored one, so the value handed to InsertOrUpdate
            // comes from the database; with no stored match it is the _id of a freshly constructed
            // Category.
            category._id = _category._id;
            // IsActive is not forced here as it is on add; it and every other field are saved as
            // model binding filled them from the edit form.
            repo.InsertOrUpdate(category);
            return RedirectToAction("Category");
        }

        /// <summary>
        ///    // <remarks>
        /// deleting category where user id from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public ActionResult CategoryDelete(int id)
        {
            // Looks the category up by its integer id because Delete below is keyed by the Mongo
            // _id, not by CategoryId.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            var categoryRepos = repo.GetAll<Category>().Where(f => f.CategoryId == id).ToList();
            Category category = new Category();
            if (categoryRepos.Count > 0)
            {
                category = categoryRepos[0];
            }
            // With no CategoryId match, the _id of a freshly constructed Category is what Delete
            // receives. No other collection is touched by this action.
            repo.Delete<Category>(category._id);
            return RedirectToAction("Category");
        }
        #endregion

        #region Source
        /// <summary>
        /// side menu source 
        /// </summary>
        /// <returns></returns>
        public ActionResult Source()
        {
            // Passes GetAll<Source>() to the view without any filter on IsActive.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");
            var sourceRepo = repo.GetAll<Source>();
            return View(sourceRepo);
        }

        /// <summary>
        ///source add page
        /// </summary>
        /// <returns></returns>
        public ActionResult SourceAdd()
        {
            // The source add form needs no dropdowns, so a bare Source is the whole model.
            Source source = new Source();
            return View(source);
        }

        /// <summary>
        /// add Source to mongodb backed from the Source add page 
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SourceAdd(Source source)
        {

            // Invalid input returns the bound Source to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");

                // Same next-id rule as categories over SourceId: highest stored plus one, or 1 for
                // an empty collection.
                int max_id = 0;
                var SourceList = repo.GetAll<Source>().ToList();

                if (SourceList.Any())
                    max_id = SourceList.Max(x => x.SourceId);

                max_id++;
                source.SourceId = max_id;
                // New sources start active regardless of what was posted.
                source.IsActive = true;

                repo.InsertOrUpdate(source);
                return RedirectToAction("Source");
            }
            return View(source);
        }


        /// <summary>
        /// Edit page of Source
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SourceEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");
            // Unlike CategoryEdit, no dropdown is attached, so the collection is read only once.
            var sourceRepos = repo.GetAll<Source>().Where(f => f.SourceId == id).ToList();
            Source source = new Source();
            if (sourceRepos.Count > 0)
            {
                source = sourceRepos[0];
            }
           
            return View(source);
        }

        /// <summary>
        ///     /// <remarks>
        /// /// edit source to mongodb backed from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SourceEdit(Source source)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");
            // The stored source is found by the SourceId in the post, and its _id replaces
            // whatever _id was bound.
            var sourceRepos = repo.GetAll<Source>().Where(f => f.SourceId == source.SourceId).ToList();
            Source _source = new Source();
            if (sourceRepos.Count > 0)
            {
                _source = sourceRepos[0];
            }
            // With no SourceId match, the _id of a freshly constructed Source goes to
            // InsertOrUpdate.
            source._id = _source._id;
            repo.InsertOrUpdate(source);
            return RedirectToAction("Source");
        }

        /// <summary>
        ///    // <remarks>
        /// deleting source where user id from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="Source"></param>
        /// <returns></returns>
        public ActionResult SourceDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Source");
            // Finds the source by SourceId so Delete can be given its Mongo _id.
            var sourceRepos = repo.GetAll<Source>().Where(f => f.SourceId == id).ToList();
            Source source = new Source();
            if (sourceRepos.Count > 0)
            {
                source = sourceRepos[0];
            }
            // SourceDetail documents carrying this SourceId are not removed by this action.
            repo.Delete<Source>(source._id);
            return RedirectToAction("Source");
        }
        #endregion

        #region SourceDetail
        /// <summary>
        /// Source detail by source
        /// </summary>
        /// <param name="sourceid"></param>
        /// <returns></returns>
        public ActionResult SourceDetail(int sourceid)
        {
            // Reads the SourceDetail collection and keeps only the entries whose SourceId equals
            // sourceid; a source with no details yields an empty list.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");
            var detailRepo = repo.GetAll<SourceDetail>();
            var categoryRepos = detailRepo.Where(f => f.SourceId == sourceid).ToList();

            // The id also travels in ViewBag because with an empty list the view could not read it
            // from any item.
            ViewBag.SourceId = sourceid;
            return View(categoryRepos);
        }

        /// <summary>
        /// Source Detail Add page
        /// </summary>
        /// <param name="sourceId"></param>
        /// <returns></returns>
        public ActionResult SourceDetailAdd(int sourceId)
        {
            // The model gets two dropdowns: categories with a leading 'None' of value 0, and a
            // source list built below.
            SourceDetail model = new SourceDetail();
            RepositoryBaseMongo categoryRepo = new RepositoryBaseMongo("Category");
            var _categoryList = categoryRepo.GetAll<Category>();
            model.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            model.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));


            RepositoryBaseMongo sourceRepo = new RepositoryBaseMongo("Source");
            var sourceRepos = sourceRepo.GetAll<Source>();
            // Filtering to sourceId leaves one item when that source exists and none otherwise; no
            // 'None' entry is added, so the dropdown offers only that source.
            var _sourceList = sourceRepos.Where(f => f.SourceId == sourceId).ToList();
            model.SourceList = new SelectList(_sourceList, "SourceId", "ShortDescription").ToList();

            ViewBag.SourceId = sourceId;
            return View(model);
        }

        /// <summary>
        /// adding sourcedetail to mongodb backed from the sourcedetail add page 
        /// </summary>
        /// <param name="sourceDetail"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SourceDetailAdd(SourceDetail sourceDetail)
        {
            // Invalid input returns the bound detail to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");

                // SourceDetailId is the highest across the whole collection plus one, not per
                // source. Example: source 1 holds details 1 and 2, source 2 holds detail 3; a new
                // detail for source 1 gets 4.
                int max_id = 0;
                var SourceList = repo.GetAll<SourceDetail>().ToList();

                if (SourceList.Any())
                    max_id = SourceList.Max(x => x.SourceDetailId);

                max_id++;
                sourceDetail.SourceDetailId = max_id;
                sourceDetail.IsActive = true;

                repo.InsertOrUpdate(sourceDetail);
                // Returns to the detail list of the source given by the posted SourceId.
                return RedirectToAction("SourceDetail", new { sourceid = sourceDetail.SourceId });
            }
            return View(sourceDetail);
        }


        /// <summary>
        /// editing sourcedetail by sourcedetailId
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SourceDetailEdit(int id)
        {
            // Finds the detail by SourceDetailId; with no match the form gets a freshly
            // constructed SourceDetail.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");
            var sourceDetailRepo = repo.GetAll<SourceDetail>().Where(f => f.SourceDetailId == id).ToList();
            SourceDetail sourcedetail = new SourceDetail();
            if (sourceDetailRepo.Count > 0)
            {
                sourcedetail = sourceDetailRepo[0];
            }
            RepositoryBaseMongo categoryRepo = new RepositoryBaseMongo("Category");
            var _categoryList = categoryRepo.GetAll<Category>();
            sourcedetail.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            sourcedetail.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));


            // The source dropdown holds only the detail's own source, matched on its SourceId,
            // with no 'None' entry.
            RepositoryBaseMongo sourceRepo = new RepositoryBaseMongo("Source");
            var sourceRepos = sourceRepo.GetAll<Source>();
            var _sourceList = sourceRepos.Where(f => f.SourceId == sourcedetail.SourceId).ToList();
            sourcedetail.SourceList = new SelectList(_sourceList, "SourceId", "ShortDescription").ToList();

            // ViewBag.SourceId comes from the stored detail; with no match it is the SourceId of a
            // freshly constructed SourceDetail.
            ViewBag.SourceId = sourcedetail.SourceId;

            return View(sourcedetail);
        }

        /// <summary>
        /// Updating Sourcedetail by sourcedetaiiId
        /// </summary>
        /// <param name="Sourcedetail"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult SourceDetailEdit(SourceDetail sourcedetail)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");
            // The stored detail is found by the SourceDetailId in the post, and its _id replaces
            // the bound one.
            var sourcedetailRepos = repo.GetAll<SourceDetail>().Where(f => f.SourceDetailId == sourcedetail.SourceDetailId).ToList();
            SourceDetail _sourcedetail = new SourceDetail();
            if (sourcedetailRepos.Count > 0)
            {
                _sourcedetail = sourcedetailRepos[0];
            }
            sourcedetail._id = _sourcedetail._id;
            repo.InsertOrUpdate(sourcedetail);
            // The return list is chosen by the posted SourceId, not the stored one.
            return RedirectToAction("SourceDetail", new { sourceid = sourcedetail.SourceId });
        }


        /// <summary>
        /// deleting sourcedetail by sourcedetailId
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult SourceDetailDelete(int id)
        {
            // The detail is loaded before Delete, so its SourceId is still at hand for the
            // redirect afterwards.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");
            var SourceDetailRepos = repo.GetAll<SourceDetail>().Where(f => f.SourceDetailId == id).ToList();
            SourceDetail sourcedetail = new SourceDetail();
            if (SourceDetailRepos.Count > 0)
            {
                sourcedetail = SourceDetailRepos[0];
            }
            repo.Delete<SourceDetail>(sourcedetail._id);
            // With no SourceDetailId match, both Delete and the redirect use values from a freshly
            // constructed SourceDetail.
            return RedirectToAction("SourceDetail", new { sourceid = sourcedetail.SourceId });
        }
        #endregion

        #region Feedposts
      /// <summary>
        /// Feedpost listing page
      /// </summary>
      /// <returns></returns>
        public ActionResult FeedPost()
        {
            // Passes GetAll<FeedPost>() to the view with no filter on IsActive or IsUpcoming.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            var feedPostRepo = repo.GetAll<FeedPost>();
            return View(feedPostRepo);
        }

        /// <summary>
        /// adding feed postingto database
        /// </summary>
        /// <returns></returns>
        public ActionResult FeedPostAdd()
        {
            // Both dropdowns start with 'None' of value 0: categories by CategoryId and
            // ShortDescription, sources by SourceId and ShortDescription.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Category");
            FeedPost model = new FeedPost();
            var _categoryList = repo.GetAll<Category>();
            model.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            model.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            RepositoryBaseMongo sourceRepo = new RepositoryBaseMongo("Source");
            var sourcerepo = sourceRepo.GetAll<Source>();
            model.SourceList = new SelectList(sourcerepo, "SourceId", "ShortDescription").ToList();
            model.SourceList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);



        
        }

        /// <summary>
        /// Adding feedpost to mongodb from the feedpost page
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult FeedPostAdd(FeedPost model)
        {
            // Files are taken by position: the first posted file input is image 1 and the second
            // is image 2, so the form has to post two file inputs in that order.
            HttpPostedFileBase image1 = Request.Files[0];
            HttpPostedFileBase image2 = Request.Files[1];
            // Both files are checked before either is saved or the post is stored, so a rejected
            // second file leaves no first image on disk. Example: 'Photo.JPG' lowercases to '.jpg'
            // and passes; 'notes.pdf' returns 400. A file input left empty arrives with
            // ContentLength 0 and is skipped.
            foreach (HttpPostedFileBase image in new[] { image1, image2 })
            {
                if (image != null && image.ContentLength > 0 && !ImageExtensions.Contains(Path.GetExtension(image.FileName).ToLowerInvariant()))
                    return new HttpStatusCodeResult(400, "Only image files can be uploaded.");
            }

            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            //image 1 saved 
            if (image1 != null && image1.ContentLength > 0)
            {
                // Path.GetFileName keeps only the last segment of the posted name, so a client
                // path such as 'C:\pics\a.png' becomes 'a.png'; ImageURL1 stores that bare name
                // and the folder is added only for the save path.
                model.ImageURL1 = Path.GetFileName(image1.FileName);

                var path = Path.Combine(Server.MapPath("~/Images/FeedPost/"), model.ImageURL1);
                // The file lands under ~/Images/FeedPost/ with its uploaded name, so two posts
                // whose images share a file name share one path on disk.
                image1.SaveAs(path);
            }
            // image 2 save

            if (image2 != null && image2.ContentLength > 0)
            {
                // Image 2 follows the same steps; each image is optional, and a post without one
                // keeps that ImageURL field as bound from the form.
                model.ImageURL2 = Path.GetFileName(image2.FileName);

                var path = Path.Combine(Server.MapPath("~/Images/FeedPost/"), model.ImageURL2);
                image2.SaveAs(path);
            }
            // The next FeedPostId is the stored maximum plus one, computed after the files are
            // written; the post is marked active before it is saved.
            int max = 0;
            var feedposts = repo.GetAll<FeedPost>().ToList();
            if (feedposts.Any()) max = feedposts.Max(x => x.FeedPostId);
            max++;
            model.FeedPostId = max;
            model.IsActive = true;
            repo.InsertOrUpdate(model);
            return RedirectToAction("FeedPost");
        }

        /// <summary>
        /// edit page of feedpost
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult FeedPostEdit(int id)
        {
            // Finds the post by FeedPostId; with no match the form gets a freshly constructed
            // FeedPost.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            var feedPosts = repo.GetAll<FeedPost>().Where(f => f.FeedPostId == id).ToList();
            FeedPost model = new FeedPost();
            if (feedPosts.Count > 0) model = feedPosts[0];
            RepositoryBaseMongo categoryRepo = new RepositoryBaseMongo("Category");
            var _categoryList = categoryRepo.GetAll<Category>();
            model.CategoryList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            model.CategoryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            RepositoryBaseMongo sourceRepo = new RepositoryBaseMongo("Source");
            var sources = sourceRepo.GetAll<Source>();
            // Unlike the add page, no 'None' entry is put in front of the sources here.
            model.SourceList = new SelectList(sources, "SourceId", "ShortDescription").ToList();
            return View(model);
        }

        
        /// <summary>
        /// updating feed post by feed post id
        /// </summary>
        /// <param name="feedpost"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult FeedPostEdit(FeedPost feedpost)
        {
            // No files are read on edit; ImageURL1 and ImageURL2 are saved as bound from the form.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            var feedPosts = repo.GetAll<FeedPost>().Where(f => f.FeedPostId == feedpost.FeedPostId).ToList();
            FeedPost _feedpost = new FeedPost();
            if (feedPosts.Count > 0) _feedpost = feedPosts[0];
            // _id comes from the stored post with the same FeedPostId; with no match it is that of
            // a freshly constructed FeedPost.
            feedpost._id = _feedpost._id;
            repo.InsertOrUpdate(feedpost);
            return RedirectToAction("FeedPost");
        }

        /// <summary>
        /// deleting feed post by feed post id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult FeedPostDelete(int id)
        {
            // Finds the post by FeedPostId so Delete can be given its Mongo _id.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            var model = repo.GetAll<FeedPost>().Where(f => f.FeedPostId == id).ToList();
            FeedPost feedpost = new FeedPost();
            if (model.Count > 0) feedpost = model[0];
            // With no match, the _id of a freshly constructed FeedPost goes to Delete. Image files
            // saved by FeedPostAdd stay on disk.
            repo.Delete<FeedPost>(feedpost._id);
            return RedirectToAction("FeedPost");
        }

        /// <summary>
        /// updating is upcoming feed post
        /// </summary>
        /// <param name="feedpostid"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult UpdateUpcoming(int feedpostid)
        {
            // Flips IsUpcoming on the post with this FeedPostId and saves it: true becomes false
            // and false becomes true.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("FeedPost");
            var model = repo.GetAll<FeedPost>().Where(f => f.FeedPostId == feedpostid).ToList();
            FeedPost feedpost = new FeedPost();
            if (model.Count > 0) feedpost = model[0];
            // With no match the flip is applied to a freshly constructed FeedPost, which is then
            // handed to InsertOrUpdate.
            feedpost.IsUpcoming = !feedpost.IsUpcoming;
            repo.InsertOrUpdate(feedpost);
            // The collection is read again after the save so the partial view shows the flipped
            // value; this action answers with markup rather than a redirect.
            var feedposts = repo.GetAll<FeedPost>();
            return PartialView(feedposts);
        }

        /// <summary>
        /// manully retrieving feed
        /// </summary>
        /// <returns></returns>
        [HttpPost]
        public ActionResult GenerateFeeds()
        {
            // Runs the RSS fetch inside this request; the redirect to the list is sent only once
            // GetRSSFeeds returns.
            GetFeedsService.GetRSSFeeds();
            return RedirectToAction("FeedPost");
        }
        #endregion

        #region Import Feeds
        /// <summary>
        /// go to source detail page with current Source Id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ExtractSource(int id)
        {
           
            // Here id is a SourceId: it goes to GetRssFeedBySource and then picks the detail list
            // to return to.
            GetFeedsService.GetRssFeedBySource(id);
            return RedirectToAction("SourceDetail", new { sourceid = id });
        }

        /// <summary>
        /// go to source detail page with current source id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ExtractSourceUrl(int id)
        {
            // Here id is a SourceDetailId, not a SourceId, so after the fetch the detail is looked
            // up to find its source. Example: detail 7 under source 3 redirects with sourceid 3;
            // an unknown detail id redirects with sourceid 0.
            GetFeedsService.GetRssFeedBySourceUrl(id);
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SourceDetail");
            var sourceDetailRepo = repo.GetAll<SourceDetail>().Where(f => f.SourceDetailId == id).ToList();
            return RedirectToAction("SourceDetail", new { sourceid = sourceDetailRepo.Count > 0 ? sourceDetailRepo[0].SourceId : 0 });
        }
        #endregion

        #region Industries

        /// <summary>
        /// side menu industries
        /// </summary>
        /// <returns></returns>
        public ActionResult Industries()
        {
            // Passes GetAll<Industries>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Industries");
            var industriesRepo = repo.GetAll<Industries>();
            return View(industriesRepo);
        }

        /// <summary>
        /// industries add page
        /// </summary>
        /// <returns></returns>
        public ActionResult IndustriesAdd()
        {
            // Gives the view an empty, non-null IndustriesList, since the add page lists no
            // existing industries.
            Industries model = new Industries();
            model.IndustriesList = new List<SelectListItem>();
            return View(model);
        }

        /// <summary>
        /// add Industries to mongodb backed from the Industries add page 
        /// </summary>
        /// <param name="Industries"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult IndustriesAdd(Industries Industries)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Industries");

                // Same next-id rule over IndustriesId; the new record starts active.
                int max_id = 0;
                var industriesList = repo.GetAll<Industries>().ToList();

                if (industriesList.Any())
                    max_id = industriesList.Max(x => x.IndustriesId);

                max_id++;
                Industries.IndustriesId = max_id;
                Industries.IsActive = true;

                repo.InsertOrUpdate(Industries);
                return RedirectToAction("Industries");
            }
            return View(Industries);
        }

        /// <summary>
        /// Edit page of Industries
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult IndustriesEdit(int id)
        {
            // Finds the industry by IndustriesId; with no match the form gets a freshly
            // constructed Industries.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Industries");
            var industriesRepos = repo.GetAll<Industries>().Where(f => f.IndustriesId == id).ToList();
            Industries industries = new Industries();
            if (industriesRepos.Count > 0)
            {
                industries = industriesRepos[0];
            }
            var _industriesList = repo.GetAll<Industries>();
            // The dropdown lists every stored industry by IndustriesId with Description as text,
            // after a 'None' item of value 0.
            industries.IndustriesList = new SelectList(_industriesList, "IndustriesId", "Description").ToList();
            industries.IndustriesList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(industries);
        }

        /// <summary>
        /// edit Industries to mongodb backed from the Industries edit page 
        /// </summary>
        /// <param name="Industries"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult IndustriesEdit(Industries Industries)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Industries");
            // _id comes from the stored industry with the posted IndustriesId, so the form's own
            // _id is never what gets saved.
            var industriesRepos = repo.GetAll<Industries>().Where(f => f.IndustriesId == Industries.IndustriesId).ToList();
            Industries _industries = new Industries();
            if (industriesRepos.Count > 0)
            {
                _industries = industriesRepos[0];
            }
            Industries._id = _industries._id;
            repo.InsertOrUpdate(Industries);
            return RedirectToAction("Industries");
        }

        /// <summary>
        /// deleting Industries by id
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult IndustriesDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Industries");
            // Finds the industry by IndustriesId so Delete can be given its Mongo _id.
            var industriesRepos = repo.GetAll<Industries>().Where(f => f.IndustriesId == id).ToList();
            Industries industries = new Industries();
            if (industriesRepos.Count > 0)
            {
                industries = industriesRepos[0];
            }
            // An unknown id sends the _id of a freshly constructed Industries to Delete.
            repo.Delete<Industries>(industries._id);
            return RedirectToAction("Industries");
        }
        #endregion

        #region Country

        /// <summary>
        /// side menu country
        /// </summary>
        /// <returns></returns>
        public ActionResult Country()
        {
            // Passes GetAll<Country>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");
            var model = repo.GetAll<Country>();
            return View(model);
        }

        /// <summary>
        ///country add page
        /// </summary>
        /// <returns></returns>
        public ActionResult Countryadd()
        {
            // Countries for the dropdown are valued by CountryID and labelled by Title, with
            // 'None' of value 0 first.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");
            Country model = new Country();
            var _CountryList = repo.GetAll<Country>();
            model.CountryList = new SelectList(_CountryList, "CountryID", "Title").ToList();
            model.CountryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);
        }

        /// <summary>
        /// add Country to mongodb backed from the Country add page 
        /// </summary>
        /// <param name="Country"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult Countryadd(Country country)
        {

            // Invalid input returns the bound country to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");

                // Same next-id rule over CountryID: stored ids 4 and 9 give 10, an empty
                // collection gives 1. New countries get isActive true.
                int max_id = 0;
                var CountryList = repo.GetAll<Country>().ToList();

                if (CountryList.Any())
                    max_id = CountryList.Max(x => x.CountryID);

                max_id++;
                country.CountryID = max_id;
                country.isActive = true;

                repo.InsertOrUpdate(country);
                return RedirectToAction("Country");
            }
            return View(country);
        }


        /// <summary>
        /// Edit page of Country
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult CountryEdit(int id)
        {
            // Finds the country by CountryID and attaches a Title dropdown of all countries, the
            // edited one included.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");
            var countryRepos = repo.GetAll<Country>().Where(f => f.CountryID == id).ToList();
            Country country = new Country();
            if (countryRepos.Count > 0)
            {
                country = countryRepos[0];
            }
            var _CountryList = repo.GetAll<Country>();
            country.CountryList = new SelectList(_CountryList, "CountryId", "Title").ToList();
            country.CountryList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(country);
        }

        /// <summary>
        ///     /// <remarks>
        /// /// edit Country to mongodb backed from the Country edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="Country"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult CountryEdit(Country country)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");
            // _id comes from the stored country with the posted CountryID; with no match it is
            // that of a freshly constructed Country.
            var CountryRepos = repo.GetAll<Country>().Where(f => f.CountryID == country.CountryID).ToList();
            Country _Country = new Country();
            if (CountryRepos.Count > 0)
            {
                _Country = CountryRepos[0];
            }
            country._id = _Country._id;
            repo.InsertOrUpdate(country);
            return RedirectToAction("Country");
        }

        /// <summary>
        ///    // <remarks>
        /// deleting Country where user id from the Country edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="Country"></param>
        /// <returns></returns>
        public ActionResult CountryDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Country");
            // Finds the country by CountryID so Delete can be given its Mongo _id; nothing that
            // refers to this country is removed.
            var CountryRepos = repo.GetAll<Country>().Where(f => f.CountryID == id).ToList();
            Country country = new Country();
            if (CountryRepos.Count > 0)
            {
                country = CountryRepos[0];
            }
            repo.Delete<Country>(country._id);
            return RedirectToAction("Country");
        }
        #endregion

        #region State
        public ActionResult State()
        {
            // Passes GetAll<State>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("State");
            var stateRepo = repo.GetAll<State>();
            return View(stateRepo);
        }
        public ActionResult StateAdd()
        {
            // StateList is filled from the Country collection, not from states: each entry is a
            // country labelled by Title, after 'None' of value 0.
            State model = new State();
            RepositoryBaseMongo countryRepo = new RepositoryBaseMongo("Country");
            var _countryList = countryRepo.GetAll<Country>();
            model.StateList = new SelectList(_countryList, "CountryId", "Title").ToList();
            model.StateList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);
        }

        [HttpPost]
        public ActionResult StateAdd(State state)
        {
            // Invalid input returns the bound state to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("State");

                // Same next-id rule over StateId; new states get isActive true.
                int max_id = 0;
                var stateList = repo.GetAll<State>().ToList();

                if (stateList.Any())
                    max_id = stateList.Max(x => x.StateId);

                max_id++;
                state.StateId = max_id;
                state.isActive = true;

                repo.InsertOrUpdate(state);
                return RedirectToAction("State");
            }
            return View(state);
        }
        /// <summary>
        /// Finds the state by StateId and attaches the same country dropdown as the add page.
        /// </summary>
        public ActionResult StateEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("State");
            var stateRepos = repo.GetAll<State>().Where(f => f.StateId == id).ToList();
            State state = new State();
            if (stateRepos.Count > 0)
            {
                state = stateRepos[0];
            }
            RepositoryBaseMongo countryRepo = new RepositoryBaseMongo("Country");
            var _countryList = countryRepo.GetAll<Country>();
            state.StateList = new SelectList(_countryList, "CountryId", "Title").ToList();
            state.StateList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
           
            return View(state);
        }
        [HttpPost]
        public ActionResult StateEdit(State state)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("State");
            // _id comes from the stored state with the posted StateId.
            var stateRepos = repo.GetAll<State>().Where(f => f.StateId == state.StateId).ToList();
            State _state = new State();
            if (stateRepos.Count > 0)
            {
                _state = stateRepos[0];
            }
            state._id = _state._id;
            repo.InsertOrUpdate(state);
            return RedirectToAction("State");
        }

        public ActionResult StateDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("State");
            // Finds the state by StateId so Delete gets its _id; an unknown id sends that of a
            // freshly constructed State.
            var stateRepos = repo.GetAll<State>().Where(f => f.StateId == id).ToList();
            State state = new State();
            if (stateRepos.Count > 0)
            {
                state = stateRepos[0];
            }
            repo.Delete<State>(state._id);
            return RedirectToAction("State");
        }

        #endregion

        #region Occupation
        public ActionResult Occupation()
        {
            // Passes GetAll<Occupation>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");
            var occupationRepo = repo.GetAll<Occupation>();
            return View(occupationRepo);
        }

        public ActionResult OccupationAdd()
        {
             // The dropdown lists existing occupations by OccupationId and Description, after
             // 'None' of value 0.
             RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");
             Occupation model = new Occupation();
             var _occupationList = repo.GetAll<Occupation>();
             model.OccupationList = new SelectList(_occupationList, "OccupationId", "Description").ToList();
             model.OccupationList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
             return View(model);
        }

        [HttpPost]
        public ActionResult OccupationAdd(Occupation occupation)
        {
           
                // There is no ModelState check here, so every post is given an id and saved, with
                // no invalid branch.
                RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");

                int max_id = 0;
                var Occ_List = repo.GetAll<Occupation>().ToList();

                if (Occ_List.Any())
                    max_id = Occ_List.Max(x => x.OccupationId);

                // Example: stored OccupationIds 3 and 4 give the new one 5; the record starts
                // active.
                max_id++;
                occupation.OccupationId = max_id;
                occupation.IsActive = true;

                repo.InsertOrUpdate(occupation);
                return RedirectToAction("Occupation");
        
        }

        /// <summary>
        /// The parameter is named Id here; MVC model binding matches it to an id value without
        /// regard to case. No dropdown is attached for editing.
        /// </summary>
        public ActionResult OccupationEdit(int Id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");
            var OccRepo = repo.GetAll<Occupation>().Where(f => f.OccupationId == Id).ToList();
            Occupation Occ = new Occupation();
            if (OccRepo.Count > 0)
            {
                Occ = OccRepo[0];
            }
            return View(Occ);
        }

        [HttpPost]
        public ActionResult OccupationEdit(Occupation occupation)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");
            // _id comes from the stored occupation with the posted OccupationId.
            var OccRepos = repo.GetAll<Occupation>().Where(f => f.OccupationId == occupation.OccupationId).ToList();
            Occupation Occ = new Occupation();
            if (OccRepos.Count > 0)
            {
                Occ = OccRepos[0];
            }
            occupation._id = Occ._id;
            repo.InsertOrUpdate(occupation);
            return RedirectToAction("Occupation");
        }

        public ActionResult OccupationDelete(int Id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Occupation");
            // Finds the occupation by OccupationId so Delete gets its _id; an unknown id sends
            // that of a freshly constructed Occupation.
            var OccRepos = repo.GetAll<Occupation>().Where(f => f.OccupationId == Id).ToList();
            Occupation Occ = new Occupation();
            if (OccRepos.Count > 0)
            {
                Occ = OccRepos[0];
            }
            repo.Delete<Occupation>(Occ._id);
            return RedirectToAction("Occupation");
        }
        #endregion

        #region EmailTemplate

        public ActionResult EmailTemplate()
        {
            // Passes GetAll<EmailTemplate>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");
            var EmailTemplateRepo = repo.GetAll<EmailTemplate>();
            return View(EmailTemplateRepo);
        }

        public ActionResult EmailTemplateAdd()
        {
            // The dropdown lists existing templates by EmailId and Description, after 'None' of
            // value 0.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");
            EmailTemplate model = new EmailTemplate();
            var _emailTemplateList = repo.GetAll<EmailTemplate>();
            model.EmailTemplateList = new SelectList(_emailTemplateList, "EmailId", "Description").ToList();
            model.EmailTemplateList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);
        }

        [HttpPost]
        public ActionResult EmailTemplateAdd(EmailTemplate Email)
        {
            // No ModelState check: every post gets the next EmailId, stored maximum plus one or 1
            // when empty, and IsActive true.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");

            int max_id = 0;
            var emailTemplateList = repo.GetAll<EmailTemplate>().ToList();

            if (emailTemplateList.Any())
                max_id = emailTemplateList.Max(x => x.EmailId);

            max_id++;
            Email.EmailId = max_id;
            Email.IsActive = true;

            repo.InsertOrUpdate(Email);
            return RedirectToAction("EmailTemplate");

        }

        public ActionResult EmailTemplateEdit(int Id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");
            // Finds the template by EmailId; no dropdown is attached for editing.
            var EmailRepo = repo.GetAll<EmailTemplate>().Where(f => f.EmailId == Id).ToList();
            EmailTemplate Email = new EmailTemplate();
            if (EmailRepo.Count > 0)
            {
                Email = EmailRepo[0];
            }
            return View(Email);
        }


        [HttpPost]
        public ActionResult EmailTemplateEdit(EmailTemplate Email)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");
            // _id comes from the stored template with the posted EmailId.
            var EmailRepos = repo.GetAll<EmailTemplate>().Where(f => f.EmailId == Email.EmailId).ToList();
            EmailTemplate _email = new EmailTemplate();
            if (EmailRepos.Count > 0)
            {
                _email = EmailRepos[0];
            }
            Email._id = _email._id;
            repo.InsertOrUpdate(Email);
            return RedirectToAction("EmailTemplate");
        }

        public ActionResult EmailTemplateDelete(int Id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EmailTemplate");
            // Finds the template by EmailId so Delete gets its _id; an unknown id sends that of a
            // freshly constructed EmailTemplate.
            var EmailRepos = repo.GetAll<EmailTemplate>().Where(f => f.EmailId == Id).ToList();
            EmailTemplate Email = new EmailTemplate();
            if (EmailRepos.Count > 0)
            {
                Email = EmailRepos[0];
            }
            repo.Delete<EmailTemplate>(Email._id);
            return RedirectToAction("EmailTemplate");
        }
        #endregion
        #region Users
        public ActionResult Users()
        {
            // Passes GetAll<Users>() to the view unfiltered; users are only edited and deleted
            // here, never added.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Users");
            var usersRepo = repo.GetAll<Users>();
            return View(usersRepo);
        }
        public ActionResult UserEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Users");
            // Users are matched on UserId; with no match the form gets a freshly constructed
            // Users.
            var users = repo.GetAll<Users>().Where(f => f.UserId == id).ToList() ;
            Users user = new Users();
            if (users.Count > 0)
            {
                user = users[0];
            }
            // Splits the culture-formatted short date on '/', so Month, day and Year line up only
            // when the current culture writes month/day/year with '/'. Example: 7 March 1990 gives
            // '3', '7' and '1990'; another order swaps the parts, and another separator leaves
            // fewer than three.
            var date = user.BirthDay.ToShortDateString().Split('/');
            ViewBag.Month = date[0];
            ViewBag.day = date[1];
            ViewBag.Year = date[2];
            return View(user);
        }

        [HttpPost]
        public ActionResult UserEdit(Users user, string dob_month, string dob_day, string dob_year)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Users");
            // Unlike the other edit actions, the stored user's UserId, not its _id, is copied onto
            // the posted model; with no match it is the UserId of a freshly constructed Users.
            var usersRepo = repo.GetAll<Users>().Where(f => f.UserId == user.UserId).ToList() ;
            Users storedUser = new Users();
            if (usersRepo.Count > 0)
            {
                storedUser = usersRepo[0];
            }
            user.UserId = storedUser.UserId;
            // Rebuilds the date as month/day/year, parses it with Convert.ToDateTime under the
            // current culture, then adds one day. Example: '3', '7', '1990' parse as 7 March 1990
            // under a month-first culture and are stored as 8 March 1990. Parts that form no date
            // make Convert.ToDateTime throw a FormatException.
            var date = dob_month + "/" + dob_day + "/" + dob_year;
            user.BirthDay = Convert.ToDateTime(date).AddDays(1);
            repo.InsertOrUpdate(user);
            return RedirectToAction("Users");
        }
        public ActionResult UserDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Users");
            // Hands the integer id straight to Delete without first looking up the stored
            // document, unlike the other delete actions.
            repo.Delete<Users>(id);
            return RedirectToAction("Users");
        }
        #endregion

        #region Tags

        public ActionResult Tags()
        {
            // Passes GetAll<Tags>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Tags");
            var tagsRepos = repo.GetAll<Tags>();
            return View(tagsRepos);
        }

        public ActionResult AddTags()
        {
            // The tag add form needs only an empty Tags.
            Tags tag = new Tags();
            return View(tag);
        }
        
        [HttpPost]
        public ActionResult AddTags(Tags tag)
        {
            // Invalid input returns the bound tag to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Tags");

                // Same next-id rule over TagId; unlike categories, no active flag is set.
                int max_id = 0;
                var tagsList = repo.GetAll<Tags>().ToList();

                if (tagsList.Any())
                    max_id = tagsList.Max(x => x.TagId);

                max_id++;
                tag.TagId = max_id;

                repo.InsertOrUpdate(tag);
                return RedirectToAction("Tags");
            }
            return View(tag);
        }

        public ActionResult EditTags(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Tags");
            // Finds the tag by TagId; with no match the form gets a freshly constructed Tags.
            var tagRepos = repo.GetAll<Tags>().Where(f => f.TagId == id).ToList();
            Tags tag = new Tags();
            if (tagRepos.Count > 0)
            {
                tag = tagRepos[0];
            }
            return View(tag);
        }
        [HttpPost]
        public ActionResult EditTags(Tags tag)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Tags");
             // _id comes from the stored tag with the posted TagId.
             var tagRepos = repo.GetAll<Tags>().Where(f => f.TagId == tag.TagId).ToList();
            Tags _tag = new Tags();
            if (tagRepos.Count > 0)
            {
                _tag = tagRepos[0];
            }
            tag._id = _tag._id;
            repo.InsertOrUpdate(tag);

            return RedirectToAction("Tags");
        }
        public ActionResult DeleteTags(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Tags");
            // Finds the tag by TagId so Delete gets its _id; an unknown id sends that of a freshly
            // constructed Tags.
            var tagRepos = repo.GetAll<Tags>().Where(f => f.TagId == id).ToList();
            Tags tag = new Tags();
            if (tagRepos.Count > 0)
            {
                tag = tagRepos[0];
            }
            repo.Delete<Tags>(tag._id);
            return RedirectToAction("Tags");
        }
        #endregion

        #region Products Service CategorY

        public ActionResult ProductServiceCategory()
        {
            // Passes GetAll<ProductServiceCategory>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("ProductServiceCategory");
            var categoryRepo = repo.GetAll<ProductServiceCategory>();
            return View(categoryRepo);
        }

        /// <summary>
        /// <remarks>
        /// category add page
        /// </remarks>
        /// </summary>
        /// <returns></returns>
        public ActionResult ProductServiceCategoryAdd()
        {
            // No dropdown is built for product and service categories, so a bare model suffices.
            ProductServiceCategory model = new ProductServiceCategory();
            

            return View(model);
        }

        /// <summary>
        /// adding category to mongodb backed from the category add page 
        /// <remarks></remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProductServiceCategoryAdd(ProductServiceCategory model)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("ProductServiceCategory");

                // Same next-id rule over ProductServiceCategoryId; the new record starts active.
                int max_id = 0;
                var categoryList = repo.GetAll<ProductServiceCategory>().ToList();

                if (categoryList.Any())
                    max_id = categoryList.Max(x => x.ProductServiceCategoryId);

                max_id++;
                model.ProductServiceCategoryId = max_id;
                model.IsActive = true;

                repo.InsertOrUpdate(model);
                return RedirectToAction("ProductServiceCategory");
            }
            return View(model);
        }

        /// <summary>
        /// Edit page of category
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public ActionResult ProductServiceCategoryEdit(int id)
        {
            // Finds the record by ProductServiceCategoryId; no dropdown is attached here either.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("ProductServiceCategory");
            var categoryRepos = repo.GetAll<ProductServiceCategory>().Where(f => f.ProductServiceCategoryId == id).ToList();
            ProductServiceCategory category = new ProductServiceCategory();
            if (categoryRepos.Count > 0)
            {
                category = categoryRepos[0];
            }
            
            return View(category);
        }

        /// <summary>
        ///     /// <remarks>
        /// /// edit category to mongodb backed from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        [HttpPost]
        public ActionResult ProductServiceCategoryEdit(ProductServiceCategory category)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("ProductServiceCategory");
            // _id comes from the stored record with the posted ProductServiceCategoryId.
            var categoryRepos = repo.GetAll<ProductServiceCategory>().Where(f => f.ProductServiceCategoryId == category.ProductServiceCategoryId).ToList();
            ProductServiceCategory _category = new ProductServiceCategory();
            if (categoryRepos.Count > 0)
            {
                _category = categoryRepos[0];
            }
            category._id = _category._id;
            repo.InsertOrUpdate(category);
            return RedirectToAction("ProductServiceCategory");
        }

        /// <summary>
        ///    // <remarks>
        /// deleting category where user id from the category edit page 
        ///  </remarks>
        /// </summary>
        /// <param name="category"></param>
        /// <returns></returns>
        public ActionResult ProductServiceCategoryDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("ProductServiceCategory");
            // Finds the record by its integer id so Delete gets its _id; an unknown id sends that
            // of a freshly constructed ProductServiceCategory.
            var categoryRepos = repo.GetAll<ProductServiceCategory>().Where(f => f.ProductServiceCategoryId == id).ToList();
            ProductServiceCategory category = new ProductServiceCategory();
            if (categoryRepos.Count > 0)
            {
                category = categoryRepos[0];
            }
            repo.Delete<ProductServiceCategory>(category._id);
            return RedirectToAction("ProductServiceCategory");
        }
        #endregion

        #region Ethnicity

        public ActionResult Ethnicity()
        {
            // Passes GetAll<Ethnicity>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Ethnicity");
            var ethnicityRepos = repo.GetAll<Ethnicity>();
            return View(ethnicityRepos);
        }

        public ActionResult EthnicityAdd()
        {
            Ethnicity eth = new Ethnicity();
            return View(eth);
        }
        [HttpPost]
        public ActionResult EthnicityAdd(Ethnicity eth)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Ethnicity");

                // Same next-id rule over EthnicityId: stored 1 and 2 give 3. No active flag is
                // set.
                int max_id = 0;
                var ethnicityList = repo.GetAll<Ethnicity>().ToList();

                if (ethnicityList.Any())
                    max_id = ethnicityList.Max(x => x.EthnicityId);

                max_id++;
                eth.EthnicityId = max_id;

                repo.InsertOrUpdate(eth);
                return RedirectToAction("Ethnicity");
            }
            return View(eth);
        }

        public ActionResult EthnicityEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Ethnicity");
            // Finds the ethnicity by EthnicityId; with no match the form gets a freshly
            // constructed Ethnicity.
            var ethnicityRepos = repo.GetAll<Ethnicity>().Where(f => f.EthnicityId == id).ToList();
            Ethnicity eth = new Ethnicity();
            if (ethnicityRepos.Count > 0)
            {
                eth = ethnicityRepos[0];
            }
            return View(eth);
        }
        [HttpPost]
        public ActionResult EthnicityEdit(Ethnicity eth)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Ethnicity");
            // _id comes from the stored ethnicity with the posted EthnicityId.
            var ethRepos = repo.GetAll<Ethnicity>().Where(f => f.EthnicityId == eth.EthnicityId).ToList();
            Ethnicity _eth = new Ethnicity();
            if (ethRepos.Count > 0)
            {
                _eth = ethRepos[0];
            }
            eth._id = _eth._id;
            repo.InsertOrUpdate(eth);

            return RedirectToAction("Ethnicity");
        }
        public ActionResult EthnicityDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Ethnicity");
            // Finds the ethnicity by EthnicityId so Delete gets its _id; an unknown id sends that
            // of a freshly constructed Ethnicity.
            var ethRepos = repo.GetAll<Ethnicity>().Where(f => f.EthnicityId == id).ToList();
            Ethnicity eth = new Ethnicity();
            if (ethRepos.Count > 0)
            {
                eth = ethRepos[0];
            }
            repo.Delete<Ethnicity>(eth._id);
            return RedirectToAction("Ethnicity");
        }
        #endregion

        #region BodyType

        public ActionResult BodyType()
        {
            // Passes GetAll<BodyType>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("BodyType");
            var bodyRepos = repo.GetAll<BodyType>();
            return View(bodyRepos);
        }

        public ActionResult BodyTypeAdd()
        {
            BodyType body = new BodyType();
            return View(body);
        }
        [HttpPost]
        public ActionResult BodyTypeAdd(BodyType body)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("BodyType");

                // Same next-id rule over BodyTypeId; no active flag is set.
                int max_id = 0;
                var bodyList = repo.GetAll<BodyType>().ToList();

                if (bodyList.Any())
                    max_id = bodyList.Max(x => x.BodyTypeId);

                max_id++;
                body.BodyTypeId = max_id;

                repo.InsertOrUpdate(body);
                return RedirectToAction("BodyType");
            }
            return View(body);
        }

        public ActionResult BodyTypeEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("BodyType");
            // Finds the body type by BodyTypeId; with no match the form gets a freshly constructed
            // BodyType.
            var bodyRepos = repo.GetAll<BodyType>().Where(f => f.BodyTypeId == id).ToList();
            BodyType body = new BodyType();
            if (bodyRepos.Count > 0)
            {
                body = bodyRepos[0];
            }
            return View(body);
        }
        [HttpPost]
        public ActionResult BodyTypeEdit(BodyType body)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("BodyType");
            // _id comes from the stored body type with the posted BodyTypeId.
            var bodyRepos = repo.GetAll<BodyType>().Where(f => f.BodyTypeId == body.BodyTypeId).ToList();
            BodyType _body = new BodyType();
            if (bodyRepos.Count > 0)
            {
                _body = bodyRepos[0];
            }
            body._id = _body._id;
            repo.InsertOrUpdate(body);

            return RedirectToAction("BodyType");
        }
        public ActionResult BodyTypeDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("BodyType");
            // Finds the body type by BodyTypeId so Delete gets its _id; an unknown id sends that
            // of a freshly constructed BodyType.
            var bodyRepos = repo.GetAll<BodyType>().Where(f => f.BodyTypeId == id).ToList();
            BodyType body = new BodyType();
            if (bodyRepos.Count > 0)
            {
                body = bodyRepos[0];
            }
            repo.Delete<BodyType>(body._id);
            return RedirectToAction("BodyType");
        }
        #endregion

        #region EyeColor

        public ActionResult EyeColor()
        {
            // Passes GetAll<EyeColor>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EyeColor");
            var eyeRepos = repo.GetAll<EyeColor>();
            return View(eyeRepos);
        }

        public ActionResult EyeColorAdd()
        {
            EyeColor eye = new EyeColor();
            return View(eye);
        }
        [HttpPost]
        public ActionResult EyeColorAdd(EyeColor eye)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("EyeColor");

                // Same next-id rule over EyeColorId; no active flag is set.
                int max_id = 0;
                var eyeColorRepo = repo.GetAll<EyeColor>().ToList();

                if (eyeColorRepo.Any())
                    max_id = eyeColorRepo.Max(x => x.EyeColorId);

                max_id++;
                eye.EyeColorId = max_id;

                repo.InsertOrUpdate(eye);
                return RedirectToAction("EyeColor");
            }
            return View(eye);
        }

        public ActionResult EyeColorEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EyeColor");
            // Finds the eye colour by EyeColorId; with no match the form gets a freshly
            // constructed EyeColor.
            var eyeRepos = repo.GetAll<EyeColor>().Where(f => f.EyeColorId == id).ToList();
            EyeColor eye = new EyeColor();
            if (eyeRepos.Count > 0)
            {
                eye = eyeRepos[0];
            }
            return View(eye);
        }
        [HttpPost]
        public ActionResult EyeColorEdit(EyeColor eye)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EyeColor");
            // _id comes from the stored eye colour with the posted EyeColorId.
            var eyeRepos = repo.GetAll<EyeColor>().Where(f => f.EyeColorId == eye.EyeColorId).ToList();
            EyeColor _eye = new EyeColor();
            if (eyeRepos.Count > 0)
            {
                _eye = eyeRepos[0];
            }
            eye._id = _eye._id;
            repo.InsertOrUpdate(eye);

            return RedirectToAction("EyeColor");
        }
        public ActionResult EyeColorDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("EyeColor");
            // Finds the eye colour by EyeColorId so Delete gets its _id; an unknown id sends that
            // of a freshly constructed EyeColor.
            var eyeRepos = repo.GetAll<EyeColor>().Where(f => f.EyeColorId == id).ToList();
            EyeColor eye = new EyeColor();
            if (eyeRepos.Count > 0)
            {
                eye = eyeRepos[0];
            }
            repo.Delete<EyeColor>(eye._id);
            return RedirectToAction("EyeColor");
        }
        #endregion

        #region Religion

        public ActionResult Religion()
        {
            // Passes GetAll<Religion>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Religion");
            var religions = repo.GetAll<Religion>();
            return View(religions);
        }

        public ActionResult ReligionAdd()
        {
            Religion religion = new Religion();
            return View(religion);
        }
        [HttpPost]
        public ActionResult ReligionAdd(Religion religion)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Religion");

                // Same next-id rule over ReligionId; no active flag is set.
                int max_id = 0;
                var RelList = repo.GetAll<Religion>().ToList();

                if (RelList.Any())
                    max_id = RelList.Max(x => x.ReligionId);

                max_id++;
                religion.ReligionId = max_id;

                repo.InsertOrUpdate(religion);
                return RedirectToAction("Religion");
            }
            return View(religion);
        }

        public ActionResult ReligionEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Religion");
            // Finds the religion by ReligionId; with no match the form gets a freshly constructed
            // Religion.
            var relRepos = repo.GetAll<Religion>().Where(f => f.ReligionId == id).ToList();
            Religion rel = new Religion();
            if (relRepos.Count > 0)
            {
                rel = relRepos[0];
            }
            return View(rel);
        }
        [HttpPost]
        public ActionResult ReligionEdit(Religion rel)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Religion");
            // _id comes from the stored religion with the posted ReligionId.
            var relRepos = repo.GetAll<Religion>().Where(f => f.ReligionId == rel.ReligionId).ToList();
            Religion _rel = new Religion();
            if (relRepos.Count > 0)
            {
                _rel = relRepos[0];
            }
            rel._id = _rel._id;
            repo.InsertOrUpdate(rel);
            return RedirectToAction("Religion");
        }
        public ActionResult ReligionDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Religion");
            // Finds the religion by ReligionId so Delete gets its _id; an unknown id sends that of
            // a freshly constructed Religion.
            var relRepos = repo.GetAll<Religion>().Where(f => f.ReligionId == id).ToList();
            Religion rel = new Religion();
            if (relRepos.Count > 0)
            {
                rel = relRepos[0];
            }
            repo.Delete<Religion>(rel._id);
            return RedirectToAction("Religion");
        }
        #endregion

        #region Smokinghabits

        public ActionResult SmokingHabits()
        {
            // Passes GetAll<SmokingHabits>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SmokingHabits");
            var SmokinghabitsRepos = repo.GetAll<SmokingHabits>();
            return View(SmokinghabitsRepos);
        }
        public ActionResult SmokingHabitsAdd()
        {
            // The add form needs only an empty SmokingHabits; its save is handled by the POST
            // overload named SmokingHabits, not SmokingHabitsAdd.
            SmokingHabits smk = new SmokingHabits();
            
            return View(smk);

        }

        /// <summary>
        /// This POST shares its name with the list action, so the add form has to post to
        /// SmokingHabits for a new habit to be saved; [HttpPost] keeps it apart from the
        /// parameterless GET.
        /// </summary>
        [HttpPost]
        public ActionResult SmokingHabits(SmokingHabits smk)
        {
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("SmokingHabits");

                int max_id = 0;
                var SmokingHabitsList = repo.GetAll<SmokingHabits>().ToList();

                // Same next-id rule over SmokingHabitsId; no active flag is set.
                if (SmokingHabitsList.Any())
                    max_id = SmokingHabitsList.Max(x => x.SmokingHabitsId);

                max_id++;
                smk.SmokingHabitsId = max_id;

                repo.InsertOrUpdate(smk);
                return RedirectToAction("SmokingHabits");
            }
            // The view is named explicitly because the default for this action would be the list
            // view, not the add form.
            return View("SmokingHabitsAdd", smk);
        }

        public ActionResult SmokingHabitsEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SmokingHabits");
            // Finds the habit by SmokingHabitsId; with no match the form gets a freshly
            // constructed SmokingHabits.
            var smkRepos = repo.GetAll<SmokingHabits>().Where(f => f.SmokingHabitsId== id).ToList();
            SmokingHabits smk = new SmokingHabits();
            if (smkRepos.Count > 0)
            {
                smk = smkRepos[0];
            }
            return View(smk);
        }
        [HttpPost]
        public ActionResult SmokingHabitsEdit(SmokingHabits smk)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SmokingHabits");
            // _id comes from the stored habit with the posted SmokingHabitsId.
            var smkRepos = repo.GetAll<SmokingHabits>().Where(f => f.SmokingHabitsId == smk.SmokingHabitsId).ToList();
            SmokingHabits _smk = new SmokingHabits();
            if (smkRepos.Count > 0)
            {
                _smk = smkRepos[0];
            }
            smk._id = _smk._id;
            repo.InsertOrUpdate(smk);

            return RedirectToAction("SmokingHabits");
        }

        public ActionResult SmokingHabitsDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("SmokingHabits");
            // Finds the habit by SmokingHabitsId so Delete gets its _id; an unknown id sends that
            // of a freshly constructed SmokingHabits.
            var smkRepos = repo.GetAll<SmokingHabits>().Where(f => f.SmokingHabitsId == id).ToList();
            SmokingHabits smk = new SmokingHabits();
            if (smkRepos.Count > 0)
            {
                smk = smkRepos[0];
            }
            repo.Delete<SmokingHabits>(smk._id);
            return RedirectToAction("SmokingHabits");
        }
        #endregion

        #region CurrentlyLivingWith
        public ActionResult CurrentlyLivingWith()
        {
            // Passes GetAll<CurrentlyLivingWith>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("CurrentlyLivingWith");
            var ClwRepos = repo.GetAll<CurrentlyLivingWith>();
            return View(ClwRepos);
        }
        public ActionResult CurrentlyLivingWithAdd()
        {
            CurrentlyLivingWith clw = new CurrentlyLivingWith();
            return View(clw);
        }
        [HttpPost]
        public ActionResult CurrentlyLivingWithAdd(CurrentlyLivingWith clw)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("CurrentlyLivingWith");

                // Same next-id rule over CurrentlyLivingWithId; no active flag is set.
                int max_id = 0;
                var ClwList = repo.GetAll<CurrentlyLivingWith>().ToList();

                if (ClwList.Any())
                    max_id = ClwList.Max(x => x.CurrentlyLivingWithId);

                max_id++;
                clw.CurrentlyLivingWithId = max_id;

                repo.InsertOrUpdate(clw);
                return RedirectToAction("CurrentlyLivingWith");
            }
            return View(clw);
        }
        public ActionResult CurrentlyLivingWithEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("CurrentlyLivingWith");
            // Finds the record by CurrentlyLivingWithId; with no match the form gets a freshly
            // constructed CurrentlyLivingWith.
            var ClwRepos = repo.GetAll<CurrentlyLivingWith>().Where(f => f.CurrentlyLivingWithId == id).ToList();
            CurrentlyLivingWith clw = new CurrentlyLivingWith();
            if (ClwRepos.Count > 0)
            {
                clw = ClwRepos[0];
            }
            return View(clw);
        }
        [HttpPost]
        public ActionResult CurrentlyLivingWithEdit(CurrentlyLivingWith clw)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("CurrentlyLivingWith");
            // _id comes from the stored record with the posted CurrentlyLivingWithId.
            var ClwRepos = repo.GetAll<CurrentlyLivingWith>().Where(f => f.CurrentlyLivingWithId == clw.CurrentlyLivingWithId).ToList();
            CurrentlyLivingWith _clw = new CurrentlyLivingWith();
            if (ClwRepos.Count > 0)
            {
                _clw = ClwRepos[0];
            }
            clw._id = _clw._id;
            repo.InsertOrUpdate(clw);

            return RedirectToAction("CurrentlyLivingWith");
        }

        public ActionResult CurrentlyLivingWithDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("CurrentlyLivingWith");
            // Finds the record by CurrentlyLivingWithId so Delete gets its _id; an unknown id
            // sends that of a freshly constructed CurrentlyLivingWith.
            var ClwRepos = repo.GetAll<CurrentlyLivingWith>().Where(f => f.CurrentlyLivingWithId == id).ToList();
            CurrentlyLivingWith clw = new CurrentlyLivingWith();
            if (ClwRepos.Count > 0)
            {
                clw = ClwRepos[0];
            }
            repo.Delete<CurrentlyLivingWith>(clw._id);
            return RedirectToAction("CurrentlyLivingWith");
        }
        #endregion

        #region DrinkingHabits
        public ActionResult DrinkingHabits()
        {
            // Passes GetAll<DrinkingHabits>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("DrinkingHabits");
            var DrnkRepos = repo.GetAll<DrinkingHabits>();
            return View(DrnkRepos);
        }
        public ActionResult DrinkingHabitsAdd()
        {
            DrinkingHabits drnk = new DrinkingHabits();
            return View(drnk);
        }
        [HttpPost]
        public ActionResult DrinkingHabitsAdd(DrinkingHabits drnk)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("DrinkingHabits");

                // Same next-id rule over DrinkingHabitsId; no active flag is set.
                int max_id = 0;
                var DrnkList = repo.GetAll<DrinkingHabits>().ToList();

                if (DrnkList.Any())
                    max_id = DrnkList.Max(x => x.DrinkingHabitsId);

                max_id++;
                drnk.DrinkingHabitsId = max_id;

                repo.InsertOrUpdate(drnk);
                return RedirectToAction("DrinkingHabits");
            }
            return View(drnk);
        }
        public ActionResult DrinkingHabitsEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("DrinkingHabits");
            // Finds the habit by DrinkingHabitsId; with no match the form gets a freshly
            // constructed DrinkingHabits.
            var DrnkRepos = repo.GetAll<DrinkingHabits>().Where(f => f.DrinkingHabitsId == id).ToList();
            DrinkingHabits drnk = new DrinkingHabits();
            if (DrnkRepos.Count > 0)
            {
                drnk = DrnkRepos[0];
            }
            return View(drnk);
        }
        [HttpPost]
        public ActionResult DrinkingHabitsEdit(DrinkingHabits drnk)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("DrinkingHabits");
            // _id comes from the stored habit with the posted DrinkingHabitsId.
            var DrnkRepos = repo.GetAll<DrinkingHabits>().Where(f => f.DrinkingHabitsId == drnk.DrinkingHabitsId).ToList();
            DrinkingHabits _drnk = new DrinkingHabits();
            if (DrnkRepos.Count > 0)
            {
                _drnk = DrnkRepos[0];
            }
            drnk._id = _drnk._id;
            repo.InsertOrUpdate(drnk);

            return RedirectToAction("DrinkingHabits");
        }

        public ActionResult DrinkingHabitsDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("DrinkingHabits");
            // Finds the habit by DrinkingHabitsId so Delete gets its _id; an unknown id sends that
            // of a freshly constructed DrinkingHabits.
            var DrnkRepos = repo.GetAll<DrinkingHabits>().Where(f => f.DrinkingHabitsId == id).ToList();
            DrinkingHabits drnk = new DrinkingHabits();
            if (DrnkRepos.Count > 0)
            {
                drnk = DrnkRepos[0];
            }
            repo.Delete<DrinkingHabits>(drnk._id);
            return RedirectToAction("DrinkingHabits");
        }
        #endregion

        #region JobCategory

        public ActionResult JobCategory()
        {
            // Passes GetAll<JobCategory>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobCategory");
            var jobCategoryRepo = repo.GetAll<JobCategory>();
            return View(jobCategoryRepo);
        }
        public ActionResult JobCategoryAdd()
        {
            
            // No dropdown is built for job categories, so a bare model suffices.
            JobCategory model = new JobCategory();
            

            return View(model);
        }

        [HttpPost]
        public ActionResult JobCategoryAdd(JobCategory model)
        {
            // No ModelState check: every post gets the next JobCategoryId and isActive true.
            // Example: stored ids 1 to 6 give 7.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobCategory");

            int max_id = 0;
            var jobcategoryList = repo.GetAll<JobCategory>().ToList();

            if (jobcategoryList.Any())
                max_id = jobcategoryList.Max(x => x.JobCategoryId);

            max_id++;
            model.JobCategoryId = max_id;
            model.isActive = true;

            repo.InsertOrUpdate(model);
            return RedirectToAction("JobCategory");
        }
        public ActionResult JobCategoryEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobCategory");
            // Finds the job category by JobCategoryId; with no match the form gets a freshly
            // constructed JobCategory.
            var modelRepos = repo.GetAll<JobCategory>().Where(f => f.JobCategoryId == id).ToList();
            JobCategory model = new JobCategory();
            if (modelRepos.Count > 0)
            {
                model = modelRepos[0];
            }

            return View(model);
        }
        [HttpPost]
        public ActionResult JobCategoryEdit(JobCategory model)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobCategory");
            // _id comes from the stored job category with the posted JobCategoryId.
            var modelRepos = repo.GetAll<JobCategory>().Where(f => f.JobCategoryId == model.JobCategoryId).ToList();
            JobCategory _model = new JobCategory();
            if (modelRepos.Count > 0)
            {
                _model = modelRepos[0];
            }
            model._id = _model._id;
            repo.InsertOrUpdate(model);
            return RedirectToAction("JobCategory");
        }
        public ActionResult JobCategoryDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobCategory");
            // Finds the job category by JobCategoryId so Delete gets its _id; an unknown id sends
            // that of a freshly constructed JobCategory.
            var modelRepos = repo.GetAll<JobCategory>().Where(f => f.JobCategoryId == id).ToList();
            JobCategory model = new JobCategory();
            if (modelRepos.Count > 0)
            {
                model = modelRepos[0];
            }
            repo.Delete<JobCategory>(model._id);
            return RedirectToAction("JobCategory");
        }

       
        #endregion

        #region JobFunction

        public ActionResult JobFunction()
        {
            // Passes GetAll<JobFunction>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobFunction");
            var jobfunctionrepo = repo.GetAll<JobFunction>();
            return View(jobfunctionrepo);
        }
        public ActionResult JobFunctionAdd()
        {
            JobFunction model = new JobFunction();
            // JobFunctionList is filled from the Category collection, not from job functions: each
            // entry is a category by CategoryId and ShortDescription, after 'None' of value 0.
            RepositoryBaseMongo categoryRepo = new RepositoryBaseMongo("Category");
            var _categoryList = categoryRepo.GetAll<Category>();
            model.JobFunctionList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            model.JobFunctionList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);
        }

        [HttpPost]
        public ActionResult JobFunctionAdd(JobFunction model)
        {
            // No ModelState check: every post gets the next JobFunctionId and isActive true.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobFunction");

            int max_id = 0;
            var JobFunctionList = repo.GetAll<JobFunction>().ToList();

            if (JobFunctionList.Any())
                max_id = JobFunctionList.Max(x => x.JobFunctionId);

            max_id++;
            model.JobFunctionId = max_id;
            model.isActive = true;

            repo.InsertOrUpdate(model);
            return RedirectToAction("JobFunction");
        }
        public ActionResult JobFunctionEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobFunction");
            // Finds the job function by JobFunctionId, then attaches the same category dropdown as
            // the add page.
            var modelRepos = repo.GetAll<JobFunction>().Where(f => f.JobFunctionId == id).ToList();
            JobFunction model = new JobFunction();
            if (modelRepos.Count > 0)
            {
                model = modelRepos[0];
            }
            RepositoryBaseMongo categoryRepo = new RepositoryBaseMongo("Category");
            var _categoryList = categoryRepo.GetAll<Category>();
            model.JobFunctionList = new SelectList(_categoryList, "CategoryId", "ShortDescription").ToList();
            model.JobFunctionList.Insert(0, (new SelectListItem { Text = "None", Value = "0" }));
            return View(model);
        }
        [HttpPost]
        public ActionResult JobFunctionEdit(JobFunction model)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobFunction");
            // _id comes from the stored job function with the posted JobFunctionId.
            var modelRepos = repo.GetAll<JobFunction>().Where(f => f.JobFunctionId == model.JobFunctionId).ToList();
            JobFunction _model = new JobFunction();
            if (modelRepos.Count > 0)
            {
                _model = modelRepos[0];
            }
            model._id = _model._id;
            repo.InsertOrUpdate(model);
            return RedirectToAction("JobFunction");
        }
        public ActionResult JobFunctionDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("JobFunction");
            // Finds the job function by JobFunctionId so Delete gets its _id; an unknown id sends
            // that of a freshly constructed JobFunction.
            var modelRepos = repo.GetAll<JobFunction>().Where(f => f.JobFunctionId == id).ToList();
            JobFunction model = new JobFunction();
            if (modelRepos.Count > 0)
            {
                model = modelRepos[0];
            }
            repo.Delete<JobFunction>(model._id);
            return RedirectToAction("JobFunction");
        }

        #endregion


        #region Personality

        public ActionResult Personality()
        {
            // Passes GetAll<Personality>() to the view unfiltered.
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Personality");
            var personalities = repo.GetAll<Personality>();
            return View(personalities);
        }

        public ActionResult PersonalityAdd()
        {
            Personality personality = new Personality();
            return View(personality);
        }
        [HttpPost]
        public ActionResult PersonalityAdd(Personality per)
        {
            // Invalid input returns the bound model to the view without saving.
            if (ModelState.IsValid)
            {

                RepositoryBaseMongo repo = new RepositoryBaseMongo("Personality");

                // Same next-id rule over PersonalityId; no active flag is set.
                int max_id = 0;
                var PersList = repo.GetAll<Personality>().ToList();

                if (PersList.Any())
                    max_id = PersList.Max(x => x.PersonalityId);

                max_id++;
                per.PersonalityId = max_id;

                repo.InsertOrUpdate(per);
                return RedirectToAction("Personality");
            }
            return View(per);
        }

        public ActionResult PersonalityEdit(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Personality");
            // Finds the personality by PersonalityId; with no match the form gets a freshly
            // constructed Personality.
            var personalityRepos = repo.GetAll<Personality>().Where(f => f.PersonalityId == id).ToList();
            Personality personality = new Personality();
            if (personalityRepos.Count > 0)
            {
                personality = personalityRepos[0];
            }
            return View(personality);
        }
        [HttpPost]
        public ActionResult PersonalityEdit(Personality personality)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Personality");
            // _id comes from the stored personality with the posted PersonalityId.
            var personalityRepos = repo.GetAll<Personality>().Where(f => f.PersonalityId == personality.PersonalityId).ToList();
            Personality _personality = new Personality();
            if (personalityRepos.Count > 0)
            {
                _personality = personalityRepos[0];
            }
            personality._id = _personality._id;
            repo.InsertOrUpdate(personality);
            return RedirectToAction("Personality");
        }
        public ActionResult PersonalityDelete(int id)
        {
            RepositoryBaseMongo repo = new RepositoryBaseMongo("Personality");
            // Finds the personality by PersonalityId so Delete gets its _id; an unknown id sends
            // that of a freshly constructed Personality.
            var personalityRepos = repo.GetAll<Personality>().Where(f => f.PersonalityId == id).ToList();
            Personality personality = new Personality();
            if (personalityRepos.Count > 0)
            {
                personality = personalityRepos[0];
            }
            repo.Delete<Personality>(personality._id);
            return RedirectToAction("Personality");
        }
        #endregion
    }

}
