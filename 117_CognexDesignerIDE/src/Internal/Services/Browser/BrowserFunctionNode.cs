/*
 * Shows a function as a non-deletable, draggable tree node with a fixed icon and a stored text.
 * Filtering excludes obsolete functions, those whose return type does not fit the requested data
 * types, and those whose path misses the search term. Dragging yields text built from path, return
 * type and arguments, and handle name changes refresh the shown text.
 */
using System;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Core.Functions.Internal;
using Cognex.Designer.Core.Internal;

namespace Cognex.Designer.IDE.Internal.Services.Browser
{
    internal class BrowserFunctionNode : BrowserBaseNode
    {
        private readonly FunctionDescriptor _functionDescriptor;
        private readonly Handle _handle;

        /// <summary>
        /// Holds the displayed text and is overwritten by every name-change event, even when no
        /// change notification is raised.
        /// </summary>
        private string _text;

        public Type ReturnType => _functionDescriptor.ReturnType;

        public string ArgumentsString
        {
            get
            {
                var arguments = string.Empty;
                if (_functionDescriptor.Arguments != null)
                {
                    var descriptorArguments = _functionDescriptor.Arguments;
                    for (var i = 0; i < descriptorArguments.Length; i++)
                    {
                        var argument = descriptorArguments[i];
                        arguments += $"{argument.Name} : {argument.TypeName}, ";
                    }

                    // Trims every trailing comma and space character, not just the final
                    // separator, so two arguments give "x : int, y : double" and an empty array
                    // gives an empty string.
                    arguments = arguments.TrimEnd(", ".ToCharArray());
                }
                return arguments;
            }
        }

        public override object Text => _text;

        public override object Icon => AssemblyResourceLoader.GetImage(
                                           new Uri("pack://application:,,,/Cognex.Imaging.Designer;component/DevEnv/IDE/Internal/Services/Images/Function.png"));

        /// <summary>
        /// Checks run in order and the first failure stops the rest, so only a node that passes all
        /// of them can return Match.
        /// </summary>
        public override FilterResult Filter(FilterSettings settings)
        {
            if (_functionDescriptor.IsObsolete)
            {
                return RecuseIfNeccessary();
            }

            if (settings.ExpectedToDataType != null && !TypeHelper.IsTypeCompatible(ReturnType, settings.ExpectedToDataType))
            {
                return RecuseIfNeccessary();
            }

            // Takes the arguments in the opposite order from the previous check.
            if (settings.ExpectedFromDataType != null && !TypeHelper.IsTypeCompatible(settings.ExpectedFromDataType, _functionDescriptor.ReturnType))
            {
                return RecuseIfNeccessary();
            }

            return settings.SearchTermMatches(Path) ? FilterResult.Match : RecuseIfNeccessary();
        }

        public override bool CanDrag(ICSharpCode.TreeView.SharpTreeNode[] nodes)
        {
            return true;
        }

        public override string GetDragText()
        {
            return $"Path=\"{Path}\"; ReturnType=\"{ReturnType}\"; Arguments=\"{ArgumentsString}\";";
        }

        public override bool CanDelete()
        {
            return false;
        }

        public override void OnRemoved()
        {
            if (_handle != null)
            {
                _handle.NameChanged -= NameChangedEvent;
            }
        }

        private void NameChangedEvent(object o, NameChangedEventArgs e)
        {
            // An out argument is always assigned, so _text changes even when this returns false.
            if (!NameChanged(e.PreviousName, e.CurrentName, out _text))
            {
                return;
            }

            RaisePropertyChanged("Text");
        }
    }
}
