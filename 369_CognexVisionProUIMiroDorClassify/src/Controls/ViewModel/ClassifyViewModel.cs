using System.Windows;
using MivaNix;
using MivaNix.MiroDor;
using Cognex.VisionProUI.Controls.Internal.ViewModels;

namespace Cognex.VisionProUI.MiroDor.Classify.Controls.Controls.ViewModel
{
    /// <summary>
    /// The base of the classify editor's tab view models: a view model over the classify tool being edited and its
    /// pattern (whose changes reach OnPatternValuesChanged), with the editor's view model that owns it (its long
    /// operations, error dialogs and window). No part held it: written from its callers, with only what they use.
    /// </summary>
    public class ClassifyViewModel : EditBaseViewModel<ClassifyTool>
    {
        private ClassifyPattern _pattern;

        /// <summary>The editor's view model that holds this tab (set by the editor's view model).</summary>
        public ToolEditBaseViewModel<ClassifyTool> Parent { get; set; }

        /// <summary>The editor's window, the owner of the dialogs that the tab opens.</summary>
        public Window Window => Parent?.Window;

        /// <summary>The pattern of the subject, or null.</summary>
        public ClassifyPattern Pattern => _pattern;

        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            UpdatePattern();
        }

        protected override void OnSubjectValuesChanged(object sender, ChangedEventArgs e)
        {
            base.OnSubjectValuesChanged(sender, e);
            if ((e.StateFlags & ClassifyTool.SfPattern) != 0)
                UpdatePattern();
        }

        /// <summary>Called when the subject's pattern raises Changed.</summary>
        protected virtual void OnPatternValuesChanged(object sender, ChangedEventArgs args)
        {
        }

        private void UpdatePattern()
        {
            ClassifyPattern pattern = Subject?.Pattern;
            if (ReferenceEquals(pattern, _pattern))
                return;
            if (_pattern != null)
                _pattern.Changed -= Pattern_Changed;
            _pattern = pattern;
            if (_pattern != null)
                _pattern.Changed += Pattern_Changed;
            OnPropertyChanged(nameof(Pattern));
        }

        private void Pattern_Changed(object sender, ChangedEventArgs e)
        {
            OnPatternValuesChanged(sender, e);
        }
    }
}
