/*
 * Provides the editor view for one sequence: it shows the sequence's blocks on a surface, handles
 * selection, keyboard shortcuts and context menus, runs the sequence, and pans and zooms the view.
 * A new subject causes SetupSequence to build a BlockManager and SelectionManager over the surface
 * and bind both to the sequence. A null subject leads to Dispose. When a run finishes, the
 * sequence's completion event is queued onto the UI thread, where each executed or ignored block's
 * item shows its status and a marker shows where execution stopped. A pan request made before the
 * editor is loaded is kept and carried out on load or activation.
 */
namespace Cognex.Designer.Sequences.IDE.Internal.Editors {
    using Cognex.Designer.Core;
    using Cognex.Designer.Core.Internal;
    using Cognex.Designer.Core.Internal.Process;
    using Cognex.Designer.Core.ObjectModel;
    using Cognex.Designer.IDE;
    using Cognex.Designer.IDE.Actions;
    using Cognex.Designer.IDE.Documents;
    using Cognex.Designer.IDE.Explorer;
    using Cognex.Designer.IDE.Internal;
    using Cognex.Designer.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Internal.Actions;
    using Cognex.Designer.Sequences.IDE.Internal.Editors.Controls;
    using Cognex.Designer.Sequences.IDE.Internal.Explorer;
    using Cognex.Designer.Sequences.Internal;
    using Cognex.Designer.Sequences.Internal.Blocks;
    using Cognex.Designer.Sequences.Internal.Regions;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media;
    
    /// <summary>
    /// Interaction logic for SequenceEditor.xaml
    /// </summary>
    internal partial class SequenceEditor : DocumentEditor, IDisposable {
        #region Members
        
        /// <summary>
        /// Set only through the Sequence property, so the SequenceComplete handler moves with it.
        /// </summary>
        private Sequence sequence;
        private BlockManager blockManager;
        /// <summary>
        /// Current scale of the surface, kept between 0.1 and 10 by SetZoomRatio.
        /// </summary>
        private double zoomLevel = 1.0;
        private bool disposed = false;
        private bool panningInProgress = false;
        /// <summary>
        /// A pending pan target. It is kept while the editor is not loaded and is cleared once
        /// InternalGoToBlock has run for it.
        /// </summary>
        private IBlock panToBlock;
        private SelectionManager selectionManager;
        /// <summary>
        /// Queued onto the dispatcher by OnSequenceComplete. It is created in SetupSequence and
        /// cleared on dispose.
        /// </summary>
        private Action<SequenceCompleteEventArgs> updateTimeTakenAction;
        /// <summary>
        /// The BlockItem found under the last mouse press, or null if there was none. It is used as
        /// the context menu's placement target.
        /// </summary>
        private BlockItem rightClickMenuItem;
        /// <summary>
        /// Position of the last menu-opening mouse release, in blockSurface coordinates.
        /// </summary>
        private Point rightClickUpPosition;
        /// <summary>
        /// Position of the last press in topLevelHost coordinates. OnViewMouseUp compares against
        /// it to tell a click from a drag.
        /// </summary>
        private Point mouseDownPoint;
        
        #endregion
        
        #region Properties

        /// <summary>
        /// Gets whether the sequence is still running
        /// </summary>
        public bool SequenceIsRunning {
            get {
                return this.Sequence.IsRunning;
            }
        }
        #endregion
        
        #region Methods

        /// <summary>
        /// Executes the sequence
        /// </summary>
        public void RunSequence() {
            // The button stays disabled and test mode stays on until the continuation below undoes
            // both on the UI thread.
            this.btnRun.IsEnabled = false;
            this.selectionManager.TestModeActive = true;
            // Execute runs on a task, so the UI thread stays free while the sequence runs. The
            // continuation runs once the task ends, whether Execute returned or threw.
            TaskManager.StartNew(() => {
                this.Sequence.Execute();
            }, "Starting Test Mode").ContinueWith(task => {
                // The continuation runs off the UI thread, so control updates are marshalled
                // through the Dispatcher. The disposed check skips them if the editor was torn
                // down during the run.
                this.Dispatcher.Invoke(() => {
                    if (this.disposed) {
                        return;
                    }
                    this.btnRun.IsEnabled = true;
                    this.selectionManager.TestModeActive = false;
                });
            });
        }
        
