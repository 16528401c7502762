namespace Cognex.Designer.Core.Project
{
    /// <summary>
    /// Folders of a project archive: the project content and the data of its large objects.
    /// </summary>
    public abstract class ProjectPathBase
    {
        public const string PROJECT_ROOT = "Project/";

        public const string RESOURCEDATA_ROOT = "ResourceData/";
    }

    /// <summary>
    /// Folders of a project archive that hold large objects: their data and their metadata.
    /// </summary>
    public abstract class LargeObjectPathBase : ProjectPathBase
    {
        public const string METADATA_ROOT = "MetaData/";
    }
}
