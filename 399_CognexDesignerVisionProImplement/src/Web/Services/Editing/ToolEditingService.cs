/*
 * Routes graphic editing for VisionPro tools to a provider chosen by the tool's exact runtime
 * type. Listing editable graphics yields one URL and label for each property the provider exposes.
 * Building an edit request gets an image and interactive graphics from the provider, wraps them in
 * an editing shape at the same URL pattern, and attaches the stored view record for that image.
 * Applying changes hands the edited graphics back to the provider. A tool type with no provider is
 * logged and produces nothing rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;
using Cognex.Designer.VisionPro.Common.Web;
using Cognex.Designer.VisionPro.Common.Web.Internal;
using Cognex.Designer.VisionPro.Common.Web.Internal.DataContracts.EditingObjects;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.Remote.View;
using Cognex.VisionPro;

namespace Cognex.Designer.VisionPro.Implementation.Web.Services.Editing
{
    [Shared, Export(typeof(IToolEditingService))]
    internal class ToolEditingService : IToolEditingService
    {
        #region Settings
        public static readonly ILogger Logger = LogManager.GetLogger<ToolEditingService>();
        #endregion

        #region Members
        /// <summary>
        /// Keyed by exact runtime type, so a subclass of a registered tool type finds no provider.
        /// </summary>
        private readonly Dictionary<Type, IToolEditingProvider> toolEditingProviders;
        private readonly IViewStorageServer viewStorageServer;
        #endregion

        #region Apply

        public void ApplyChanges(ICogTool tool, string property, IEnumerable<ICogGraphicInteractive> cogGraphic)
        {
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            if (cogGraphic == null)
            {
                throw new ArgumentNullException("cogGraphic");
            }

            var type = tool.GetType();

            // A missing provider is logged as an error here but only traced in the other methods;
            // in every case the call returns without doing anything.
            if (!toolEditingProviders.ContainsKey(type))
            {
                Logger.Error("Unknown tool editing provider for type " + type.FullName + ". Please provide IToolEditingProvider");
                return;
            }

            // Provider exceptions are logged and swallowed, so the caller gets no sign that
            // applying failed.
            try
            {
                toolEditingProviders[type].Apply(tool, property, cogGraphic);
            }
            catch (Exception ex)
            {
                Logger.ErrorException("Error while applying tool editing change: " + ex.Message, ex);
            }
        }

        #endregion

        #region Graphics

        /// <summary>
        /// This is an iterator method, so the null checks and the provider lookup run only when
        /// enumeration starts, not when the method is called.
        /// </summary>
        public IEnumerable<EditGraphicInfo> GetEditableGraphics(string toolBlockName, ICogTool tool)
        {
            if (toolBlockName == null)
            {
                throw new ArgumentNullException("toolBlockName");
            }
            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            var type = tool.GetType();

            if (!toolEditingProviders.ContainsKey(type))
            {
                Logger.Trace("Unknown tool editing provider for type " + type.FullName + ". Please provide IToolEditingProvider");
                yield break;
            }
            var toolEditingProvider = toolEditingProviders[type];
            // For block "B", tool "T" and property "Region" this yields Url
            // "api/toolblock/B/T/Region" and Text "B_T_Region"; GetEditRequest builds the same URL
            // and view key.
            var baseUrl = "api/toolblock/" + toolBlockName + "/" + tool.Name;

            var editableProperties = toolEditingProvider.EditableProperties;

            foreach (var editableProperty in editableProperties)
            {
                yield return new EditGraphicInfo
                {
                    Url = baseUrl + "/" + editableProperty,
                    Text = toolBlockName + "_" + tool.Name + "_" + editableProperty
                };
            }
        }

        public CjsEditingShape GetEditRequest(string toolBlockName, ICogTool tool, string property)
        {
            if (toolBlockName == null)
            {
                throw new ArgumentNullException("toolBlockName");
            }

            if (tool == null)
            {
                throw new ArgumentNullException("tool");
            }

            if (property == null)
            {
                throw new ArgumentNullException("property");
            }

            var toolType = tool.GetType();

            if (!toolEditingProviders.ContainsKey(toolType))
            {
                Logger.Trace("Unknown tool editing provider for type " + toolType.FullName + ". Please provide IToolEditingProvider");
                return null;
            }

            ICogImage image;
            IEnumerable<ICogGraphicInteractive> graphics;
            toolEditingProviders[toolType].GetImageAndGraphic(tool, property, out image, out graphics);

            // Reuses the provider's array if it returned one, copies any other sequence, and turns
            // null into an empty array so the check below finds no first element.
            var graphicArray = graphics as ICogGraphicInteractive[] ?? graphics?.ToArray() ?? new ICogGraphicInteractive[0];

            // Only the first graphic is tested for null; null entries after it pass through.
            if (graphicArray.FirstOrDefault() == null || image == null)
            {
                Logger.Trace("Unable to acquire image for tool " + tool.Name + " and property " + property);
                return null;
            }

            var url = "api/toolblock/" + toolBlockName + "/" + tool.Name + "/" + property;

            var returnItem = GraphicsHelper.CreateCjsEditingShape(graphicArray, url);

            if (returnItem == null)
            {
                // The message lists the type names of all graphics, each followed by a comma.
                throw new NotSupportedException("No graphics provided. Editing only works on tools with graphic-editing support. First graphic was: " + graphicArray.Aggregate("", (current, g) => current + g.GetType().Name + ",") + ".");
            }

            // The view key reuses the block_tool_property text, stored with the image, and its
            // record is read back; the cast throws if a non-null record of another type is
            // returned.
            var key = viewStorageServer.GetViewUrl(toolBlockName + "_" + tool.Name + "_" + property, image);

            var view = new View { Record = (ViewRecord)viewStorageServer.GetViewRecord(key) };

            returnItem.View = view;

            return returnItem;
        }

        #endregion
    }
}