        /// <summary>
        /// Returns the editors <see cref="BlockManager"/>
        /// </summary>
        /// <returns></returns>
        public BlockManager GetBlockManager() {
            return this.blockManager;
        }
        
        /// <summary>
        /// Returns the location the last right click happened
        /// </summary>
        /// <returns></returns>
        public Point GetLastRightClickUpPositionOnCanvas() {
            return this.rightClickUpPosition;
        }
        
        /// <summary>
        /// Navigates to the a specific <see cref="IBlock"/>
        /// </summary>
        /// <param name="block"></param>
        public void GoToBlock(IBlock block) {
            // Stored first so that, if the editor is not yet loaded, OnLoad or OnActiveSet can
            // carry out the pan later.
            this.panToBlock = block;
            this.InternalGoToBlock(this.panToBlock);
        }
        #endregion
        
        #region IDisposable Support
        /// <summary>
        /// Disposes the editor
        /// </summary>
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        
        /// <summary>
        /// Tries to focus the editor
        /// </summary>
        public void TakeFocus() {
            this.Focus();
            Keyboard.Focus(this);
        }
        
        /// <summary>
        /// Subject property
        /// </summary>
        protected override void OnSubjectChanged() {
            base.OnSubjectChanged();
            // A cleared subject detaches the event handler through the Sequence setter and
            // releases the managers. A later non-null subject rebuilds them in SetupSequence.
            if ((null == base.Subject)) {
                btnParent.Visibility = Visibility.Collapsed;
                this.Sequence = null;
                this.Dispose();
                return;
            }
            this.SetupSequence();
            // The parent button is shown only for a SubSequence, which matches the checks in
            // OpenParentSequence.
            btnParent.Visibility = (base.Subject is SubSequence) ? Visibility.Visible : Visibility.Collapsed;
        }
        
        /// <summary>
        /// Override test mode changed so it doesn't affect what we have on screen
        /// </summary>
        /// <returns></returns>
        protected override bool GetIsVisibleInTestMode() {
            return true;
        }
        
        // 117's DocumentEditor tells of the mode, not of test mode: any mode but Program is test mode here.
        protected override void OnDevEnvModeChanged(object sender, Cognex.Designer.Editor.Modes.DevEnvModeChangedEventArgs args) {
            this.selectionManager.TestModeActive = args.Mode != Cognex.Designer.Editor.Modes.DevEnvMode.Program;
            // Running from this editor is allowed only in Program mode.
            this.btnRun.IsEnabled = args.Mode == Cognex.Designer.Editor.Modes.DevEnvMode.Program;
        }
        
        protected override void OnActiveSet() {
            base.OnActiveSet();
            // Registers this editor with BlockSelection, then takes keyboard focus so the
            // shortcuts in OnPreviewKeyDown reach it.
            BlockSelection.SelectEditor(this);
            this.TakeFocus();
            // Carries out any pan requested by GoToBlock before the editor could do it.
            this.InternalGoToBlock(this.panToBlock);
        }
        
        protected virtual void Dispose(bool disposing) {
            // Repeated calls do nothing until SetupSequence resets the flag for a new subject.
            if (this.disposed) {
                return;
            }
            if (disposing) {
                this.selectionManager.Dispose();
                // Detaches the block manager from the sequence and updates it, so the surface is
                // refreshed without a sequence before the manager is dropped.
                this.blockManager.Sequence = null;
                this.blockManager.Update();
            }
            // Going through the property setter unsubscribes OnSequenceComplete from the old
            // sequence.
            this.Sequence = null;
            this.blockManager = null;
            this.selectionManager = null;
            this.updateTimeTakenAction = null;
            this.disposed = true;
        }
        
        #region Events
        
        private void OnLoad(object sender, RoutedEventArgs e) {
            // A GoToBlock request made before load is carried out now that sizes are known.
            this.InternalGoToBlock(this.panToBlock);
            if (this.panningInProgress) {
                this.ZoomToFitEntireSequence();
            }
            this.panningInProgress = false;

            if (!this.Focusable || !this.IsEnabled) {
                return;
            }
            DependencyObject scope = FocusManager.GetFocusScope(this);
            // Focus is moved to the editor only when nothing in its focus scope has focus yet, so
            // focus held by another element is not taken.
            if (null == FocusManager.GetFocusedElement(scope)) {
                FocusManager.SetFocusedElement(scope, this);
            }
        }
        
