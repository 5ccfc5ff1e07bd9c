/*
 * Drives the SuperAdminController and PersonalDetailsController actions directly, with the
 * database served by Site, and checks what they store. Each test first empties the collections it
 * touches, so the ids the actions hand out can be predicted, and reads results back through the
 * view models, RepositoryBaseMongo or UtilityService. Controllers that save uploads are built by
 * Site.Controller<T> with FakeFile uploads, which FakeServer writes under the output folder.
 * CheckLookup runs one add, edit and delete cycle by reflection for each of the 22 lookup lists
 * named in EveryLookupListAddsEditsAndDeletes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;
using BreakingHubAdmin.Controllers;
using DataMongo;
using DataMongo.Entities;
using Xunit;

namespace BreakingHubAdmin.Tests
{
    public class SuperAdminTests
    {
        private static List<T> List<T>(ActionResult result)
        {
            // The cast throws if the action returned a redirect or a model that is not a sequence
            // of T.
            return ((IEnumerable<T>)((ViewResultBase)result).Model).ToList();
        }

        [Fact]
        public void CategoryIsAddedEditedAndDeletedWithItsFeedCount()
        {
            Site.Clear("Category", "FeedPost");
            var admin = new SuperAdminController();
            // Seeding id 4 directly lets the next assertion show that CategoryAdd gives the new
            // category 5, one past the highest id present.
            new RepositoryBaseMongo("Category").InsertOrUpdate(new Category { CategoryId = 4, ShortDescription = "Sport" });

            Assert.Equal("Category", ((RedirectToRouteResult)admin.CategoryAdd(new Category { ShortDescription = "World", Tag = "world" })).RouteValues["action"]);
            var added = List<Category>(admin.Category()).Single(c => c.ShortDescription == "World");
            Assert.Equal(5, added.CategoryId);
            Assert.True(added.IsActive);
            // A post under category 5 makes the feed count for that category 1.
            new RepositoryBaseMongo("FeedPost").InsertOrUpdate(new FeedPost { FeedPostId = 1, CategoryId = 5, Title = "One" });
            Assert.Equal(1, UtilityService.GetCategoryFeedCount(5));
            Assert.Equal("world", UtilityService.GetTagbyCategory(5));

            var edited = (Category)((ViewResult)admin.CategoryEdit(5)).Model;
            // The edit form's category list starts with "None", followed by every category's
            // description.
            Assert.Equal(new[] { "None", "Sport", "World" }, edited.CategoryList.Select(i => i.Text));
            admin.CategoryEdit(new Category { CategoryId = 5, ShortDescription = "World news", Tag = "world", IsActive = true });
            // The list order isn't asserted, so the descriptions are sorted before comparing.
            Assert.Equal(new[] { "Sport", "World news" }, List<Category>(admin.Category()).Select(c => c.ShortDescription).OrderBy(s => s));

            admin.CategoryDelete(5);
            // Deleting 5 leaves only the seeded "Sport".
            Assert.Equal("Sport", List<Category>(admin.Category()).Single().ShortDescription);
        }

        [Fact]
        public void SourceAndItsFeedUrlsAreAddedEditedAndDeleted()
        {
            Site.Clear("Source", "SourceDetail", "Category", "FeedPost");
            var admin = new SuperAdminController();
            new RepositoryBaseMongo("Category").InsertOrUpdate(new Category { CategoryId = 1, ShortDescription = "World" });
            admin.SourceAdd(new Source { ShortDescription = "Wire" });
            // "Daily" is the source that must remain once "Wire" is deleted at the end.
            admin.SourceAdd(new Source { ShortDescription = "Daily" });
            var wire = List<Source>(admin.Source()).Single(s => s.ShortDescription == "Wire");
            admin.SourceEdit(new Source { SourceId = wire.SourceId, ShortDescription = "Wire service", IsActive = true });
            Assert.Equal("Wire service", UtilityService.GetSourceNameById(wire.SourceId));

            var form = (SourceDetail)((ViewResult)admin.SourceDetailAdd(wire.SourceId)).Model;
            // The add form for a given source offers only that one source.
            Assert.Equal("Wire service", form.SourceList.Single().Text);
            Assert.Equal(new[] { "None", "World" }, form.CategoryList.Select(i => i.Text));
            var back = (RedirectToRouteResult)admin.SourceDetailAdd(new SourceDetail { SourceId = wire.SourceId, CategoryId = 1, FeedURL = "http://127.0.0.1/a.xml" });
            // The redirect carries "sourceid" so the browser returns to the feed list of the same
            // source.
            Assert.Equal(wire.SourceId, back.RouteValues["sourceid"]);
            // A feed URL saved under a different source id must not show up in Wire's list, which
            // the Single call below checks.
            admin.SourceDetailAdd(new SourceDetail { SourceId = wire.SourceId + 1, FeedURL = "http://127.0.0.1/other.xml" });

            var detail = List<SourceDetail>(admin.SourceDetail(wire.SourceId)).Single();
            Assert.Equal("http://127.0.0.1/a.xml", detail.FeedURL);
            admin.SourceDetailEdit(new SourceDetail { SourceDetailId = detail.SourceDetailId, SourceId = wire.SourceId, CategoryId = 1, FeedURL = "http://127.0.0.1/b.xml" });
            Assert.Equal("http://127.0.0.1/b.xml", List<SourceDetail>(admin.SourceDetail(wire.SourceId)).Single().FeedURL);
            back = (RedirectToRouteResult)admin.SourceDetailDelete(detail.SourceDetailId);
            Assert.Equal(wire.SourceId, back.RouteValues["sourceid"]);
            Assert.Empty(List<SourceDetail>(admin.SourceDetail(wire.SourceId)));

            admin.SourceDelete(wire.SourceId);
            Assert.Equal("Daily", List<Source>(admin.Source()).Single().ShortDescription);
        }

        [Fact]
        public void FeedPostIsAddedWithImagesEditedToggledAndDeleted()
        {
            Site.Clear("FeedPost", "Source", "Category");
            new RepositoryBaseMongo("Source").InsertOrUpdate(new Source { SourceId = 2, ShortDescription = "Wire" });
            // The first file is a real image and the second an empty slot, with neither a name nor
            // content; the second controller instead uploads a file with an .aspx name.
            var admin = Site.Controller<SuperAdminController>(new FakeFile("front.jpg", "front"), new FakeFile("", ""));
            var script = Site.Controller<SuperAdminController>(new FakeFile("front.jpg", "front"), new FakeFile("shell.aspx", "<%= 6 * 7 %>"));
            Assert.Equal(400, ((HttpStatusCodeResult)script.FeedPostAdd(new FeedPost { Title = "Script" })).StatusCode);
            // Besides the 400 result, nothing named shell.aspx may be written into the image
            // folder, and the next line checks that no post was saved.
            Assert.False(File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "FeedPost", "shell.aspx")));
            Assert.Empty(List<FeedPost>(admin.FeedPost()));

            Assert.Equal(new[] { "None", "Wire" }, ((FeedPost)((ViewResult)admin.FeedPostAdd()).Model).SourceList.Select(i => i.Text));
            // With the second upload empty, only ImageURL1 is filled, as the assertions below
            // show.
            admin.FeedPostAdd(new FeedPost { Title = "It's here", SourceId = 2, PublishDate = "Mon, 14 Dec 2026" });
            var post = List<FeedPost>(admin.FeedPost()).Single();
            // Id 1 because this is the first post saved after the collection was cleared.
            Assert.Equal(1, post.FeedPostId);
            Assert.Equal("front.jpg", post.ImageURL1);
            Assert.Null(post.ImageURL2);
            // FakeServer maps the image folder under the output folder, so the saved upload can be
            // read back from there.
            Assert.Equal("front", File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Images", "FeedPost", "front.jpg")));
            Assert.Equal("javascript:popup_share('http://www.facebook.com/sharer.php?u=http%3A%2F%2F127.0.0.1%3A8080%2FFeed%2F1%2FIt%2560s%2520here&t=Share',800,320)", UtilityService.GetFacebookShareLink(1));
            Assert.Equal("javascript:popup_share('http://twitter.com/home?status=http%3A%2F%2F127.0.0.1%3A8080%2FFeed%2F1%2FIt%2560s%2520here',800,320)", UtilityService.GetTwitterShareLink(1));

            post.Title = "Now here";
            admin.FeedPostEdit(post);
            Assert.Equal("Now here", List<FeedPost>(admin.FeedPost()).Single().Title);

            // UpdateUpcoming flips the flag and returns the post list, so two calls go from true
            // back to false.
            Assert.True(List<FeedPost>(admin.UpdateUpcoming(1)).Single().IsUpcoming);
            Assert.False(List<FeedPost>(admin.UpdateUpcoming(1)).Single().IsUpcoming);

            admin.FeedPostDelete(1);
            Assert.Empty(List<FeedPost>(admin.FeedPost()));
        }

        [Fact]
        public void UserBirthdayIsEditedAndUserDeletedByUserId()
        {
            Site.Clear("Users");
            // An en-US culture keeps the month, day and year shown on the form in a fixed form,
            // such as "3", "15" and "1990".
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            var repo = new RepositoryBaseMongo("Users");
            repo.InsertOrUpdate(new Users { UserId = 7, BirthDay = new DateTime(1990, 3, 15) });
            repo.InsertOrUpdate(new Users { UserId = 8, BirthDay = new DateTime(1985, 1, 2) });
            var admin = new SuperAdminController();

            var form = (ViewResult)admin.UserEdit(7);
            Assert.Equal(new[] { "3", "15", "1990" }, new[] { (string)form.ViewBag.Month, (string)form.ViewBag.day, (string)form.ViewBag.Year });
            // The birthday parts are passed as strings in the order month, day, year.
            admin.UserEdit(new Users { UserId = 7 }, "4", "20", "1991");
            // UserEdit stores the day after the one typed in.
            Assert.Equal(new DateTime(1991, 4, 21), List<Users>(admin.Users()).Single(u => u.UserId == 7).BirthDay.Date);

            admin.UserDelete(7);
            // The delete goes by UserId, so only user 8 remains.
            Assert.Equal(8, List<Users>(admin.Users()).Single().UserId);
        }

        [Fact]
        public void EveryLookupListAddsEditsAndDeletes()
        {
            // No collection is cleared here; CheckLookup clears each list before using it.
            var admin = new SuperAdminController();
            var details = new PersonalDetailsController();
            Assert.IsType<ViewResult>(details.PersonalDetail());
            CheckLookup(admin, "Industries", "IndustriesAdd", "IndustriesEdit", "IndustriesDelete");
            CheckLookup(admin, "Country", "Countryadd", "CountryEdit", "CountryDelete");
            CheckLookup(admin, "State", "StateAdd", "StateEdit", "StateDelete");
            CheckLookup(admin, "Occupation", "OccupationAdd", "OccupationEdit", "OccupationDelete");
            CheckLookup(admin, "EmailTemplate", "EmailTemplateAdd", "EmailTemplateEdit", "EmailTemplateDelete");
            CheckLookup(admin, "Tags", "AddTags", "EditTags", "DeleteTags");
            CheckLookup(admin, "ProductServiceCategory", "ProductServiceCategoryAdd", "ProductServiceCategoryEdit", "ProductServiceCategoryDelete");
            CheckLookup(admin, "Ethnicity", "EthnicityAdd", "EthnicityEdit", "EthnicityDelete");
            CheckLookup(admin, "BodyType", "BodyTypeAdd", "BodyTypeEdit", "BodyTypeDelete");
            CheckLookup(admin, "EyeColor", "EyeColorAdd", "EyeColorEdit", "EyeColorDelete");
            CheckLookup(admin, "Religion", "ReligionAdd", "ReligionEdit", "ReligionDelete");
            // Here the add action has the same name as the list action; call tells them apart by
            // parameter count, none for the list and one for the add.
            CheckLookup(admin, "SmokingHabits", "SmokingHabits", "SmokingHabitsEdit", "SmokingHabitsDelete");
            CheckLookup(admin, "CurrentlyLivingWith", "CurrentlyLivingWithAdd", "CurrentlyLivingWithEdit", "CurrentlyLivingWithDelete");
            CheckLookup(admin, "DrinkingHabits", "DrinkingHabitsAdd", "DrinkingHabitsEdit", "DrinkingHabitsDelete");
            CheckLookup(admin, "JobCategory", "JobCategoryAdd", "JobCategoryEdit", "JobCategoryDelete");
            CheckLookup(admin, "JobFunction", "JobFunctionAdd", "JobFunctionEdit", "JobFunctionDelete");
            CheckLookup(admin, "Personality", "PersonalityAdd", "PersonalityEdit", "PersonalityDelete");
            CheckLookup(details, "SexualOrientation", "AddSO", "EditSO", "DeleteSO");
            CheckLookup(details, "TVHabit", "AddTVHabit", "EditTVHabit", "DeleteTVHabit");
            CheckLookup(details, "LivingStatus", "AddLivingStatus", "EditLivingStatus", "DeleteLivingStatus");
            CheckLookup(details, "SocialSetting", "AddSocialSetting", "EditSocialSetting", "DeleteSocialSetting");
            CheckLookup(details, "Language", "AddLanguage", "EditLanguage", "DeleteLanguage");
        }

        /// <summary>
        /// Adds two items through the add form's POST, edits the text of the second through the
        /// edit page and its POST, deletes it, and checks the list action after each step.
        /// </summary>
        private static void CheckLookup(Controller controller, string list, string add, string edit, string delete)
        {
            Site.Clear(list);
            // The list name must match an entity class name in Category's assembly, under
            // DataMongo.Entities.
            var type = typeof(Category).Assembly.GetType("DataMongo.Entities." + list);
            // The key is the one property carrying [HiddenInput]; Single throws if there is none
            // or more than one.
            var key = type.GetProperties().Single(p => p.GetCustomAttribute<HiddenInputAttribute>() != null);
            // The text is the first string property that GetProperties returns.
            var text = type.GetProperties().First(p => p.PropertyType == typeof(string));
            // Finds the one public method with the given name whose parameter count matches and,
            // for a single argument, whose parameter type equals the argument's runtime type; a
            // boxed 2 matches an int parameter. A null argument calls the parameterless overload,
            // and Single throws on no match or on several.
            Func<string, object, object> call = (name, argument) => controller.GetType().GetMethods()
                .Single(m => m.Name == name && m.GetParameters().Length == (argument == null ? 0 : 1) && (argument == null || m.GetParameters()[0].ParameterType == argument.GetType()))
                .Invoke(controller, argument == null ? new object[0] : new[] { argument });
            // Calls the list action and projects each item's text, keeping the order the action
            // returns.
            Func<List<string>> texts = () => ((IEnumerable)((ViewResult)call(list, null)).Model).Cast<object>().Select(i => (string)text.GetValue(i)).ToList();

            // A form that fails validation comes back with what was typed in, and nothing is saved;
            // these four adds save without looking at validation.
            if (!new[] { "OccupationAdd", "EmailTemplateAdd", "JobCategoryAdd", "JobFunctionAdd" }.Contains(add))
            {
                // A fresh, empty item with a model error on its text field; the add must return a
                // view of that same instance. ModelState is cleared afterwards so the adds below
                // pass validation.
                var refused = Activator.CreateInstance(type);
                controller.ModelState.AddModelError(text.Name, "The value is not valid.");
                Assert.Same(refused, ((ViewResult)call(add, refused)).Model);
                controller.ModelState.Clear();
            }

            foreach (var value in new[] { "first", "second" })
            {
                var item = Activator.CreateInstance(type);
                text.SetValue(item, value);
                Assert.Equal(list, ((RedirectToRouteResult)call(add, item)).RouteValues["action"]);
            }
            Assert.Equal(new[] { "first", "second" }, texts());

            // Key 2 is the second item added, since the collection was cleared and the adds ran in
            // order.
            var edited = ((ViewResult)call(edit, 2)).Model;
            Assert.Equal("second", text.GetValue(edited));
            text.SetValue(edited, "changed");
            // Posts the loaded item back with its changed text.
            call(edit, edited);
            Assert.Equal(new[] { "first", "changed" }, texts());

            call(delete, 2);
            Assert.Equal(new[] { "first" }, texts());
            // After deleting key 2, the remaining item must carry key 1.
            Assert.Equal(1, key.GetValue(((IEnumerable)((ViewResult)call(list, null)).Model).Cast<object>().Single()));
        }
    }
}
