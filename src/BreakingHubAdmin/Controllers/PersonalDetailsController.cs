using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using DataMongo.Entities;
using DataMongo;



namespace BreakingHubAdmin.Controllers
{
    [Authorize]
    public class PersonalDetailsController : Controller
    {
        //
        // GET: /PersonalDetails/
        public ActionResult PersonalDetail()
        {

            return View();
        }

        public ActionResult SexualOrientation()
        {
            var rp = new RepositoryBaseMongo("SexualOrientation");
            var suposts = rp.GetAll<SexualOrientation>();
            return View(suposts);

        }

        public ActionResult AddSO()
        {
            var rp = new RepositoryBaseMongo("SexualOrientation");
            SexualOrientation so = new SexualOrientation();

            return View(so);
        }


        [HttpPost]
        public ActionResult AddSO(SexualOrientation sooo)
        {
            if (ModelState.IsValid)
            {

                var rp = new RepositoryBaseMongo("SexualOrientation");
                int nextkey = 0;
                List<SexualOrientation> parser = rp.GetAll<SexualOrientation>().ToList<SexualOrientation>();
                if (parser.Any())
                    nextkey = parser.Max(x => x.SOId);
                nextkey++;
                sooo.SOId = nextkey;
                sooo.IsActive = true;

                rp.InsertOrUpdate<SexualOrientation>(sooo);

                return RedirectToAction("SexualOrientation");
            }
            else
            {
                return View(sooo);
            }

        }


        public ActionResult EditSO(int id)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            List<SexualOrientation> suposts = rp.GetAll<SexualOrientation>().Where(f => f.SOId == id).ToList();

            SexualOrientation checky = new SexualOrientation();
            if (suposts.Count > 0)
                checky = suposts[0];


            return View(checky);
        }

        [HttpPost]
        public ActionResult EditSO(SexualOrientation so)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            List<SexualOrientation> suposts = rp.GetAll<SexualOrientation>().Where(f => f.SOId == so.SOId).ToList();

            SexualOrientation checky = new SexualOrientation();
            if (suposts.Count > 0)
                checky = suposts[0];
            so._id = checky._id;

            rp.InsertOrUpdate<SexualOrientation>(so);

