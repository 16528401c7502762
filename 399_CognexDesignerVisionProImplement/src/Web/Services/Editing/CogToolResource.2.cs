/*
 * Handles posted editing requests for one VisionPro tool. The path's first segment is taken as a
 * graphic id and its last segment as the action. "applychanges" converts the first argument into
 * interactive graphics and passes them, with the id, to the tool editing service. "geteditrequest"
 * asks that service for the editable shape of that id. Only the edit request returns a value;
 * every other branch returns null.
 */
using System;
using System.Collections.Generic;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Cognex.VisionPro;
using System.Linq;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    internal class CogToolResource : BaseResource
    {
        /// <summary>
        /// Shared by all instances and used here for a trace message on each request.
        /// </summary>
        public static readonly ILogger Logger = LogManager.GetLogger<CogToolResource>();

        /// <summary>
        /// The tool whose graphics are read and changed through the editing service.
        /// </summary>
        private readonly ICogTool _subject;
        private readonly IToolEditingService _toolEditingService;

        public CogToolResource(
            string name,
            IRemoteResource parent,
            ICogTool subject,
            IToolEditingService toolEditingService)
        {
            Name = name;
            Parent = parent;
            _subject = subject;
            _toolEditingService = toolEditingService;
        }

        public override object Post(string path, object[] args)
        {
            // Example: "Shape1/applyChanges" gives id "Shape1" and action "applyChanges"; a path
            // with no slash yields the same string for both.
            var pathParts = path.Split('/');
            var id = pathParts.FirstOrDefault();
            var action = pathParts.LastOrDefault();

            if (action == null)
            {
                return null;
            }

            // Lowering the action makes matching case-insensitive, so "GetEditRequest" and
            // "geteditrequest" reach the same branch.
            action = action.ToLowerInvariant();
            if (action == "applychanges")
            {
                // The first argument carries the client's shape, which is converted before the
                // service applies it to the tool under the given id.
                ApplyChanges(id, GetShapes(args[0]));
            }
            else if (action == "geteditrequest")
            {
                return GetEditRequest(id);
            }
            else if (action == "otheraction")
            {
                CogToolResource.Logger.Trace("Request for " + Parent.Name + "/" + Name);
            }

            return null;
        }

        private static IEnumerable<ICogGraphicInteractive> GetShapes(object arg)
        {
            // Only CjsShapeBase arguments are converted; any other type is logged and yields null.
            var shape = arg as CjsShapeBase;
            if (shape != null)
            {
                // Cast is lazy, so a graphic that is not ICogGraphicInteractive throws only when
                // the sequence is enumerated.
                return GraphicsHelper.CreateGraphic(shape).Cast<ICogGraphicInteractive>();
            }

            CogToolResource.Logger.Trace($"Shape of type {arg.GetType()} is not supported on return.");
            return null;
        }

        private void ApplyChanges(string id, IEnumerable<ICogGraphicInteractive> shapes)
        {
            CogToolResource.Logger.Trace("Shape Update request for " + Parent.Name + "/" + Name + "/" + id);
            _toolEditingService.ApplyChanges(_subject, id, shapes);
        }

        private object GetEditRequest(string id)
        {
            CogToolResource.Logger.Trace("Shape request for " + Parent.Name + "/" + this.Name + "/" + id);
            // The parent's name is passed to the service together with the tool and the id.
            var shape = _toolEditingService.GetEditRequest(Parent.Name, _subject, id);

            if (shape == null)
            {
                // A null from the service is turned into an exception, so the caller gets an error
                // rather than an empty result.
                throw new NotSupportedException("Editing this graphic is currently not supported.");
            }

            return shape;
        }
    }
}
