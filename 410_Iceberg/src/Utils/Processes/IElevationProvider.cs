namespace Iceberg.Utils.Processes
{
    /// <summary>Whether the installer runs with administrator rights, and its restart with them.</summary>
    public interface IElevationProvider
    {
        void RestartApplicationElevated();

        bool IsElevated();
    }
}
