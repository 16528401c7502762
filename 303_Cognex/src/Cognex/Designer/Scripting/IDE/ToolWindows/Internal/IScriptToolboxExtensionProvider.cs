/*
 * Declares a provider that reports whether it supports a component and, given a mode provider and
 * that component, returns an array of script toolbox extensions.
 */
using Cognex.Designer.Core;
using Cognex.Designer.Editor.Modes;

namespace Cognex.Designer.Scripting.IDE.ToolWindows.Internal
{
    public interface IScriptToolboxExtensionProvider
    {
        bool IsSupported(IApplicationComponent component);
        ScriptToolboxExtension[] GetExtensions(IDevEnvModeProvider modeProvider, IApplicationComponent component);
    }
}
