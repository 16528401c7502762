/*
 * Exported through MEF as an IObjectEditor for blocks that implement ICollectionHandlerBlock.
 * CanOpen tests the subject's runtime interfaces, and Open relies on that test having passed. Open
 * shows CollectionSettingsWindow on the block's VisiblePins and assigns the edited settings back
 * only on OK.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors.Context
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Runtime.CompilerServices;

    using Cognex.Designer.Core;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.Sequences.Internal.Blocks.Collection;
    using Cognex.Designer.Sequences.Internal.Blocks.Helpers;
    using Cognex.Designer.Sequences.IDE.Internal.Windows;

    using NLog;

    // CollectionHandlerBlockEditor
    [Export(typeof(IObjectEditor))]
    public class CollectionHandlerBlockEditor : Cognex.Designer.IDE.Documents.IObjectEditor
    {
        #region IObjectEditor Members

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool CanOpen(IApplicationComponent subject, string path = "")
        {
            // A null subject throws here, because GetType is called on it directly.
            return subject.GetType().GetInterfaces().Contains(typeof(ICollectionHandlerBlock));
        }

        // Open
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Open(IApplicationComponent subject, string path = "")
        {
            // A subject without the interface makes handlerBlock null, and reading VisiblePins
            // then throws NullReferenceException, so CanOpen has to be checked first.
            var handlerBlock = subject as ICollectionHandlerBlock;

            // ReSharper disable once PossibleNullReferenceException
            var currentSettings = handlerBlock.VisiblePins;

            var window = new CollectionSettingsWindow(currentSettings);
            var result = window.ShowDialog();
            if (result.HasValue && result.Value)
            {
                handlerBlock.VisiblePins = window.Settings;
            }
        }

        #endregion
    }
}
