/*
 * An admin controller for signed-in users that maintains five lookup lists: sexual orientations,
 * TV habits, living statuses, social settings and languages. Each list is stored in its own Mongo
 * collection, named after the entity. Every list follows one cycle. An index action loads all
 * documents. Add pairs a blank GET form with a POST that assigns the next integer key and sets
 * IsActive. Edit finds a record by its integer key, and on POST copies the stored _id onto the
 * posted object before saving. Delete finds the record by its integer key and removes it by _id.
 * Each action builds a fresh repository, so no state is shared between requests.
 */
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DataMongo.Entities;
using DataMongo;



namespace BreakingHubAdmin.Controllers
{
    /// <summary>
    /// Applies to every action in the class, so anonymous requests never reach any of them.
    /// </summary>
    [Authorize]
    public class PersonalDetailsController : Controller
    {
        //
        // GET: /PersonalDetails/
        public ActionResult PersonalDetail()
        {

            // Renders the default view with no model.
            return View();
        }

        public ActionResult SexualOrientation()
        {
            // The collection name passed here must match the one used by the Add, Edit and Delete
            // actions for this entity, or they would read and write different collections.
            var rp = new RepositoryBaseMongo("SexualOrientation");
            var sexualOrientations = rp.GetAll<SexualOrientation>();
            return View(sexualOrientations);

        }

        public ActionResult AddSO()
        {
            // A blank entity lets the form bind default values; its SOId is replaced by the POST
            // action.
            SexualOrientation so = new SexualOrientation();

            return View(so);
        }


        [HttpPost]
        public ActionResult AddSO(SexualOrientation so)
        {
            // On validation failure the form is shown again with the posted values and errors, and
            // nothing is written.
            if (ModelState.IsValid)
            {

                var rp = new RepositoryBaseMongo("SexualOrientation");
                // The new key is the highest existing SOId plus one, found by loading the whole
                // collection. For example, ids 1, 2 and 5 give 6, and an empty collection gives 0
                // + 1 = 1. Keys freed by deletes below the maximum are not reused.
                int nextkey = 0;
                List<SexualOrientation> sexualOrientations = rp.GetAll<SexualOrientation>().ToList();
                if (sexualOrientations.Any())
                    nextkey = sexualOrientations.Max(x => x.SOId);
                nextkey++;
                so.SOId = nextkey;
                // New entries start active; the edit form's posted IsActive value replaces this
                // later.
                so.IsActive = true;

                rp.InsertOrUpdate<SexualOrientation>(so);

                // Redirects to the list after saving, so refreshing the page does not post the
                // form again.
                return RedirectToAction("SexualOrientation");
            }
            else
            {
                return View(so);
            }

        }


        public ActionResult EditSO(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            // The filter runs in memory after GetAll, so every document is loaded to find one.
            List<SexualOrientation> sexualOrientations = rp.GetAll<SexualOrientation>().Where(f => f.SOId == id).ToList();

            // If no document has this SOId, the view gets a blank entity instead of an error.
            SexualOrientation sexualOrientation = new SexualOrientation();
            if (sexualOrientations.Count > 0)
                sexualOrientation = sexualOrientations[0];


            return View(sexualOrientation);
        }

        [HttpPost]
        public ActionResult EditSO(SexualOrientation so)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            // Matching depends on the posted SOId, so the edit form must send it back.
            List<SexualOrientation> sexualOrientations = rp.GetAll<SexualOrientation>().Where(f => f.SOId == so.SOId).ToList();

            SexualOrientation existing = new SexualOrientation();
            if (sexualOrientations.Count > 0)
                existing = sexualOrientations[0];
            // Copies the stored document's _id onto the posted object, so the save refers to the
            // existing record. If nothing matched, the blank entity's _id is used instead.
            so._id = existing._id;

            rp.InsertOrUpdate<SexualOrientation>(so);

            return RedirectToAction("SexualOrientation");
        }




        /// <summary>
        /// Deletion runs on a plain GET with the integer key taken from the route or query.
        /// </summary>
        public ActionResult DeleteSO(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            List<SexualOrientation> sexualOrientations = rp.GetAll<SexualOrientation>().Where(f => f.SOId == id).ToList();

            SexualOrientation sexualOrientation = new SexualOrientation();
            if (sexualOrientations.Count > 0)
                sexualOrientation = sexualOrientations[0];
            // If no record matched, Delete receives the _id of a blank entity.
            rp.Delete<SexualOrientation>(sexualOrientation._id);
            return RedirectToAction("SexualOrientation");
        }

        //TV Habit
        public ActionResult TVHabit()
        {
            // Uses the "TVHabit" collection, shared by every TV habit action below.
            var rp = new RepositoryBaseMongo("TVHabit");
            var tvHabits = rp.GetAll<TVHabit>();
            return View(tvHabits);
        }


        public ActionResult AddTVHabit()
        {
            TVHabit TV = new TVHabit();

            return View(TV);
        }

