/*
 * Carries the uri of an existing project to open; NewCustomProjectData reuses it unchanged.
 */
namespace Cognex.Designer.Remote.Editor.ProjectData {
    using Cognex.Designer.Remote.Proxy.ProjectEditorService.Contract;

    using System;

    public class OpenProjectData : IProjectData {
                public Uri ProjectPath { get; set; }
    }
}
