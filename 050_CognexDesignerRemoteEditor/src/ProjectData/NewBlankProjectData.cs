/*
 * Data classes describing a project to create or open, keyed by a location uri.
 */
namespace Cognex.Designer.Remote.Editor.ProjectData {
    using System;

    public class NewBlankProjectData : IProjectData {
                public Uri ProjectPath { get; set; }
    }
}
