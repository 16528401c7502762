/*
 * Serves /system/gige/cameras. GET returns the camera service's current configuration as JSON, and
 * PUT binds the body to a list of camera update entries.
 */
using Cognex.Utilities.Sdk.Internal;
using Nancy;
using Nancy.ModelBinding;
using System.Collections.Generic;

namespace Cognex.Platform
{
    public class CameraConfigureWebModule : NancyModule
    {
        public CameraConfigureWebModule(ICameraServices camCtrlr)
            : base("/system")
        {
            Get["/gige/cameras"] = _ =>
            {
                return Response.AsJson(camCtrlr.Configuration, HttpStatusCode.OK);
            };
            Put["/gige/cameras", true] = async (_, __) =>
            {
                var list = this.Bind<List<CameraUpdateStatus>>();
                // The service's Configure result is returned as the response.
                return await camCtrlr.Configure(list);
            };
        }
    }
}
