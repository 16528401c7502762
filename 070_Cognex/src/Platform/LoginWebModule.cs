/*
 * POST /system/login/check returns 200 only for users holding the "admin" claim; RequiresClaims
 * rejects anyone else first.
 */
using Nancy;
using Nancy.Security;

namespace Cognex.Platform
{
    public class LoginWebModule : NancyModule
    {
        public LoginWebModule()
            : base("/system")
        {
            Post["/login/check"] = _ =>
            {
                this.RequiresClaims(new[] { "admin" });
                return HttpStatusCode.OK;
            };
        }
    }
}
