/*
 * Menu action that opens the Playback tool window each time it runs. CanExecute always returns
 * true, so this class never disables it.
 */
using Cognex.Designer.Editor.Modes;
using Cognex.Designer.IDE.Documents;
using Cognex.Designer.IDE.MainMenu;
using Cognex.Designer.Sequences.IDE;
using System.Composition;

namespace Cognex.Designer.InSight.IDE.Actions.View
{
    [Export(typeof(IMenuAction))]
    class ShowPlaybackAction : MenuActionBase
    {
        /// <summary>
        /// Used by OnExecute to open the tool window.
        /// </summary>
        readonly IDocumentManager documentManager;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void OnExecute(object obj)
        {
            // Show Playback tool window
            documentManager.ShowToolWindow(Cognex.Sequences.PlaybackCommand.PlaybackToolWindow);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override bool CanExecute(object obj)
        {
            return true;
        }
    }
}
