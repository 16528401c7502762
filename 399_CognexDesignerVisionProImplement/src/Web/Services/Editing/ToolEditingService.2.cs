using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reactive.Disposables;

using System.Composition;
using System.Diagnostics;

using Cognex.Designer.VisionPro.Common.Web;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using Cognex.Designer.Remote.View;
using Cognex.Diagnostics.Logging;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    [Export(typeof(IToolEditingService))]
    [Shared]
    internal class ToolEditingService : IToolEditingService
    {
        public static readonly ILogger Logger = LogManager.GetLogger<ToolEditingService>();

        /// <summary>
        /// Lookups use tool.GetType(), so a provider registered for a base type does not match a
        /// derived tool type.
        /// </summary>
        private readonly Dictionary<Type, IToolEditingProvider> 
            toolEditingProvidersForCogToolType = new Dictionary<Type, IToolEditingProvider>();

        private readonly IViewStorageServer viewStorageServer;

        /// <summary>
        /// Initializes a new instance of the <see cref="ToolEditingService"/> class.
        /// </summary>
        /// <param name="viewStorageServer">Used to retrieve a url address for a specific <see cref="CogImage8Grey"/>.</param>
        /// <param name="toolEditingProviders">The <see cref="IToolEditingProvider"/>s that can be applied to a <see cref="CogGraphicInteractive"/>.</param>
        [ImportingConstructor]
        public ToolEditingService(
            IViewStorageServer viewStorageServer,
            [ImportMany]
            IToolEditingProvider[] toolEditingProviders)
        {
            // Providers are keyed by exact runtime type; when two claim the same type, the first
            // one in import order wins and later ones are only logged.
            foreach (IToolEditingProvider toolEditingProvider in toolEditingProviders)
            {
                if (this.toolEditingProvidersForCogToolType.ContainsKey(toolEditingProvider.SupportedType))
                {
                    string message = $@"{toolEditingProvider.GetType().FullName}
                        handles cog type {toolEditingProvider.SupportedType.FullName} which is already handled by
                        {this.toolEditingProvidersForCogToolType[toolEditingProvider.SupportedType].GetType().FullName}";
                    Logger.Warn(message);
                    continue;
                }

                this.toolEditingProvidersForCogToolType.Add(toolEditingProvider.SupportedType, toolEditingProvider);
            }

            this.viewStorageServer = viewStorageServer;
        }

        /// <summary>
        /// Calls a specific <see cref="IToolEditingProvider"/> implementation that knows how to set the 
        /// specified property from the <see cref="CogGraphicInteractive"/> edits.
        /// </summary>
        /// <param name="tool">The <see cref="ICogTool"/> whose property will be updated.</param>
        /// <param name="property">The property on the tool that will be updated.</param>
        /// <param name="cogGraphic">The updated <see cref="CogGraphicInteractive"/>.</param>
        public void ApplyChanges(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> cogGraphic)
        {
            if (tool == null)
            {
                throw new ArgumentNullException(nameof(tool));
            }

            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            if (cogGraphic == null)
            {
                throw new ArgumentNullException(nameof(cogGraphic));
            }

            Type toolType = tool.GetType();
            if (!this.toolEditingProvidersForCogToolType.ContainsKey(toolType))
            {
                Logger.Error($"{GetType().FullName} does not understand {toolType.FullName}");
                // Unknown tool types are logged and ignored rather than thrown, since the request
                // may refer to a tool that has since changed.
                return; // user actions could be stale
            }

            // A failing provider is logged and swallowed, so the edit is dropped and the caller
            // sees no error.
            try
            {
                IToolEditingProvider toolEditingProvider = this.toolEditingProvidersForCogToolType[toolType];
                toolEditingProvider.Apply(tool, property, cogGraphic);
            }
            catch (Exception ex)
            {
                Logger.ErrorException(
                    $"Exception thrown while applying graphic edits to property. Edits will not be applied. " +
                    $"Exception: {ex.Message}",
                    ex);
            }
        }

        /// <summary>
        /// Get the editable parameters for a <see cref="ICogTool"/>
        /// </summary>
        /// <param name="toolBlockName">The name of the <see cref="CogToolBlock"/>.</param>
        /// <param name="tool">a <see cref="ICogTool"/> instance for which we want the <see cref="EditGraphicInfo"/>.</param>
        /// <returns>The <see cref="EditGraphicInfo"/> collection to be edited.</returns>
        public IEnumerable<EditGraphicInfo> GetEditableGraphics(string toolBlockName, ICogTool tool)
        {
            if (toolBlockName == null)
            {
                throw new ArgumentNullException(nameof(toolBlockName));
            }

            if (tool == null)
            {
                throw new ArgumentNullException(nameof(tool));
            }

            // Runs only when enumeration starts, because this is an iterator; the null checks
            // above are deferred the same way.
            Type toolType = tool.GetType();
            if (!this.toolEditingProvidersForCogToolType.ContainsKey(toolType))
            {
                Logger.Trace($"{GetType().FullName} does not understand {toolType.FullName}");
                yield break;
            }

            IToolEditingProvider toolEditingProvider = this.toolEditingProvidersForCogToolType[toolType];
            foreach (string property in toolEditingProvider.EditableProperties)
            {
                // One entry per editable property, addressed as
                // BaseUrl/toolBlockName/toolName/property; names are inserted as they are, without
                // escaping.
                string url = $"{ViewStorageServer.BaseUrl}/{toolBlockName}/{tool.Name}/{property}";
                yield return new EditGraphicInfo
                {
                    Url = url,
                    Text = $"{toolBlockName}/{tool.Name}/{property}"
                };
            }
        }

        /// <summary>
        /// Get the info for a specific interactive graphic to be used 
        /// in editing.
        /// </summary>
        /// <param name="toolBlockName">The name of the <see cref="CogToolBlock"/>.</param>
        /// <param name="tool">Represents the current <see cref="ICogTool"/>.</param>
        /// <param name="property">The tool specific property name whose properties we want to edit.</param>
        /// <returns>The <see cref="CjsEditingShape"/> which represents the <see cref="IEnumerable{ICogGraphicInteractive}"/> and <see cref="View"/> to be edited.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Object is made non nullable in code by ArgumentNullException below prior to use.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "Object is made non nullable in code by ArgumentNullException below prior to use.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "property", Justification = "Object is made non nullable in code by ArgumentNullException below prior to use.")]
        public CjsEditingShape GetEditRequest(string toolBlockName, ICogTool tool, string property)
        {
            if (toolBlockName == null)
            {
                throw new ArgumentNullException(nameof(toolBlockName));
            }

            if (tool == null)
            {
                throw new ArgumentNullException(nameof(tool));
            }

            if (property == null)
            {
                throw new ArgumentNullException(nameof(property));
            }

            Type toolType = tool.GetType();
            if (!this.toolEditingProvidersForCogToolType.ContainsKey(toolType))
            {
                Logger.Trace($"{GetType().FullName} does not understand {toolType.FullName}");
                return null;
            }

            ICogImage image;
            IEnumerable<ICogGraphicInteractive> graphics;
            // Both out values come from the provider and may be null or empty; they are checked
            // next.
            this.toolEditingProvidersForCogToolType[toolType].GetImageAndGraphic(tool, property, out image, out graphics);
            // A provider may hand back any sequence; reusing an existing array avoids a copy, and
            // materializing once means the graphics are enumerated only once for the checks and
            // the shape below.
            ICogGraphicInteractive[] graphicsArray = (graphics as ICogGraphicInteractive[]) ?? graphics?.ToArray() ?? new ICogGraphicInteractive[0];
            // An empty sequence or a null first graphic counts as nothing to edit, as does a
            // missing image; the caller gets null rather than an exception.
            if (graphicsArray.FirstOrDefault() == null || image == null)
            {
                Logger.Trace($"cannot create editing request on {tool.Name}/{property}: no graphic or image");
                return null;
            }

            string viewUrl = $"{ViewStorageServer.BaseUrl}/{toolBlockName}/{tool.Name}/{property}";
            var cjsEditingShape = GraphicsHelper.CreateCjsEditingShape(graphicsArray, viewUrl);
            // Null here means the helper has no shape for these graphic types, which is treated as
            // unsupported rather than as "nothing to edit".
            if (cjsEditingShape == null)
            {
                // Builds a list such as "CogRectangle, CogCircle, " for the message; the trailing
                // separator is left in.
                string gTypes = graphicsArray.Aggregate("", (current, g) => current + g.GetType().Name + ", ");
                throw new NotSupportedException($"cannot create editing shape: graphic type is {gTypes}");
            }

            // The key uses the same toolBlockName/toolName/property path as the shape's view URL,
            // so the stored image and the shape refer to the same edit target.
            var url = this.viewStorageServer.GetViewUrl($"{toolBlockName}/{tool.Name}/{property}", image);
            var record = this.viewStorageServer.GetViewRecord(url);
            var view = new View { Record = record };
            cjsEditingShape.View = view;
            return cjsEditingShape;
        }
    }
}
