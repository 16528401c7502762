/*
 * Wraps a ScriptBlock for display, exposing its "VBScript" definition as a language name, a line
 * count and two truncated text previews. Update caches the block and that definition, moves the
 * ScriptsModified subscription onto the current block and raises change notifications for the
 * derived properties. The subscription's handler calls Update again, so edits to the block's
 * scripts refresh the previews. The text properties read only the cached definition, so they stay
 * empty until Update has run.
 */
using Cognex.Designer.Sequences.Internal.Blocks;
using System.Windows.Media;
using Cognex.Designer.IDE.Internal;
using Cognex.Designer.Themes.DarkStyle;
using System.Collections.Generic;
using Cognex.Designer.Scripting.Internal;
using System;
using System.Composition;
using System.Reflection;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel
{
    [Shared]
    [ExportAsBlockViewModel(typeof(IBlockViewModel), typeof(ScriptBlockViewModel), typeof(ScriptBlock))]
    public class ScriptBlockViewModel : BlockViewModel<ScriptBlock>
    {
        /// <summary>
        /// Block that holds the ScriptsModified subscription, kept so Update can detach from it
        /// before attaching to the current Model.
        /// </summary>
        private ScriptBlock _viewModelBlock;
        private IScriptDefinition _cachedScriptTextDefinition;
        private bool _isScriptTextExpanded;

        public ScriptBlockViewModel()
            : this(null)
        {
        }

        public ScriptBlockViewModel(ScriptBlock model)
            : base(model)
        {
            Model = model;
        }

        public string ScriptLanguage => _cachedScriptTextDefinition?.Language;

        public string ScriptCroppedText
        {
            get
            {
                const int maxCharacters = 30;
                // Integer division gives 30 / 6 = 5, so the cropped preview shows at most 5 lines
                // of 30 characters each.
                const int maxLines = maxCharacters / 6;
                return GetScriptTextInternal(maxCharacters, maxLines);
            }
        }

        public string ScriptText
        {
            get
            {
                const int maxCharacters = 255;
                const int maxLines = 30;
                return GetScriptTextInternal(maxCharacters, maxLines);
            }
        }

        public override ImageSource Icon
        {
            get { return AssemblyResourceLoader.GetImage("Resources/Icons/script.png", typeof(BlockViewModel<>).Assembly);  }
        }

        public override Color BackgroundColor
        {
            get { return ColorConstants.ScriptBlockBackgroundColor; }
        }

        /// <summary>
        /// Keeps the first maxLines lines and cuts each to maxCharacters. For a three-line script
        /// whose first line has 40 characters, limits 30 and 5 keep that line's first 30 characters
        /// and the other two lines whole, joined by Environment.NewLine.
        /// </summary>
        private string GetScriptTextInternal(int maxCharacters, int maxLines)
        {
            var lines = new List<string>();

            string[] scriptDefinitionLines = _cachedScriptTextDefinition?.ScriptText;
            // A missing definition, or one whose joined text is only whitespace, yields three
            // lines of 30 spaces, each followed by a newline, instead of an empty string.
            if (scriptDefinitionLines == null || string.Join(Environment.NewLine, scriptDefinitionLines).Trim().Length == 0)
            {
                return new string(' ', 30) + Environment.NewLine +
                       new string(' ', 30) + Environment.NewLine +
                       new string(' ', 30) + Environment.NewLine;
            }

            int allowedLines = Math.Min(scriptDefinitionLines.Length, maxLines);
            for (int i = 0; i < allowedLines; i++)
            {
                lines.Add(scriptDefinitionLines[i].Substring(0, Math.Min(scriptDefinitionLines[i].Length, maxCharacters)));
            }

            return string.Join(Environment.NewLine, lines.ToArray());
        }

        public bool IsScriptTextExpanded
        {
            get
            {
                return _isScriptTextExpanded;
            }
            set
            {
                _isScriptTextExpanded = value;
                // Toggling announces both IsScriptTextExpanded and ScriptText.
                OnPropertyChanged(nameof(IsScriptTextExpanded));
                OnPropertyChanged(nameof(ScriptText));
            }
        }

        public int LineCount { 
            get
            {
                // Counts all lines of the cached definition, not just those shown in a preview,
                // and returns 0 when there is no definition.
                var _blockScriptText = _cachedScriptTextDefinition?.ScriptText;
                var _lineCount = _blockScriptText?.Length;
                return _lineCount ?? 0;
            }
        }

        protected override void Update()
        {
            base.Update();

            // Detaching first keeps one subscription per block. Without it, each call would add
            // another handler to the same block, and a replaced block would keep calling back into
            // this view model.
            if (_viewModelBlock != null)
            {
                _viewModelBlock.ScriptsModified -= OnViewModelBlockScriptsModified;
            }

            _viewModelBlock = Model;
            _cachedScriptTextDefinition = Model?.GetDefinition("VBScript");

            if (_viewModelBlock != null)
            {
                _viewModelBlock.ScriptsModified += OnViewModelBlockScriptsModified;
            }
            
            OnPropertyChanged("ScriptText");
            OnPropertyChanged("ScriptCroppedText");
            OnPropertyChanged(nameof(LineCount));
            OnPropertyChanged(nameof(ScriptLanguage));
        }

        private void OnViewModelBlockScriptsModified(object sender, ScriptReferenceModifiedEventArgs e)
        {
            Update();
        }
    }
}
