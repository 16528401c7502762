/*
 * After services start, every registered VisionPro tool block is searched, including the tool
 * groups nested inside it, for scripts that hold an error text and also fail a temporary compile.
 * Each such script is logged as a warning with its dotted path. The other lifecycle hooks do
 * nothing.
 */
using Cognex.Designer.Core.Internal;
using Cognex.Diagnostics.Logging;
using Cognex.Designer.VisionPro.Interfaces;
using Cognex.VisionPro.ToolGroup;
using System;
using System.Collections.Generic;
using System.Composition;
using System.Linq;

namespace Cognex.Designer.VisionPro.IDE.Internal.Sequences {

    /// <summary>
    /// DevExtension to check if each ToolBlock has an error in the script.
    /// </summary>
    [Export(typeof(IDevExtension))]
    [Shared]
    public class ToolBlockScriptWarningExtension : IDevExtension {

        private static readonly ILogger _logger = LogManager.GetLogger(typeof(VisionProToolBlock));
        private readonly IRegister _register;

        [ImportingConstructor]
        public ToolBlockScriptWarningExtension(IRegister register) {
            _register = register;
        }

        public void PostDisplayed() {
        }

        public void PostServices() {
            List<Tuple<string, string>> errorTools = new List<Tuple<string, string>>();
            var allToolBlocks = _register.FindComponents<VisionProToolBlock>();
            foreach (VisionProToolBlock toolBlock in allToolBlocks) {
                // The block's handle name starts the dotted path that the recursion extends.
                errorTools.AddRange(FindScriptErrorTools(((VisionProToolBlock)toolBlock).CurrentToolBlock, toolBlock.Handle.Name));
            }
            if(errorTools.Count > 0) {
                foreach (Tuple<string, string> pair in errorTools) {
                    // Each warning reads "(path)", then a new line, then the script's error text.
                    _logger.Warn("(" + pair.Item1 + ")" + Environment.NewLine + pair.Item2);
                }
            }
        }

        /// <summary>
        /// Recursive function to iterate over the ToolGroup tools and look if there is a script error.
        /// </summary>
        private IEnumerable<Tuple<string, string>> FindScriptErrorTools(CogToolGroup toolGroup, string path) {
            // A stored error text alone is not reported: because of short-circuiting, TempCompile
            // runs only when an error text exists, and the group counts only if that compile also
            // fails.
            if (!string.IsNullOrEmpty(toolGroup.ScriptError) && !toolGroup.Script.TempCompile()) {
                yield return new Tuple<string, string>(path, toolGroup.ScriptError);
            }
            // A group with an empty name adds its type name instead. For example, an unnamed group
            // in block "Inspect" gives its children the path "Inspect.CogToolBlock", while the
            // group's own error is reported under "Inspect".
            string childPath = path + "." + (string.IsNullOrEmpty(toolGroup.Name) ? toolGroup.GetType().Name : toolGroup.Name);
            // Only children that are tool groups are searched; other tools have no script here and
            // are skipped.
            foreach (var tool in toolGroup.Tools.OfType<CogToolGroup>()) {
                foreach (var item in FindScriptErrorTools(tool, childPath)) {
                    yield return item;
                }
            }
        }

        public void PreDisplayed() {
        }

        public void PreShuttingDown() {
        }
    }
}
