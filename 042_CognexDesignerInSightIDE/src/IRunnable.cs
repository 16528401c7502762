namespace Cognex.Designer.Core
{
    /// <summary>
    /// A project component that a component runner can run (a sequence, a task, a standalone sheet).
    /// </summary>
    public interface IRunnable
    {
    }
}
