using System;
using System.Collections.Generic;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts;
using Cognex.Diagnostics.Logging;
using Cognex.Remoting;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    /// <summary>
    /// Represents a VisionPro tool.
    /// </summary>
    class CogToolResource : BaseResource
    {
        #region Fields

        /// <summary>
        /// The logger.
        /// </summary>
        public static readonly ILogger Logger = LogManager.GetLogger<CogToolResource>();

        /// <summary>
        /// The CogTool.
        /// </summary>
        private readonly ICogTool subject;

        /// <summary>
        /// The editing service.
        /// </summary>
        private readonly IToolEditingService toolEditingService;
        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref= "CogToolResource" /> class.
        /// </summary>
        /// <param name="name">The tool name.</param>
        /// <param name="parent">The resource tree parent.</param>
        /// <param name="subject">The subject tool.</param>
        /// <param name="toolEditingService"> The editing service.</param>
        public CogToolResource(string name, IRemoteResource parent, ICogTool subject, IToolEditingService toolEditingService)
        {
            // The name is the key this tool was found under in the parent tool block. The parent's
            // name is passed to the editing service when an edit request is built, so both must
            // match what the client addressed.
            this.Name = name;
            this.Parent = parent;
            this.subject = subject;
            this.toolEditingService = toolEditingService;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets information about this instance.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <returns>
        /// The result.
        /// </returns>
        public override object Get(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Listens to changes to this resource
        /// </summary>
        /// <param name="path">The path to listen to.</param>
        public override void Listen(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Calls a method on a remote object.
        /// </summary>
        /// <param name="path">
        /// The path.
        /// </param>
        /// <param name="args">
        /// The args.
        /// </param>
        /// <returns>
        /// The result.
        /// </returns>
        public override object Post(string path, object[] args)
        {
            // The first segment names the tool to edit and the last names the operation. For
            // "Tool1/applyChanges" these are "Tool1" and "applyChanges", and with no slash both
            // are the whole path.
            string[] parts = path.Split('/');
            var firstPart = parts.FirstOrDefault();
            var lastPart = parts.LastOrDefault();
            if (lastPart == null)
            {
                return null;
            }

            // Operation names are matched case-insensitively after lowering. Unknown operations
            // fall through and return null.
            switch (lastPart.ToLowerInvariant())
            {
                case "geteditrequest":
                    return this.getEditRequest(firstPart);

                case "applychanges":
                    // Only the first argument is read. If it is not a shape data contract, a null
                    // sequence is passed on to the editing service.
                    this.applyChanges(firstPart, toGraphics(args[0]));
                    return null;

                // A command is only logged, and nothing on the tool is changed.
                case "command":
                    Logger.Trace("Command received for " + this.Parent.Name + "." + this.Name);
                    break;
            }

            return null;
        }

        /// <summary>
        /// Sets information about this instance.
        /// </summary>
        /// <param name="path">The path.</param>
        /// <param name="value">The value.</param>
        public override void Put(string path, object value)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Stops listening to changes to this resource
        /// </summary>
        /// <param name="path">The path to stop  listening to.</param>
        public override void Unlisten(string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Translates data contracts received from the client into graphics.
        /// </summary>
        /// <param name="arg">The data coming from the client.</param>
        /// <returns>The graphics that should be applied to the grouping object.</returns>
        private static IEnumerable<ICogGraphicInteractive> toGraphics(object arg)
        {
            CjsShapeBase cjsShape = arg as CjsShapeBase;
            if (cjsShape != null)
            {
                // Cast is lazy, so each graphic is checked against ICogGraphicInteractive only
                // when the editing service enumerates the sequence. A mismatch throws
                // InvalidCastException there rather than here.
                return GraphicsHelper.CreateGraphic(cjsShape).Cast<ICogGraphicInteractive>();
            }

            Logger.Trace(string.Format("Can't make graphic from {0}.", arg.GetType()));
            return null;
        }

        /// <summary>
        /// Apply changes to the server.
        /// </summary>
        /// <param name="toolName">The tool name.</param>
        /// <param name="graphicsToApply">The graphics to apply.</param>
        private void applyChanges(string toolName, IEnumerable<ICogGraphicInteractive> graphicsToApply)
        {
            Logger.Trace("Applying Changes for " + this.Parent.Name + "." + this.Name + "." + toolName);
            this.toolEditingService.ApplyChanges(this.subject, toolName, graphicsToApply);
        }

        /// <summary>
        /// Gets an edit request.
        /// </summary>
        /// <param name="toolName">The tool name.</param>
        /// <returns> An edit request.</returns>
        /// <exception cref="System.NotSupportedException">Editing is not supported.</exception>
        private object getEditRequest(string toolName)
        {
            Logger.Trace("GetEditRequest for " + this.Parent.Name + "." + this.Name + "." + toolName);
            object result = this.toolEditingService.GetEditRequest(this.Parent.Name, this.subject, toolName);
            // A null from the service means the tool cannot be edited. Throwing turns that into an
            // error instead of a null result.
            if (result == null)
            {
                throw new NotSupportedException("Editing is not supported.");
            }

            return result;
        }
        #endregion
    }
}
