namespace Cognex.Designer.IDE.Internal
{
    /// <summary>
    /// Makes the runner for a component, or null when the component is not supported.
    /// </summary>
    public interface IComponentRunnerFactory
    {
        IComponentRunner CreateComponentRunner(global::Cognex.Designer.Core.IRunnable component);
    }
}
