using System;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Security;
using BreakingHubAdmin.Controllers;
using Xunit;

namespace BreakingHubAdmin.Tests
{
    public class LogOnTests
    {
        /// <summary>
        /// Forms authentication makes System.Web read its configuration as a hosted site does,
        /// which outside a host leaves the process without the tests' appSettings; so the log-on
        /// steps run in an application domain of their own, with the tests' folder as the site's.
        /// </summary>
        [Fact]
        public void LogOnWithTheRightCredentialsReachesIndexAndLogOffLeaves()
        {
            var domain = AppDomain.CreateDomain("LogOn", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            domain.SetData(".appVPath", "/");
            try
            {
                var steps = (LogOnSteps)domain.CreateInstanceAndUnwrap(typeof(LogOnSteps).Assembly.FullName, typeof(LogOnSteps).FullName);
                steps.Run();
            }
            finally
            {
                AppDomain.Unload(domain);
            }
        }
    }

    public class LogOnSteps : MarshalByRefObject
    {
        public void Run()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var admin = new SuperAdminController();
            Assert.Equal("LogOnSuperAdmin", ((RedirectToRouteResult)admin.Index()).RouteValues["action"]);

            foreach (var wrong in new[] { new[] { "admin", "admin" }, new[] { "", "" }, new[] { "root", "<SUPER_ADMIN_PASSWORD>" } })
            {
                var rejecting = new SuperAdminController();
                Assert.IsType<ViewResult>(rejecting.LogOnSuperAdmin(wrong[0], wrong[1]));
                Assert.Equal("The user name or password provided is incorrect.", rejecting.ModelState[""].Errors.Single().ErrorMessage);
            }
            Assert.DoesNotContain(FormsAuthentication.FormsCookieName, HttpContext.Current.Response.Cookies.AllKeys);

            var result = (RedirectToRouteResult)admin.LogOnSuperAdmin("admin", "<SUPER_ADMIN_PASSWORD>");
            Assert.Equal("Index", result.RouteValues["action"]);
            var ticket = FormsAuthentication.Decrypt(HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName].Value);
            Assert.Equal("admin", ticket.Name);

            HttpContext.Current.User = new GenericPrincipal(new FormsIdentity(ticket), new string[0]);
            Assert.IsType<ViewResult>(admin.Index());

            Assert.Equal("Index", ((RedirectToRouteResult)admin.LogOff()).RouteValues["action"]);
            Assert.True(HttpContext.Current.Response.Cookies[FormsAuthentication.FormsCookieName].Expires < DateTime.Now);
        }
    }
}
