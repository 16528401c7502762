namespace Cognex.Designer.Spreadsheet.RalteFen
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Spreadsheet.RalteFen.Exports;
    using Cognex.InSight;
    using Cognex.InSight.Services;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        static AssemblyReference() => Get = Assembly.GetExecutingAssembly();
    }

    public abstract class RalteFenToolFunctionsThatOwnWorkspaces
    {
        /// <summary>
        /// Names of spreadsheet tool functions that own a workspace; matching against these strings
        /// is exact.
        /// </summary>
        public static ReadOnlyCollection<string> RalteFenFunctions = new ReadOnlyCollection<string>(new[]
        {
            "Geometric Pattern",
            "Geometric Area",
            "Geometric Caliper",
            "Intersection",
            "MidPoint",
        });
    }

    [TypeName("KnownRalteFenWorkspace")]
    public class RalteFenCellWorkspaceConfiguration : ApplicationComponent, IProjectComponent
    {
        private RalteFenWorkspaceDetails details;
        private IProjectComponentContainer parent;

        public string Name
        {
            // Details is a struct, so this reads and writes the field's own copy; changing a copy
            // taken from Details does not rename this record.
            get => details.WorkspaceName;
            set => details.WorkspaceName = value;
        }

        [Saved]
        public RalteFenWorkspaceDetails Details
        {
            get => details;
            set => details = value;
        }

        public IProjectComponentContainer Parent
        {
            get => parent;
            set => parent = value;
        }
    }
}

namespace Cognex.Designer.Spreadsheet.RalteFen.PropertySheet
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Cognex.InSight;
    using Cognex.InSight.Remoting.Serialization;

    public class RalteFenToolApi : IRalteFenToolApi
    {
        private readonly ResourceNode resourceNode;

        public RalteFenToolApi(ResourceNode resourceNode)
        {
            this.resourceNode = resourceNode;
        }

        public ResourceNode ResourceNode => resourceNode;

        Task<RalteFenTool> IRalteFenToolApi.GetToolInfo() => resourceNode.GetAsync<RalteFenTool>();

        Task<string> IRalteFenToolApi.GetWorkspaceName()
        {
            return resourceNode.GetAsync<string>(nameof(RalteFenTool.WorkspaceName));
        }

        Task IRalteFenToolApi.SetWorkspaceName(string workspaceName)
        {
            // The property names of RalteFenTool name the device resources, so renaming those
            // properties changes the paths this client calls.
            return resourceNode.PutAsync<object>(nameof(RalteFenTool.WorkspaceName), workspaceName);
        }

        Task IRalteFenToolApi.SetIsUsingDefaultWorkspace(bool isUsingDefaultWorkspace)
        {
            return resourceNode.PutAsync<object>(nameof(RalteFenTool.IsUsingDefaultWorkspace), isUsingDefaultWorkspace);
        }

        /// <summary>
        /// The interface method name is the posted action name; renaming the method changes what
        /// the device is asked to do.
        /// </summary>
        Task IRalteFenToolApi.ReloadWorkspace() => resourceNode.PostAsync<string>(nameof(IRalteFenToolApi.ReloadWorkspace));

        Task IRalteFenToolApi.ResetToolParameters() => resourceNode.PostAsync<string>(nameof(IRalteFenToolApi.ResetToolParameters));

        async Task IRalteFenToolApi.SetWorkspace(Stream wsStream)
        {
            using(var ms = new MemoryStream())
            {
                // Copies from the stream's current position to its end; a stream already read to
                // the end uploads an empty workspace.
                await wsStream.CopyToAsync(ms);
                // The device receives the whole workspace file as one Base64 string, so the full
                // file is held in memory twice, as raw bytes and as text. A 3 MB file becomes
                // about 4 MB of Base64.
                var solmetorCogByteArray = new SolmetorCogByteArray(Convert.ToBase64String(ms.ToArray()));
                await resourceNode.PostAsync<string>(nameof(IRalteFenToolApi.SetWorkspace), solmetorCogByteArray);
            }
        }
    }
}

namespace Cognex.Designer.Spreadsheet.RalteFen.Exports
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Newtonsoft.Json;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Spreadsheet.RalteFen.PropertySheet;
    using Cognex.InSight;
    using Cognex.InSight.Services;

    [TypeName("RalteFenWorkspaces")]
    [Layer(ApplicationLayer.Session)]
    public class RalteFenWorkspaceContainer : ProjectComponentContainerService
    {
        protected override string GetServiceName() => nameof(RalteFenWorkspaceContainer);

        public RalteFenCellWorkspaceConfiguration GetOrCreateConfiguration(RalteFenWorkspaceDetails details)
        {
            // Matches on Name, which reads Details.WorkspaceName, so lookups are case-sensitive
            // ordinal string equality. A child that is not a RalteFenCellWorkspaceConfiguration
            // but shares the name yields null here and a second record is created.
            var stored =
                    ChildComponents.FirstOrDefault(c => c.Name == details.WorkspaceName) as RalteFenCellWorkspaceConfiguration;
            if (stored == null)
            {
                stored = new RalteFenCellWorkspaceConfiguration
                {
                    Parent = this,
                    Details = details
                };
                AddChild(stored);
            }
            // Reassigned even when a match was found, so a later call with the same name replaces
            // the saved details, including the cell, location and fixture service, on the existing
            // record. Nothing new is added in that case.
            stored.Details = details;
            return stored;
        }
    }

    public struct RalteFenWorkspaceDetails
    {
        private string workspaceName;
        private SolmetorCellLocation originalLocation;
        private IRalteFenFixtureService fixtureService;
        private string cellName;
        private string spreadsheetToolName;

        public string WorkspaceName
        {
            get => workspaceName;
            set => workspaceName = value;
        }

        public SolmetorCellLocation OriginalLocation
        {
            get => originalLocation;
            set => originalLocation = value;
        }

        /// <summary>
        /// The fixture service is excluded from JSON, so after a saved record is loaded this
        /// property is null until set again.
        /// </summary>
        [JsonIgnore]
        public IRalteFenFixtureService PropertySheetService
        {
            get => fixtureService;
            set => fixtureService = value;
        }

        public string CellName
        {
            get => cellName;
            set => cellName = value;
        }

        public string SpreadsheetToolName
        {
            get => spreadsheetToolName;
            set => spreadsheetToolName = value;
        }

        /// <summary>
        /// A new value on every read, since the type is a struct. OriginalLocation uses
        /// SolmetorCellLocation.Invalid to mark that no cell is tied to it.
        /// </summary>
        public static RalteFenWorkspaceDetails Empty =>
            new RalteFenWorkspaceDetails
            {
                WorkspaceName = string.Empty,
                OriginalLocation = SolmetorCellLocation.Invalid,
                PropertySheetService = null,
                CellName = string.Empty,
                SpreadsheetToolName = string.Empty,
            };
    }
}