        /// <summary>
        /// Handles the keyboard shortcuts of the editor
        /// </summary>
        private void OnPreviewKeyDown(object sender, KeyEventArgs e) {
            // The Control test is a bit mask, so Ctrl combined with other modifiers, such as
            // Ctrl+Shift+X, also matches. Each handled shortcut sets Handled, which stops further
            // routing of the key.
            if((e.Key==Key.X)&&((Keyboard.Modifiers & ModifierKeys.Control)>0)) {
                Cognex.Designer.Sequences.IDE.Internal.Actions.Edit.Cut();
                e.Handled = true;
                return;
            }	
            if((e.Key==Key.C)&&((Keyboard.Modifiers & ModifierKeys.Control)>0)) {
                Cognex.Designer.Sequences.IDE.Internal.Actions.Edit.Copy();
                e.Handled = true;
                return;
            }	
            if((e.Key==Key.V)&&((Keyboard.Modifiers & ModifierKeys.Control)>0)) {
                // Paste is called with no location, unlike a menu paste, which can read
                // GetLastRightClickUpPositionOnCanvas.
                Point? pasteLocation=null;
                Cognex.Designer.Sequences.IDE.Internal.Actions.Edit.Paste(pasteLocation);                    
                e.Handled = true;
                return;
            }                                  
            if(e.Key==Key.Delete) {
                Cognex.Designer.Sequences.IDE.Internal.Actions.Edit.Delete();
                e.Handled = true;
                return;
            }										
            if(e.Key==Key.F6) {
                // While test mode is active, F6 is left unhandled and continues routing.
                if(Cognex.Designer.IDE.Internal.Actions.Project.TestModeActive) {
                    return;
                } 
                this.RunSequence();
                e.Handled = true;
                return;
            }
        }

        private void OnRunMouseDown(object sender, MouseButtonEventArgs e) {
            this.RunSequence();
        }
        
        private void OnViewMouseDown(object sender, MouseButtonEventArgs e) {
            // Recorded before any early return, so OnViewMouseUp can always compare against this
            // press.
            this.mouseDownPoint = e.GetPosition(this.topLevelHost);
            FrameworkElement frameworkElement = (e.OriginalSource as FrameworkElement);
            if ((null == frameworkElement)) {
                return;
            }
            // Finds the BlockItem enclosing the pressed element. If there is none, the selection
            // is left as it is.
            this.rightClickMenuItem = ((BlockItem)(ElementTreeHelper.GetElement(frameworkElement, false)));
            if ((null == this.rightClickMenuItem)) {
                return;
            }
            // Pressing a block that is already part of a multi-selection keeps the group. Pressing
            // any other block replaces the selection with that block.
            if (!BlockSelection.Multiple.Contains(this.rightClickMenuItem)) {
                BlockSelection.ClearSelection();
            }
            BlockSelection.SelectBlock(this.rightClickMenuItem);
        }
        
        private void OnViewMouseUp(object sender, MouseButtonEventArgs e) {            
            var point = e.GetPosition(this.topLevelHost);

            // A squared distance over 1 counts as a drag, and no menu opens. For example, a move
            // of (1,1) gives 2, so no menu; a move of (1,0) gives 1, so the menu opens.
            if((point-this.mouseDownPoint).LengthSquared>1) { //if not just a mouse click
                return;
            }

            if (Host.RunTimeEnabled) {
                return;
            }
            List<IBaseNode> nodes = new List<IBaseNode>();
            nodes.AddRange(this.GetSelectedNodes());
            // With nothing selected, the menu is built for the sequence itself.
            if (!nodes.Any()) {
                nodes.Add(new SubjectNodeWrapper(this.sequence));
            }
            ContextMenu menu = ((ContextMenu)(ContextMenuProvider.CreateMenu(nodes.ToArray())));
            if ((null == menu)) {
                return;
            }
            // Saved so that actions invoked from the menu can read the click point through
            // GetLastRightClickUpPositionOnCanvas.
            this.rightClickUpPosition = e.GetPosition(this.blockSurface);
            menu.PlacementTarget = this.rightClickMenuItem;
            menu.IsOpen = true;
        }
        #endregion        

