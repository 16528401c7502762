namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Runs one component (a sequence, a task, a standalone sheet) once.
    /// </summary>
    public interface IComponentRunner
    {
        global::System.Threading.Tasks.Task Run();
    }
}
