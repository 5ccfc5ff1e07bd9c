// Stand-in for WebMatrix.WebData's WebSecurity, which no package registry serves here.
// Only the members the site calls, on System.Web's forms authentication.
using System.Web;
using System.Web.Security;

namespace WebMatrix.WebData
{
    public static class WebSecurity
    {
        public static bool IsAuthenticated
        {
            get { return HttpContext.Current != null && HttpContext.Current.Request.IsAuthenticated; }
        }

        public static bool Login(string userName, string password, bool persistCookie)
        {
            FormsAuthentication.SetAuthCookie(userName, persistCookie);
            return true;
        }

        public static void Logout()
        {
            FormsAuthentication.SignOut();
        }
    }
}