		#region Internal Methods
        
        /// <summary>
        /// Gets or sets the edited sequence
        /// </summary>
        private Sequence Sequence {
            get {
                return this.sequence;
            }
            set {
                // The handler is unhooked from the old sequence before the swap, so a replaced
                // sequence's completions no longer update this editor.
                if ((this.sequence != null)) {
                    this.sequence.SequenceComplete -= new System.EventHandler<SequenceCompleteEventArgs>(this.OnSequenceComplete);
                }
                this.sequence = value;
                if ((this.sequence != null)) {
                    this.sequence.SequenceComplete += new System.EventHandler<SequenceCompleteEventArgs>(this.OnSequenceComplete);
                }
            }
        }
        
        /// <summary>
        /// Sets up a new sequence in the designer
        /// </summary>
        private void SetupSequence() {
            // The previous selection manager is disposed before it is replaced, so a subject
            // change does not leave it active.
            if (this.selectionManager != null) {
                this.selectionManager.Dispose();
            }
            // Reset so that an editor disposed by a null subject can be used again for a new one.
            this.disposed = false;
            this.blockManager = new BlockManager(this.blockSurface);
            this.selectionManager = new SelectionManager(this, this.blockManager);
            this.updateTimeTakenAction = new Action<SequenceCompleteEventArgs>(this.OnSequenceCompleteRun);
            // The subject is cast to Sequence, so a subject of any other type throws an invalid
            // cast exception here.
            this.Sequence = ((Sequence)(base.Subject));
            this.blockManager.Sequence = this.Sequence;
            this.selectionManager.Sequence = this.Sequence;
            this.blockManager.Update();
        }

        /// <summary>
        /// Returns the selected nodes together with the links between selected blocks
        /// </summary>
        /// <returns></returns>
        private IEnumerable<IBaseNode> GetSelectedNodes() {
            // Starts from the selected blocks. Links are then added only when both of their ends
            // are among them.
            List<IBaseNode> nodes = BlockSelection.Multiple.OfType<IBaseNode>().ToList();
            foreach (SequenceLink link in this.Sequence.Links) {
                // Ends are matched by reference against each node's Subject. For example, with
                // blocks A and B selected, a link A→B is added, but B→C is not.
                bool sourceSelected = nodes.Any(node => object.ReferenceEquals(node.Subject, link.Source));
                bool destinationSelected = nodes.Any(node => object.ReferenceEquals(node.Subject, link.Destination));
                if (sourceSelected && destinationSelected) {
                    nodes.Add(new SubjectNodeWrapper(link));
                }
            }
            return nodes;
        }
        
        /// <summary>
        /// Marks a region and all below it
        /// </summary>
        /// <param name="b"></param>
        private void MarkRegion(ControlRegion b) {
            // Shows the region's own status, then each child's status. Recursion into nested
            // regions marks every level beneath it.
            BlockItem bi = ((BlockItem)(this.blockManager.GetBlockItem(b)));
            bi.ShowStatus(b.Status);
            foreach (IBlock block in b.Blocks) {
                BlockItem item = ((BlockItem)(this.blockManager.GetBlockItem(block)));
                item.ShowStatus(block.Status);
                ControlRegion testBlock = (block as ControlRegion);
                if ((null != testBlock)) {
                    this.MarkRegion(testBlock);
                }
            }
        }
        
