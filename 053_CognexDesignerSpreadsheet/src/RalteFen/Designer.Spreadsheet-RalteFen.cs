/*
 * Keeps a per-session registry of ViDi workspace records keyed by workspace name, and provides a
 * client that reads and changes a vision tool's workspace through a device resource node.
 * ViDiWorkspaceContainer.GetOrCreateConfiguration finds or adds a ViDiCellWorkspaceConfiguration
 * child and then overwrites its Details with the value passed in. ViDiToolApi turns each interface
 * call into a GET, PUT or POST on its ResourceNode. ViDiWorkspaceDetails is a struct, so each
 * record holds its own copy, and a change made to a copy must be written back through Details to
 * take effect.
 */
namespace Cognex.Designer.Spreadsheet.ViDi
{
    using Newtonsoft.Json;
    using System;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Reflection;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Spreadsheet.ViDi.Exports;
    using Cognex.InSight;
    using Cognex.InSight.Services;

    public abstract class AssemblyReference
    {
        public static readonly Assembly Get;

        /// <summary>
        /// GetExecutingAssembly returns the assembly that holds this code, so Get names this
        /// library whichever assembly reads it first.
        /// </summary>
        static AssemblyReference() => Get = Assembly.GetExecutingAssembly();
    }

    public abstract class ViDiToolFunctionsThatOwnWorkspaces
    {
        /// <summary>
        /// Wrapping the array means callers cannot change the entries, and any lookup must match
        /// these strings exactly.
        /// </summary>
        public static ReadOnlyCollection<string> ViDiFunctions = new ReadOnlyCollection<string>(new[]
        {
            "Geometric Pattern",
            "Geometric Area",
            "Geometric Caliper",
            "Intersection",
            "MidPoint",
        });
    }

    [TypeName("KnownViDiWorkspace")]
    public class ViDiCellWorkspaceConfiguration : ApplicationComponent, IProjectComponent
    {
        private ViDiWorkspaceDetails details;
        private IProjectComponentContainer parent;

        public string Name
        {
            // Because details is a struct field, Name reads and writes that field in place, so
            // setting Name also changes what Details returns. On a record whose details were never
            // set, Name is null.
            get => details.WorkspaceName;
            set => details.WorkspaceName = value;
        }

        [Saved]
        public ViDiWorkspaceDetails Details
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

namespace Cognex.Designer.Spreadsheet.ViDi.PropertySheet
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using Cognex.InSight;
    using Cognex.InSight.Remoting.Serialization;

    public class ViDiToolApi : IViDiToolApi
    {
        private readonly ResourceNode resourceNode;

        public ViDiToolApi(ResourceNode resourceNode)
        {
            this.resourceNode = resourceNode;
        }

        public ResourceNode ResourceNode => resourceNode;

        /// <summary>
        /// With no path given, the call reads the node itself as a whole ViDiTool.
        /// </summary>
        Task<ViDiTool> IViDiToolApi.GetToolInfo() => resourceNode.GetAsync<ViDiTool>();

        Task<string> IViDiToolApi.GetWorkspaceName()
        {
            return resourceNode.GetAsync<string>(nameof(ViDiTool.WorkspaceName));
        }

        Task IViDiToolApi.SetWorkspaceName(string workspaceName)
        {
            // The property names of ViDiTool name the device resources, so renaming those
            // properties changes the paths this client calls.
            return resourceNode.PutAsync<object>(nameof(ViDiTool.WorkspaceName), workspaceName);
        }

        Task IViDiToolApi.SetIsUsingDefaultWorkspace(bool isUsingDefaultWorkspace)
        {
            return resourceNode.PutAsync<object>(nameof(ViDiTool.IsUsingDefaultWorkspace), isUsingDefaultWorkspace);
        }

        /// <summary>
        /// The method name is used as the resource path of the POST. The string reply is dropped,
        /// because the task is returned only as a plain Task.
        /// </summary>
        Task IViDiToolApi.ReloadWorkspace() => resourceNode.PostAsync<string>(nameof(IViDiToolApi.ReloadWorkspace));

        Task IViDiToolApi.ResetToolParameters() => resourceNode.PostAsync<string>(nameof(IViDiToolApi.ResetToolParameters));

        /// <summary>
        /// The stream is read from its current position to its end. The caller keeps ownership of
        /// wsStream, which is not disposed here.
        /// </summary>
        async Task IViDiToolApi.SetWorkspace(Stream wsStream)
        {
            using(var ms = new MemoryStream())
            {
                await wsStream.CopyToAsync(ms);
                // The whole workspace is held in memory twice, once as bytes and once as Base64
                // text, before it is sent.
                var solmetorCogByteArray = new SolmetorCogByteArray(Convert.ToBase64String(ms.ToArray()));
                await resourceNode.PostAsync<string>(nameof(IViDiToolApi.SetWorkspace), solmetorCogByteArray);
            }
        }
    }
}

namespace Cognex.Designer.Spreadsheet.ViDi.Exports
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using Newtonsoft.Json;
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.ObjectModel.Internal;
    using Cognex.Designer.Spreadsheet.ViDi.PropertySheet;
    using Cognex.InSight;
    using Cognex.InSight.Services;

    [TypeName("ViDiWorkspaces")]
    [Layer(ApplicationLayer.Session)]
    public class ViDiWorkspaceContainer : ProjectComponentContainerService
    {
        protected override string GetServiceName() => nameof(ViDiWorkspaceContainer);

        public ViDiCellWorkspaceConfiguration GetOrCreateConfiguration(ViDiWorkspaceDetails details)
        {
            // Matches on Name, which reads Details.WorkspaceName, so lookups are case-sensitive
            // ordinal string equality. A child that is not a ViDiCellWorkspaceConfiguration
            // but shares the name yields null here and a second record is created.
            var stored =
                    ChildComponents.FirstOrDefault(c => c.Name == details.WorkspaceName) as ViDiCellWorkspaceConfiguration;
            if (stored == null)
            {
                stored = new ViDiCellWorkspaceConfiguration
                {
                    Parent = this,
                    Details = details
                };
                // A new record is attached to this container before Details is written again
                // below.
                AddChild(stored);
            }
            // A record that is found gets the new details as well, so the most recent caller's
            // fields win. For a new record this line writes the same value again.
            stored.Details = details;
            return stored;
        }
    }

    public struct ViDiWorkspaceDetails
    {
        /// <summary>
        /// In default(ViDiWorkspaceDetails) the strings are null, unlike in Empty, where they are
        /// empty strings.
        /// </summary>
        private string workspaceName;
        private SolmetorCellLocation originalLocation;
        private IViDiFixtureService fixtureService;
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
        /// JsonIgnore leaves the service out of the JSON, so after a round trip through JSON this
        /// property is null.
        /// </summary>
        [JsonIgnore]
        public IViDiFixtureService PropertySheetService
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
        public static ViDiWorkspaceDetails Empty =>
            new ViDiWorkspaceDetails
            {
                WorkspaceName = string.Empty,
                OriginalLocation = SolmetorCellLocation.Invalid,
                PropertySheetService = null,
                CellName = string.Empty,
                SpreadsheetToolName = string.Empty,
            };
    }
}
