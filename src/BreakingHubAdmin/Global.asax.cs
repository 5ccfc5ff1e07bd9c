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
            ISchedulerFactory SchedulerManager = new StdSchedulerFactory();
            IScheduler scheduler = SchedulerManager.GetScheduler().Result;
            scheduler.Start();

            // GetFeedsService
            JobDetailImpl jobdetailSendRewardSMS = new JobDetailImpl("GetFeedsService", typeof(GetFeedsService));
            // Repeat count -1 makes the trigger repeat without end, first firing at startup and
            // then every hour; the image job below uses a 24-hour interval.
            SimpleTriggerImpl triggerSendRewardSMS = new SimpleTriggerImpl("triggerGetFeedsService",
                    null, DateTime.UtcNow, null,
                    -1, new TimeSpan(1, 0, 0));
            triggerSendRewardSMS.JobName = jobdetailSendRewardSMS.Name;
            triggerSendRewardSMS.Priority = 10;
            // Both jobs are added with the same priority of 10, so when both are due at once the
            // priority gives neither job precedence.
            scheduler.ScheduleJob(jobdetailSendRewardSMS,
                triggerSendRewardSMS);


            // GetFeedImageService
            JobDetailImpl jobdetailSendRewardSMSM = new JobDetailImpl("GetFeedsImageService", typeof(GetFeedsImageService));
            SimpleTriggerImpl triggerSendRewardSMSM = new SimpleTriggerImpl("triggerGetFeedsImageService",
                    null, DateTime.UtcNow, null,
                    -1, new TimeSpan(24, 0, 0));
            triggerSendRewardSMSM.JobName = jobdetailSendRewardSMSM.Name;
            triggerSendRewardSMSM.Priority = 10;
            scheduler.ScheduleJob(jobdetailSendRewardSMSM,
                triggerSendRewardSMSM);
        }
        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            FilterConfig.RegisterGlobalFilters(GlobalFilters.Filters);
            RouteConfig.RegisterRoutes(RouteTable.Routes);
            // Jobs are scheduled on every application start, so each restart fires both jobs
            // straight away.
            ConfigureQuartzJobs();
            BundleConfig.RegisterBundles(BundleTable.Bundles);
        }
    }
}