        [HttpPost]
        public ActionResult AddTVHabit(TVHabit tv)
        {
            if (ModelState.IsValid)
            {

                var rp = new RepositoryBaseMongo("TVHabit");
                int nextkey = 0;
                // Same max-plus-one keying as for sexual orientations, applied to TVHabitId: an
                // empty collection gives 1.
                List<TVHabit> tvHabits = rp.GetAll<TVHabit>().ToList();
                if (tvHabits.Any())
                    nextkey = tvHabits.Max(x => x.TVHabitId);
                nextkey++;
                tv.TVHabitId = nextkey;
                // New TV habits start active.
                tv.IsActive = true;

                rp.InsertOrUpdate<TVHabit>(tv);

                return RedirectToAction("TVHabit");
            }
            else
            {
                return View(tv);
            }

        }


        public ActionResult EditTVHabit(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("TVHabit");


            List<TVHabit> tvHabits = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == id).ToList();

            // A blank TVHabit is shown when the id matches no document.
            TVHabit tvHabit = new TVHabit();
            if (tvHabits.Count > 0)
                tvHabit = tvHabits[0];
            return View(tvHabit);
        }

        [HttpPost]
        public ActionResult EditTVHabit(TVHabit TV)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("TVHabit");


            // Looks up the stored record by the TVHabitId posted from the form.
            List<TVHabit> tvHabits = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == TV.TVHabitId).ToList();

            TVHabit existing = new TVHabit();
            if (tvHabits.Count > 0)
                existing = tvHabits[0];
            // Carries the stored _id onto the posted object so the save targets the existing
            // document.
            TV._id = existing._id;

            rp.InsertOrUpdate<TVHabit>(TV);

            return RedirectToAction("TVHabit");
        }




        public ActionResult DeleteTVHabit(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("TVHabit");


            List<TVHabit> tvHabits = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == id).ToList();

            TVHabit tvHabit = new TVHabit();
            if (tvHabits.Count > 0)
                tvHabit = tvHabits[0];

            // Removes by _id. With no match, this is the blank entity's _id.
            rp.Delete<TVHabit>(tvHabit._id);
            return RedirectToAction("TVHabit");
        }







        //Living Status

        public ActionResult LivingStatus()
        {
            // Uses the "LivingStatus" collection, shared by every living status action below.
            var rp = new RepositoryBaseMongo("LivingStatus");
            var livingStatuses = rp.GetAll<LivingStatus>();
            return View(livingStatuses);

        }

        public ActionResult AddLivingStatus()
        {
            LivingStatus ls = new LivingStatus();

            return View(ls);
        }

        [HttpPost]
        public ActionResult AddLivingStatus(LivingStatus ls)
        {
            // An invalid posted model is shown again without saving.
            if (ModelState.IsValid)
            {
                var rp = new RepositoryBaseMongo("LivingStatus");

                int nextkey = 0;
                // The next LivingStatusId is the current maximum plus one. For example, ids 3 and
                // 4 give 5.
                List<LivingStatus> livingStatuses = rp.GetAll<LivingStatus>().ToList();
                if (livingStatuses.Any())
                    nextkey = livingStatuses.Max(x => x.LivingStatusId);
                nextkey++;
                ls.LivingStatusId = nextkey;
                // New living statuses start active.
                ls.IsActive = true;

                rp.InsertOrUpdate<LivingStatus>(ls);

                return RedirectToAction("LivingStatus");
            }
            else
            {
                return View(ls);
            }

        }


        public ActionResult EditLivingStatus(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("LivingStatus");


            List<LivingStatus> livingStatuses = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == id).ToList();

            // A blank LivingStatus is shown when the id matches no document.
            LivingStatus livingStatus = new LivingStatus();
            if (livingStatuses.Count > 0)
                livingStatus = livingStatuses[0];

            return View(livingStatus);
        }

        [HttpPost]
        public ActionResult EditLivingStatus(LivingStatus LS)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("LivingStatus");


            // The record is found by the LivingStatusId posted from the form.
            List<LivingStatus> livingStatuses = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == LS.LivingStatusId).ToList();

            LivingStatus existing = new LivingStatus();
            if (livingStatuses.Count > 0)
                existing = livingStatuses[0];
            // The stored _id is copied so the update lands on the matching document.
            LS._id = existing._id;

            rp.InsertOrUpdate<LivingStatus>(LS);

            return RedirectToAction("LivingStatus");
        }




        public ActionResult DeleteLivingStatus(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("LivingStatus");


            List<LivingStatus> livingStatuses = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == id).ToList();

            LivingStatus livingStatus = new LivingStatus();
            if (livingStatuses.Count > 0)
                livingStatus = livingStatuses[0];

            // Removes by _id. With no match, this is the blank entity's _id.
            rp.Delete<LivingStatus>(livingStatus._id);
            return RedirectToAction("LivingStatus");
        }


        public ActionResult SocialSetting()
        {
            // Uses the "SocialSetting" collection, shared by every social setting action below.
            var rp = new RepositoryBaseMongo("SocialSetting");
            var socialSettings = rp.GetAll<SocialSetting>();
            return View(socialSettings);

        }

        public ActionResult AddSocialSetting()
        {
            SocialSetting soci = new SocialSetting();

            return View(soci);
        }


        [HttpPost]
        public ActionResult AddSocialSetting(SocialSetting soci)
        {
            if (ModelState.IsValid)
            {
                var rp = new RepositoryBaseMongo("SocialSetting");
                int nextkey = 0;
                // The next SocialSettingId is the maximum plus one, computed over the full
                // collection.
                List<SocialSetting> socialSettings = rp.GetAll<SocialSetting>().ToList();
                if (socialSettings.Any())
                    nextkey = socialSettings.Max(x => x.SocialSettingId);
                nextkey++;
                soci.SocialSettingId = nextkey;
                // New social settings start active and are saved right away.
                soci.IsActive = true;
                rp.InsertOrUpdate<SocialSetting>(soci);

                return RedirectToAction("SocialSetting");
            }
            else
            {
                return View(soci);
            }

        }


        public ActionResult EditSocialSetting(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SocialSetting");


            List<SocialSetting> socialSettings = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == id).ToList();

            // A blank SocialSetting is shown when the id matches no document.
            SocialSetting socialSetting = new SocialSetting();
            if (socialSettings.Count > 0)
                socialSetting = socialSettings[0];

            return View(socialSetting);

        }

        [HttpPost]
        public ActionResult EditSocialSetting(SocialSetting SS)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SocialSetting");


            // The record is found by the SocialSettingId posted from the form.
            List<SocialSetting> socialSettings = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == SS.SocialSettingId).ToList();

            SocialSetting existing = new SocialSetting();
            if (socialSettings.Count > 0)
                existing = socialSettings[0];
            // Copies the stored _id so the save refers to the existing document.
            SS._id = existing._id;

            rp.InsertOrUpdate<SocialSetting>(SS);

            return RedirectToAction("SocialSetting");
        }




        public ActionResult DeleteSocialSetting(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("SocialSetting");


            List<SocialSetting> socialSettings = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == id).ToList();

            SocialSetting socialSetting = new SocialSetting();
            if (socialSettings.Count > 0)
                socialSetting = socialSettings[0];

            // Removes by _id. With no match, this is the blank entity's _id.
            rp.Delete<SocialSetting>(socialSetting._id);
            return RedirectToAction("SocialSetting");
        }




        //Language

        public ActionResult Language()
        {
            // Uses the "Language" collection, shared by every language action below.
            var rp = new RepositoryBaseMongo("Language");
            var languages = rp.GetAll<Language>();
            return View(languages);

        }

        public ActionResult AddLanguage()
        {
            Language lang = new Language();

            return View(lang);
        }

        [HttpPost]
        public ActionResult AddLanguage(Language lang)
        {
            if (ModelState.IsValid)
            {
                var rp = new RepositoryBaseMongo("Language");

                int nextkey = 0;
                // The next LanguageId is the maximum plus one. An empty collection gives 1.
                List<Language> languages = rp.GetAll<Language>().ToList();
                if (languages.Any())
                    nextkey = languages.Max(x => x.LanguageId);
                nextkey++;
                lang.LanguageId = nextkey;
                // New languages start active and are saved right away.
                lang.IsActive = true;
                rp.InsertOrUpdate<Language>(lang);

                return RedirectToAction("Language");
            }
            else
            {
                return View(lang);
            }

        }


        public ActionResult EditLanguage(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("Language");


            List<Language> languages = rp.GetAll<Language>().Where(f => f.LanguageId == id).ToList();

            // A blank Language is shown when the id matches no document.
            Language language = new Language();
            if (languages.Count > 0)
                language = languages[0];
            return View(language);

        }

        [HttpPost]
        public ActionResult EditLanguage(Language langu)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("Language");


            // The record is found by the LanguageId posted from the form.
            List<Language> languages = rp.GetAll<Language>().Where(f => f.LanguageId == langu.LanguageId).ToList();

            Language existing = new Language();
            if (languages.Count > 0)
                existing = languages[0];
            // Copies the stored _id so the save refers to the existing document.
            langu._id = existing._id;

            rp.InsertOrUpdate<Language>(langu);

            return RedirectToAction("Language");
        }




        public ActionResult DeleteLanguage(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("Language");


            List<Language> languages = rp.GetAll<Language>().Where(f => f.LanguageId == id).ToList();

            Language language = new Language();
            if (languages.Count > 0)
                language = languages[0];
            // Removes by _id. With no match, this is the blank entity's _id.
            rp.Delete<Language>(language._id);
            return RedirectToAction("Language");
        }
    }
}
