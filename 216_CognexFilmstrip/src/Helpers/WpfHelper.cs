namespace Cognex.Filmstrip.Helpers
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Media;
    using System.Windows.Threading;

    public static class WpfHelper
    {
        /// <summary>
        /// A single cached delegate avoids allocating a new one on each DoEvents call.
        /// </summary>
        private static readonly DispatcherOperationCallback _exitFrameCallback = new DispatcherOperationCallback(ExitFrame);

        private static object ExitFrame(object state)
        {
            var frame = state as DispatcherFrame;

            if (frame != null)
            {
                // Clearing Continue makes PushFrame return once this callback runs.
                frame.Continue = false;
            }

            return null;
        }

        /// <summary>
        /// Determines whether this instance is in design mode.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is in design mode; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsInDesignMode()
        {
            // This reads the registered default value of the design-mode property rather than a
            // per-element value, so it reflects the process as a whole, such as running inside a
            // designer.
            return (bool)DesignerProperties.IsInDesignModeProperty.GetMetadata(typeof(DependencyObject)).DefaultValue;
        }

        /// <summary>
        /// Used to process the WPF Dispatcher events as a result of pushing the WPF Dispatcher.
        /// </summary>
        public static void DoEvents()
        {
            var frame = new DispatcherFrame();

            // Background priority runs below input and render work, so everything queued at higher
            // priority is processed before the frame exits.
            var exitOperation = Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                    _exitFrameCallback, frame);

            // Pump the dispatcher loop
            Dispatcher.PushFrame(frame);

            // If the frame exited for another reason, the pending exit operation is aborted so it
            // does not run later against a finished frame.
            if (exitOperation.Status != DispatcherOperationStatus.Completed)
            {
                exitOperation.Abort();
            }
        }

        /// <summary>
        /// Traverses logical tree upwards till a parent of a given type is found
        /// </summary>
        public static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            // Returns null for a null child, so the search ends at the root without throwing.
            var parentObject = GetParentObject(child);

            if (parentObject == null)
            {
                return null;
            }

            if (parentObject is T parent)
            {
                return parent;
            }

            // Recursion continues until a match or the root, so depth is bounded by the height of
            // the tree.
            return TryFindParent<T>(parentObject);
        }

        /// <summary>
        /// This method is an alternative to WPF's
        /// <see cref="VisualTreeHelper.GetParent"/> method, which also
        /// supports content elements. Keep in mind that for content element,
        /// this method falls back to the logical tree of the element.
        /// </summary>
        public static DependencyObject GetParentObject(this DependencyObject child)
        {
            if (child == null)
            {
                return null;
            }

            //handle content elements separately
            if (child is ContentElement contentElement)
            {
                // Content elements have no visual parent, so the content host is tried first.
                var parent = ContentOperations.GetParent(contentElement);

                if (parent != null)
                {
                    return parent;
                }

                return contentElement is FrameworkContentElement fce ? fce.Parent : null;
            }

            if (child is FrameworkElement frameworkElement)
            {
                // The logical parent is preferred; templated elements with no logical parent fall
                // through to the visual tree.
                var parent = frameworkElement.Parent;

                if (parent != null)
                {
                    return parent;
                }
            }

            //otherwise fall back to the visual tree
            return VisualTreeHelper.GetParent(child);
        }

        /// <summary>
        /// Depth-first search that returns the first match, checking each child before descending
        /// into it. It returns null if nothing matches.
        /// </summary>
        internal static T FindVisualChild<T>(Visual visual)
            where T : Visual
        {
            for (var i = 0; i < VisualTreeHelper.GetChildrenCount(visual); i++)
            {
                // The cast assumes every visual child is a Visual; a 3D child would throw here.
                var child = (Visual)VisualTreeHelper.GetChild(visual, i);

                if (child == null)
                {
                    continue;
                }

                if (child is T typedChild)
                    return typedChild;

                if (FindVisualChild<T>(child) is T typedVisualChild)
                {
                    return typedVisualChild;
                }
            }

            return null;
        }
    }
}
