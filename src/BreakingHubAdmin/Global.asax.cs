/*
 * Starts the MVC application and, during Application_Start, a Quartz scheduler that runs
 * GetFeedsService every hour and GetFeedsImageService every 24 hours, each first firing at
 * startup. Areas, global filters and routes are registered before the jobs are scheduled, and
 * bundles after.
 */
using System;
using Quartz;
using Quartz.Impl;
using Quartz.Impl.Triggers;
using BreakingHubAdmin.Services;
using System.Web.Mvc;
using System.Web.Optimization;
using System.Web.Routing;

namespace BreakingHubAdmin
{
    public class MvcApplication : System.Web.HttpApplication
    {
        public static void ConfigureQuartzJobs()
        {
            ISchedulerFactory schedulerFactory = new StdSchedulerFactory();
            // Blocks on the task so the scheduler exists before jobs are added. Start is called
            // before scheduling, so triggers added next can fire at once.
            IScheduler scheduler = schedulerFactory.GetScheduler().Result;
            scheduler.Start();

            // GetFeedsService
            JobDetailImpl feedJobDetail = new JobDetailImpl("GetFeedsService", typeof(GetFeedsService));
            // A null group puts the trigger in the default group. A start time of now, no end time
            // and a repeat count of -1 make it repeat indefinitely, once an hour.
            SimpleTriggerImpl feedJobTrigger = new SimpleTriggerImpl("triggerGetFeedsService",
                    null, DateTime.UtcNow, null,
                    -1, new TimeSpan(1, 0, 0));
            feedJobTrigger.JobName = feedJobDetail.Name;
            feedJobTrigger.Priority = 10;
            scheduler.ScheduleJob(feedJobDetail,
                feedJobTrigger);


            // GetFeedImageService
            JobDetailImpl imageJobDetail = new JobDetailImpl("GetFeedsImageService", typeof(GetFeedsImageService));
            SimpleTriggerImpl imageJobTrigger = new SimpleTriggerImpl("triggerGetFeedsImageService",
                    null, DateTime.UtcNow, null,
                    -1, new TimeSpan(24, 0, 0));
            imageJobTrigger.JobName = imageJobDetail.Name;
            imageJobTrigger.Priority = 10;
            scheduler.ScheduleJob(imageJobDetail,
                imageJobTrigger);
        }
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            ConfigureQuartzJobs();
            BundleConfig.RegisterBundles(BundleTable.Bundles);
        }
    }
}
