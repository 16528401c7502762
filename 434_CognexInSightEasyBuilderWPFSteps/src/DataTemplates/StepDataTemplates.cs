namespace Cognex.InSight.EasyBuilder.WPF.DataTemplates
{
    using System.Windows;

    /// <summary>
    /// A data template that the job builder exports for a step's main panel; the shell collects every export of this
    /// type and adds it to its resources, so a step view model shown in the main area gets its panel.
    /// </summary>
    public abstract class MainDataTemplateBase : DataTemplate
    {
    }

    /// <summary>
    /// A data template that the job builder exports for a step's context panel (the pane beside the main area).
    /// </summary>
    public abstract class ContextDataTemplateBase : DataTemplate
    {
    }

    /// <summary>
    /// Shows a <typeparamref name="TViewModel"/> in the main area with a new <typeparamref name="TView"/>.
    /// </summary>
    public abstract class MainDataTemplate<TViewModel, TView> : MainDataTemplateBase
        where TView : FrameworkElement
    {
        protected MainDataTemplate()
        {
            DataType = typeof(TViewModel);
            VisualTree = new FrameworkElementFactory(typeof(TView));
        }
    }

    /// <summary>
    /// Shows a <typeparamref name="TViewModel"/> in the context pane with a new <typeparamref name="TView"/>.
    /// </summary>
    public abstract class ContextDataTemplate<TViewModel, TView> : ContextDataTemplateBase
        where TView : FrameworkElement
    {
        protected ContextDataTemplate()
        {
            DataType = typeof(TViewModel);
            VisualTree = new FrameworkElementFactory(typeof(TView));
        }
    }
}