            return RedirectToAction("SexualOrientation");
        }




        public ActionResult DeleteSO(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("SexualOrientation");


            List<SexualOrientation> suposts = rp.GetAll<SexualOrientation>().Where(f => f.SOId == id).ToList();

            SexualOrientation check = new SexualOrientation();
            if (suposts.Count > 0)
                check = suposts[0];
            rp.Delete<Source>(check._id);
            return RedirectToAction("SexualOrientation");
        }

        //TV Habit
        public ActionResult TVHabit()
        {
            var rp = new RepositoryBaseMongo("TVHabit");
            var suposts = rp.GetAll<TVHabit>();
            return View(suposts);
        }


        public ActionResult AddTVHabit()
        {
            var rp = new RepositoryBaseMongo("TVHabit");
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
                List<TVHabit> parser = rp.GetAll<TVHabit>().ToList<TVHabit>();
                if (parser.Any())
                    nextkey = parser.Max(x => x.TVHabitId);
                nextkey++;
                tv.TVHabitId = nextkey;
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


            List<TVHabit> suposts = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == id).ToList();

            TVHabit checky = new TVHabit();
            if (suposts.Count > 0)
                checky = suposts[0];
            return View(checky);
        }

        [HttpPost]
        public ActionResult EditTVHabit(TVHabit TV)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("TVHabit");


            List<TVHabit> suposts = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == TV.TVHabitId).ToList();

            TVHabit checky = new TVHabit();
            if (suposts.Count > 0)
                checky = suposts[0];
            TV._id = checky._id;

            rp.InsertOrUpdate<TVHabit>(TV);

            return RedirectToAction("TVHabit");
        }




        public ActionResult DeleteTVHabit(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("TVHabit");


            List<TVHabit> suposts = rp.GetAll<TVHabit>().Where(f => f.TVHabitId == id).ToList();

            TVHabit check = new TVHabit();
            if (suposts.Count > 0)
                check = suposts[0];

            rp.Delete<Source>(check._id);
            return RedirectToAction("TVHabit");
        }







        //Living Status

        public ActionResult LivingStatus()
        {
            var rp = new RepositoryBaseMongo("LivingStatus");
            var suposts = rp.GetAll<LivingStatus>();
            return View(suposts);

        }

        public ActionResult AddLivingStatus()
        {
            var rp = new RepositoryBaseMongo("LivingStatus");
            LivingStatus ls = new LivingStatus();

            return View(ls);
        }

        [HttpPost]
        public ActionResult AddLivingStatus(LivingStatus ls)
        {
            if (ModelState.IsValid)
            {
                var rp = new RepositoryBaseMongo("LivingStatus");

                int nextkey = 0;
                List<LivingStatus> parser = rp.GetAll<LivingStatus>().ToList<LivingStatus>();
                if (parser.Any())
                    nextkey = parser.Max(x => x.LivingStatusId);
                nextkey++;
                ls.LivingStatusId = nextkey;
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


            List<LivingStatus> suposts = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == id).ToList();

            LivingStatus checky = new LivingStatus();
            if (suposts.Count > 0)
                checky = suposts[0];

            return View(checky);
        }

        [HttpPost]
        public ActionResult EditLivingStatus(LivingStatus LS)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("LivingStatus");


            List<LivingStatus> suposts = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == LS.LivingStatusId).ToList();

            LivingStatus checky = new LivingStatus();
            if (suposts.Count > 0)
                checky = suposts[0];
            LS._id = checky._id;

            rp.InsertOrUpdate<LivingStatus>(LS);

            return RedirectToAction("LivingStatus");
        }




        public ActionResult DeleteLivingStatus(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("LivingStatus");


            List<LivingStatus> suposts = rp.GetAll<LivingStatus>().Where(f => f.LivingStatusId == id).ToList();

            LivingStatus check = new LivingStatus();
            if (suposts.Count > 0)
                check = suposts[0];

            rp.Delete<Source>(check._id);
            return RedirectToAction("LivingStatus");
        }


        public ActionResult SocialSetting()
        {
            var rp = new RepositoryBaseMongo("SocialSetting");
            var suposts = rp.GetAll<SocialSetting>();
            return View(suposts);

        }

        public ActionResult AddSocialSetting()
        {
            var rp = new RepositoryBaseMongo("SocialSetting");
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
                List<SocialSetting> parser = rp.GetAll<SocialSetting>().ToList<SocialSetting>();
                if (parser.Any())
                    nextkey = parser.Max(x => x.SocialSettingId);
                nextkey++;
                soci.SocialSettingId = nextkey;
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


            List<SocialSetting> suposts = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == id).ToList();

            SocialSetting checky = new SocialSetting();
            if (suposts.Count > 0)
                checky = suposts[0];

            return View(checky);

        }

        [HttpPost]
        public ActionResult EditSocialSetting(SocialSetting SS)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("SocialSetting");


            List<SocialSetting> suposts = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == SS.SocialSettingId).ToList();

            SocialSetting checky = new SocialSetting();
            if (suposts.Count > 0)
                checky = suposts[0];
            SS._id = checky._id;

            rp.InsertOrUpdate<SocialSetting>(SS);

            return RedirectToAction("SocialSetting");
        }




        public ActionResult DeleteSocialSetting(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("SocialSetting");


            List<SocialSetting> suposts = rp.GetAll<SocialSetting>().Where(f => f.SocialSettingId == id).ToList();

            SocialSetting check = new SocialSetting();
            if (suposts.Count > 0)
                check = suposts[0];

            rp.Delete<Source>(check._id);
            return RedirectToAction("SocialSetting");
        }




        //Language

        public ActionResult Language()
        {
            var rp = new RepositoryBaseMongo("Language");
            var suposts = rp.GetAll<Language>();
            return View(suposts);

        }

        public ActionResult AddLanguage()
        {
            var rp = new RepositoryBaseMongo("Language");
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
                List<Language> parser = rp.GetAll<Language>().ToList<Language>();
                if (parser.Any())
                    nextkey = parser.Max(x => x.LanguageId);
                nextkey++;
                lang.LanguageId = nextkey;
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


            List<Language> suposts = rp.GetAll<Language>().Where(f => f.LanguageId == id).ToList();

            Language checky = new Language();
            if (suposts.Count > 0)
                checky = suposts[0];
            return View(checky);

        }

        [HttpPost]
        public ActionResult EditLanguage(Language langu)
        {

            RepositoryBaseMongo rp = new RepositoryBaseMongo("Language");


            List<Language> suposts = rp.GetAll<Language>().Where(f => f.LanguageId == langu.LanguageId).ToList();

            Language checky = new Language();
            if (suposts.Count > 0)
                checky = suposts[0];
            langu._id = checky._id;

            rp.InsertOrUpdate<Language>(langu);

            return RedirectToAction("Language");
        }




        public ActionResult DeleteLanguage(int id)
        {
            RepositoryBaseMongo rp = new RepositoryBaseMongo("Language");


            List<Language> suposts = rp.GetAll<Language>().Where(f => f.LanguageId == id).ToList();

            Language check = new Language();
            if (suposts.Count > 0)
                check = suposts[0];
            rp.Delete<Language>(check._id);
            return RedirectToAction("Language");
        }
    }
}
