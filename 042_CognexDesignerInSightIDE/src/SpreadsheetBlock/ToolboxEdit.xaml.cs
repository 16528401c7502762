/*
 * Shows a function tree for the active spreadsheet editor's display and keeps the panel enabled
 * only while that display is live and its insert-function command is enabled. On a subject change,
 * handlers are detached, the tree and view model are attached if the display's InSight exists and
 * is not NotConnected, and handlers are then attached to the display, its insert-function command
 * and its InSight. If the InSight connects later, its state handler builds the tree. Trees are
 * cached per display and reused while that display keeps the same InSight.
 */
using Cognex.Designer.IDE.ToolWindows;
using Cognex.Extensions;
using Cognex.InSight;
using Cognex.InSight.Controls.Display;
using Cognex.InSight.Controls.Wpf;
using Cognex.InSight.Internal;
using System;
using System.Annotations;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;

namespace Cognex.Designer.InSight.IDE.SpreadsheetBlock
{
    public partial class ToolboxEdit : EditorContent
    {
        /// <summary>
        /// Keys are held weakly, so an entry neither keeps its display alive nor outlives it.
        /// </summary>
        private static readonly ConditionalWeakTable<SolmetorInSightDisplay, FunctionTreeEntry> FunctionTreeCache =
            new ConditionalWeakTable<SolmetorInSightDisplay, FunctionTreeEntry>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private async void OnToolboxDialogOpening()
        {
            // Need to get the dialog context to get any needed services
            var context = await TopLevelDialogContext.GetCurrentContext();
            // Runs after the await, so the context is set only once the lookup has completed.
            DialogContext.SetDialogContext(this, context);
        }

        [CanBeNull]
        internal SolmetorInSightDisplay CurrentDisplay
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                var activeEditor = ActiveEditor as SpreadsheetEditor;
                // Null when no editor is active, the editor is not a SpreadsheetEditor, or its
                // display is not a SolmetorInSightDisplay.
                return activeEditor?.Display as SolmetorInSightDisplay;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnSubjectChanged()
        {
            base.OnSubjectChanged();
            // Detaching before the attach below keeps repeated subject changes on the same display
            // from subscribing a handler twice.
            UnregisterDisplayEvents();
            var activeEditor = ActiveEditor as SpreadsheetEditor;
            // A missing display, a missing InSight or a NotConnected state clears the tree and
            // view model; any other state builds or reuses them.
            if (activeEditor?.Display?.InSight == null ||
                activeEditor.Display.InSight.State == SolmetorInSightState.NotConnected)
            {
                FunctionTreeListingHost.Content = null;
                PrimaryContent.DataContext = null;
            }
            else
            {
                RegisterForDisplayEvents(activeEditor.Display);
            }

            RegisterDisplayEventsForInsertFunction();
            // Recomputed on every subject change because the new display's state may differ from
            // the old one's.
            OnIsEnabledChanged();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterForDisplayEvents(SolmetorInSightDisplay display)
        {
            var entry = CreateViewModelAndView(display.InSight, display);
            
            FunctionTreeListingHost.Content = entry.View;
            PrimaryContent.DataContext = entry.ViewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RegisterDisplayEventsForInsertFunction()
        {
            var display = CurrentDisplay;
            if (display != null)
            {
                display.Edit.InsertFunction.EnabledChanged +=
                    OnInsertFunctionDisplayStateChanged;
            }

            if (display!=null)
                display.StateChanged += OnInsertFunctionDisplayStateChanged;
            if (display?.InSight != null)
                display.InSight.StateChanged += OnDisplayInSightStateChanged;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDisplayInSightStateChanged(object sender, SolmetorStateChangedEventArgs e)
        {
            if (PrimaryContent == null)
            {
                return;
            }

            var display = CurrentDisplay;
            if (display?.InSight == null)
            {
                return;
            }

            // A non-null DataContext means a tree is already attached, so only the first Connected
            // state after the panel was cleared builds one.
            if (PrimaryContent.DataContext != null)
            {
                return;
            }

            if (display.InSight.State == SolmetorInSightState.Connected)
            {
                RegisterForDisplayEvents(display);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterDisplayEvents()
        {
            var display = CurrentDisplay;
            if (display != null)
            {
                display.Edit.InsertFunction.EnabledChanged -=
                    OnInsertFunctionDisplayStateChanged;
            }

            if (display!=null)
                display.StateChanged -= OnInsertFunctionDisplayStateChanged;
            if (display?.InSight != null)
                display.InSight.StateChanged -= OnDisplayInSightStateChanged;

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnInsertFunctionDisplayStateChanged(object sender, EventArgs eventArgs)
        {
            OnIsEnabledChanged();

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnIsEnabledChanged()
        {
            // For example, a Live display whose insert-function command is disabled still leaves
            // the panel disabled.
            IsEnabled = (CurrentDisplay != null) && (CurrentDisplay.State == SolmetorDisplayState.Live) &&
                        CurrentDisplay.Edit.InsertFunction.Enabled;
        }

        private class FunctionTreeEntry
        {
            /// <summary>
            /// Held weakly so the cache does not keep an InSight alive through its display's entry.
            /// </summary>
            public WeakReference<SolmetorInSight> InSight;
            public FunctionTreeListing View;
            public FunctionTreeViewModel ViewModel;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static FunctionTreeEntry CreateViewModelAndView([NotNull]SolmetorInSight solmetorInSight, [NotNull]SolmetorInSightDisplay display)
        {
            if (FunctionTreeCache.TryGetValue(display, out var entry))
            {
                // An entry is reused only when it was built for this exact InSight instance;
                // otherwise it is stale and is dropped.
                if (ReferenceEquals(solmetorInSight, entry.InSight.GetValueOrDefault(null)))
                {
                    return entry;
                }

                // Removed first because ConditionalWeakTable.Add throws when the key is already
                // present.
                FunctionTreeCache.Remove(display);
            }

#pragma warning disable 693
            FunctionTreeViewModel viewModel = new FunctionTreeViewModel(
                solmetorInSight.FunctionTable,
                new InsertFunctionProvider(display, true),
                null,
                "");
#pragma warning restore 693
            // A NaN width leaves the width automatic, so the stretched listing fills its host.
            var functionTree = new FunctionTreeListing
            {
                DataContext = viewModel,
                Margin = new Thickness(0.0),
                HorizontalAlignment = HorizontalAlignment.Stretch,
                Width = double.NaN
            };

            entry = new FunctionTreeEntry
            {
                InSight = new WeakReference<SolmetorInSight>(solmetorInSight),
                View = functionTree,
                ViewModel = viewModel
            };
            // Later calls for this display return this entry until its InSight changes.
            FunctionTreeCache.Add(display, entry);

            return entry;
        }

    }
}