        /// <summary>
        /// Update the blocks to match results
        /// </summary>
        /// <param name="e"></param>
        private void OnSequenceCompleteRun(SequenceCompleteEventArgs e) {
            BlockItem item;
            ControlRegion region;
            // After dispose or a null subject, the Sequence is null, and a completion queued
            // earlier does nothing.
            if ((null == this.Sequence)) {
                return;
            }
            if (null != this.Sequence.Status) {
                this.lblTimeTaken.Content = string.Format("Time: {0:0.000} ms", this.Sequence.Status.ProcessingTime);
            }
            // Executed regions are marked through MarkRegion down to every nested level.
            foreach (IBlock block in e.Results.ExecutedBlocks) {
                item = ((BlockItem)(this.blockManager.GetBlockItem(block)));
                item.ShowStatus(block.Status);
                region = (block as ControlRegion);
                if ((null != region)) {
                    this.MarkRegion(region);
                }
            }
            // update all blocks that were skipped over or disabled
            foreach (IBlock block in e.Results.IgnoredBlocks) {
                item = ((BlockItem)(this.blockManager.GetBlockItem(block)));
                item.ShowStatusDisabled(block.Status);
                region = (block as ControlRegion);
                if ((null != region)) {
                    // Only the direct children of an ignored region are greyed out; regions nested
                    // deeper are not visited here.
                    foreach (IBlock child in region.Blocks) {
                        BlockItem childItem = ((BlockItem)(this.blockManager.GetBlockItem(child)));
                        childItem.ShowStatusDisabled(child.Status);
                    }
                }
            }
            if (e.Results.IsComplete) {
                // sequence completed successfully (no break points, exceptions, etc.)
                this.breakPoint.Visibility = Visibility.Hidden;
            }
            else {
                // sequence stopped due to break point or exception
                Panel.SetZIndex(this.breakPoint, -10);
                // The marker becomes a vertical line at the break's X position, spanning ±10000 so
                // it covers the visible height at any pan. A Z index of -10 keeps it behind the
                // blocks.
                this.breakPoint.X1 = e.Results.ExecutionBreak;
                this.breakPoint.X2 = e.Results.ExecutionBreak;
                this.breakPoint.Y1 = -10000;
                this.breakPoint.Y2 = 10000;
                this.breakPoint.Stroke = Brushes.Red;
                this.breakPoint.Visibility = Visibility.Visible;
            }
        }

        #region Pan and Zoom
        /// <summary>
        /// Callback for the completion of the sequence. It updates the UI.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnSequenceComplete(object sender, SequenceCompleteEventArgs e) {
            // BeginInvoke queues the update on the label's dispatcher without waiting. This means
            // the event can be raised from the thread running the sequence without touching
            // controls off their thread.
            this.lblTimeTaken.Dispatcher.BeginInvoke(this.updateTimeTakenAction, new object[] {
                        e});
        }

        #region Zoom Events        
        /// <summary>
        /// Handler of the zoom ratio buttons
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoomOut_Click(object sender, RoutedEventArgs e) {
            // Divides by about √2, so two clicks halve the zoom. zoomIn multiplies by the same
            // factor, so two clicks double it.
            this.SetZoomRatio(this.zoomLevel / 1.4142135381698608);
        }

        private void zoomIn_Click(object sender, RoutedEventArgs e) {
            this.SetZoomRatio(this.zoomLevel * 1.4142135381698608);            
        }

        private void btnZoom100Percent_Click(object sender, RoutedEventArgs e) {
            this.ZoomToFitEntireSequence();           
        }

        /// <summary>
        /// Handles mouse wheel zooming
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMouseWheel(object sender, MouseWheelEventArgs e) {
            // The division is integer division, so one wheel notch of 120 gives 1 and a factor of
            // 1.25, and -120 gives 0.8. A delta of 60 gives 0, which leaves the zoom unchanged,
            // and SetZoomRatio returns early.
            this.SetZoomRatio(this.zoomLevel * Math.Pow(1.25, e.Delta / 100));
        }

        private void SetZoomRatio(double zoomFactor) {            
            // Because zoomLevel is set before zoom.Value, the slider's ValueChanged call back into
            // this method meets this equality test and returns.
            if (zoomFactor == this.zoomLevel) {
                return;
            }

            // Clamps to the 0.1 to 10 range. NaN fails both comparisons, so it reaches the final
            // branch and is ignored.
            if (zoomFactor < 0.1) {
                zoomFactor = 0.1;
            }
            else if (zoomFactor > 10) {
                zoomFactor = 10;
            }
            else if (double.IsNaN(zoomFactor)) {
                return;
            }

            this.zoomLevel = zoomFactor;         
            this.scaleTrans.ScaleX = zoomFactor;
            this.scaleTrans.ScaleY = zoomFactor;
            // Setting the slider raises zoom_ValueChanged with the same value. That call returns
            // early because zoomLevel already matches.
            this.zoom.Value = zoomFactor;
            this.lblZoom.Content = string.Format("Zoom: {0:0}%", zoomFactor * 100);
        }

