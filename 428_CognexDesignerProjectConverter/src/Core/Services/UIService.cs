/*
 * Loads the HMI layout's root element descriptor from a proto project file and writes the service
 * back to a JSON project file under the same layout path. ToSerializableObject wraps the service
 * in a project content entry for that path and adds each child descriptor of the loaded root as a
 * sub-content. Load must run before the output is built for any children to appear; with no root
 * loaded, the sub-content list gets nothing added.
 */
using System.Runtime.CompilerServices;

using Newtonsoft.Json;

using Cognex.Designer.ProjectConverter.Core;
using Cognex.Designer.ProjectConverter.DataContracts.Scripting.Internal;
using Cognex.Designer.ProjectConverter.DataContracts.HMI;
using Cognex.Designer.ProjectConverter.DataContracts.HMI.Internal;

namespace Cognex.Designer.ProjectConverter.Core.Services {
    public class UIService : IApplicationService, ICustomSerializable {
        private ScriptObjectCollection m_Scripts;
        private ScriptFolders m_ScriptFolders;
        private ElementDescriptor m_Parent;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(ProtoProjectFile file) {
            // Only the root descriptor is kept here; its children are read later, when the
            // serializable object is built.
            m_Parent = file.LoadObject<ElementDescriptor>("/HMI/Layout.moss");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save(JsonProjectFile file) {
            file.SaveObject(this, "/HMI/Layout.moss");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public object ToSerializableObject() {
            object obj = new DataContracts.Core.ProjectContent("/HMI/Layout.moss", "HMI user interface content.", this);

            // A null root means Load has not run or found nothing, so the content entry keeps only
            // what its constructor gives it.
            if (m_Parent != null) {
                foreach (var elementDescriptor in m_Parent.ChildDescriptors) {
                    (obj as DataContracts.Core.ProjectContent).SubContents.Add(elementDescriptor);
                }
            }

            return obj;
        }
    }
}
