/*
 * Maps the host's compilation results and severities onto the Alternet scripter's diagnostic
 * types. Also adds buttons and menu items with tooltips to WinForms toolstrips, returning each new
 * item so callers can keep it.
 */
using System;
using System.Windows.Forms;
using Alternet.Scripter;

namespace Cognex.VisionPro.ScriptEditor.CSharp
{
    internal static class Extensions
    {
        public static ScriptCompilationDiagnostic ToAlternet(this ScriptCompilationResult result)
        {
            return new ScriptCompilationDiagnostic
            {
                Code = result.Code,
                Column = result.Column,
                FileName = string.Empty,
                Kind = ToAlternet(result.Kind),
                Line = result.Line,
                Message = result.Description,
            };
        }

        public static ScriptCompilationDiagnosticKind ToAlternet(this ScriptCompilationDiagnosticType type)
        {
            switch (type)
            {
                case ScriptCompilationDiagnosticType.Error:
                    return ScriptCompilationDiagnosticKind.Error;
                case ScriptCompilationDiagnosticType.Warn:
                    return ScriptCompilationDiagnosticKind.Warning;
                case ScriptCompilationDiagnosticType.Info:
                    return ScriptCompilationDiagnosticKind.Info;
                case ScriptCompilationDiagnosticType.None:
                    // None has no matching kind and is reported as a warning.
                    return ScriptCompilationDiagnosticKind.Warning;
                // Only reachable with an out-of-range value, such as an integer cast to the enum.
                default: throw new NotSupportedException(string.Format("Unexpected value '{0}' in ScriptCompilationDiagnosticType", type));
            }
        }

        public static ToolStripButton AddItem(this ToolStrip toolbar, string tooltip, System.Drawing.Image image, EventHandler onClicked)
        {
            // Null text makes the button image-only, so the tooltip is its only label.
            ToolStripButton result = new ToolStripButton(null, image, onClicked);
            result.ToolTipText = tooltip;
            toolbar.Items.Add(result);

            return result;
        }

        public static ToolStripMenuItem AddItem(this ToolStripMenuItem menu, string text, System.Drawing.Image image, EventHandler onClicked, string tooltip = null)
        {
            ToolStripMenuItem result = new ToolStripMenuItem(text, image, onClicked);

            // With no tooltip given, AutoToolTip shows the item's text as its tooltip.
            if (tooltip == null)
            {
                result.AutoToolTip = true;
            }
            else
            {
                result.ToolTipText = tooltip;
            }

            menu.DropDownItems.Add(result);

            return result;
        }
    }
}