        /// <summary>
        /// Handle one way binding and 2-way binding between the slider and zoom factor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void zoom_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e) {
            // Slider changes are ignored until the editor is loaded.
            if (!this.IsLoaded)
                return;                       
            this.SetZoomRatio(this.zoom.Value);
        }
        #endregion //Zoom Events

        /// <summary>
        /// A function to pan a target element in a canvas to the center
        /// of the host, if the editor is loaded.
        /// In addition to this, it calls SetZoomRatio(2) to zoom on the target.
        /// </summary>
        /// <param name="b"></param>
        private void InternalGoToBlock(IBlock b) {
            if (b == null)
                return;
            // If the editor is not loaded, this returns before the try block, so panToBlock stays
            // set for OnLoad or OnActiveSet.
            if (!this.IsLoaded)
                return;
            // The translation puts the block's offset at the middle of the host, using the host's
            // current size. For example, with a block at (300,100) and an 800×600 host, the
            // translation is (100,200).
            try {
                // Center the target at the current zoom level
                this.translateTrans.X = -b.OffsetX + this.topLevelHost.ActualWidth / 2;
                this.translateTrans.Y = -b.OffsetY + this.topLevelHost.ActualHeight / 2;

                // Finally zoom to a factor of two
                this.SetZoomRatio(2);
                this.panningInProgress = false;
            }
            finally {
                // Clears the pending target even if the pan throws, so it is not retried.
                this.panToBlock = null;
            }            
        }

        #region Helper Functions

        /// <summary>
        /// Helper function that zooms once with the center of zooming action being the center of the blocks in the sequence.
        /// </summary>
        private void ZoomToFitEntireSequence() {
            if (this.Sequence == null) {
                return;
            }

            else if (this.Sequence.Blocks.Count() <= 1) {
                return;
            }

            double ActualTransX;
            double ActualTransY;

            // The translation centres the view on the mean block position, not on the midpoint of
            // their extent.
            double avgX = this.Sequence.Blocks.Average(block => block.OffsetX);
            double avgY = this.Sequence.Blocks.Average(block => block.OffsetY);
            double cornerX1 = this.Sequence.Blocks.Max(block => block.OffsetX) - this.Sequence.Blocks.Min(block => block.OffsetX);
            double cornerY1 = this.Sequence.Blocks.Max(block => block.OffsetY) - this.Sequence.Blocks.Min(block => block.OffsetY);
            double cornerX2 = this.topLevelHost.ActualWidth / 2;
            double cornerY2 = this.topLevelHost.ActualHeight / 2;
            // Each ratio is half the host size divided by the block spread on that axis. For
            // example, an 800-wide host with blocks spanning 400 in X gives 1, and a 600-high host
            // with a 200 spread in Y gives 1.5.
            double zoomRationX = cornerX2 / cornerX1;
            double zoomRationY = cornerY2 / cornerY1;

            ActualTransX = -avgX + this.topLevelHost.ActualWidth / 2;
            ActualTransY = -avgY + this.topLevelHost.ActualHeight / 2;
            this.translateTrans.X = ActualTransX;
            this.translateTrans.Y = ActualTransY;

            // The two axis ratios are averaged, giving 1.25 in the example above. The ratio is
            // applied only when it lies strictly between 0.2 and 4. When all blocks share one
            // coordinate, the ratio is infinite and the zoom is left unchanged, while the view is
            // still centred.
            double zoomRatio = (zoomRationX + zoomRationY) / 2.0;
            if ((zoomRatio > 0.2) & (zoomRatio < 4.0)) {
                this.SetZoomRatio(zoomRatio);
            }
        }
        #endregion //Helper functions

        #endregion //Pan and Zoom
        #endregion //Internal Methodsr


        private void OpenParentSequence(object sender, RoutedEventArgs e) {
           
            // The parent is opened only when the subject is a SubSequence whose parent exists and
            // is itself a Sequence.
            SubSequence curr_seq = this.Subject as SubSequence;

            if (curr_seq == null)
                return;
            else if (curr_seq.Parent == null)
                return;
            else if (!(curr_seq.Parent is Sequence))
                return;
            // Opens the parent through DocumentManager with an empty string as the second
            // argument, rather than navigating within this editor.
            DocumentManager.OpenEditor(((IApplicationComponent)(curr_seq.Parent)), string.Empty);
        }
    }
}
