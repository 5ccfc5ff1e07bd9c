using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using System.Web.Security;
using BreakingHubAdmin.Controllers;
using Xunit;

namespace BreakingHubAdmin.Tests
{
    public class LogOnTests
    {
        /// <summary>
        /// System.Web reads its configuration as a hosted site does, which outside a host leaves
        /// the process without the tests' appSettings; so the log-on steps run in an application
        /// domain of their own, marked as hosted, with the tests' folder as the site's and their
        /// App.config, copied there as Web.config, as its configuration.
        /// </summary>
        [Fact]
        public void LogOnWithTheRightCredentialsReachesIndexAndLogOffLeaves()
        {
            var domain = AppDomain.CreateDomain("LogOn", null, AppDomain.CurrentDomain.SetupInformation);
            domain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            domain.SetData(".appVPath", "/");
            // Mono's mark of a hosted site, which makes System.Web read the site folder's Web.config
            domain.SetData(".:!MonoAspNetHostedApp!:.", "yes");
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

        /// <summary>
        /// Runs MVC's authorization filters for an action as a request does, and gives the result
        /// that refuses it, or null where the action may run; the action itself is not run.
        /// </summary>
        private static ActionResult Refusal(Controller controller, string action, string method, bool loggedOn)
        {
            var context = new FakeContext("~/") { User = new GenericPrincipal(new GenericIdentity(loggedOn ? "admin" : ""), new string[0]) };
            ((FakeRequest)context.Request).Method = method;
            var invoker = new AuthorizationOnly();
            Assert.True(invoker.InvokeAction(new ControllerContext(context, new RouteData(), controller), action));
            return invoker.Refusal;
        }

        private class AuthorizationOnly : ControllerActionInvoker
        {
            public ActionResult Refusal;

            protected override AuthorizationContext InvokeAuthorizationFilters(ControllerContext controllerContext, IList<IAuthorizationFilter> filters, ActionDescriptor actionDescriptor)
            {
                var context = base.InvokeAuthorizationFilters(controllerContext, filters, actionDescriptor);
                Refusal = context.Result;
                context.Result = new EmptyResult();
                return context;
            }

            protected override void InvokeActionResult(ControllerContext controllerContext, ActionResult actionResult) { }
        }

        [Fact]
        public void OnlyIndexAndTheLogOnPageAreOpenBeforeLogOn()
        {
            Assert.Null(Refusal(new SuperAdminController(), "Index", "GET", false));
            Assert.Null(Refusal(new SuperAdminController(), "LogOnSuperAdmin", "GET", false));
            Assert.Null(Refusal(new SuperAdminController(), "LogOnSuperAdmin", "POST", false));
            Assert.IsType<HttpUnauthorizedResult>(Refusal(new SuperAdminController(), "CategoryDelete", "GET", false));
            Assert.IsType<HttpUnauthorizedResult>(Refusal(new SuperAdminController(), "FeedPostAdd", "POST", false));
            Assert.IsType<HttpUnauthorizedResult>(Refusal(new PersonalDetailsController(), "AddSO", "POST", false));
            Assert.Null(Refusal(new SuperAdminController(), "FeedPostAdd", "POST", true));
            Assert.Null(Refusal(new PersonalDetailsController(), "DeleteSO", "GET", true));
        }
    }

    public class LogOnSteps : MarshalByRefObject
    {
        public void Run()
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/", ""), new HttpResponse(new StringWriter()));
            var admin = new SuperAdminController();
            Assert.Equal("LogOnSuperAdmin", ((RedirectToRouteResult)admin.Index()).RouteValues["action"]);

            // The tests' App.config sets a password of its own in place of the site's.
            foreach (var wrong in new[] { new[] { "admin", "admin" }, new[] { "", "" }, new[] { "root", "tests-password" }, new[] { "admin", "<SUPER_ADMIN_PASSWORD>" } })
            {
                var rejecting = new SuperAdminController();
                Assert.IsType<ViewResult>(rejecting.LogOnSuperAdmin(wrong[0], wrong[1]));
                Assert.Equal("The user name or password provided is incorrect.", rejecting.ModelState[""].Errors.Single().ErrorMessage);
            }
            Assert.DoesNotContain(FormsAuthentication.FormsCookieName, HttpContext.Current.Response.Cookies.AllKeys);

            var result = (RedirectToRouteResult)admin.LogOnSuperAdmin("admin", "tests-password");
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
