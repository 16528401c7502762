/*
 * Each container registered here gets its own hooks object, which listens to the container's
 * preview drag-over and mouse-move events, while all containers share one lazily created manager
 * implementation. A drag-over whose data carries a source handle is acted on only if that source
 * element has a drag start offset and the receive command can execute on the container. On the
 * first such event it adds an adorner for the source; every such event stores its event args and
 * refreshes the adorner layer. The stored args are static, so they are shared across all
 * containers and feed GetMousePosition until a mouse move clears them.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Cognex.VisionProUI.LineMax.Implementation.Internal
{
    /// <summary>
    /// adorner manager that manages a DragAdorner instance during the drag-drop operation
    /// </summary>
    public class DragAdornerManager : AdornerManager
    {
        /// <summary>
        /// The private constructor means the type is used only through its static Register and
        /// Unregister.
        /// </summary>
        DragAdornerManager() { }

        /// <summary>
        /// Hides the base Register and forwards to the generic implementation closed over this
        /// manager's singleton and hooks types.
        /// </summary>
        public new static void Register(UIElement container)
        {
            AdornerManagerImpl<ManagerImpl.ManagerSingleton, ManagerImpl.ManagerHooks>.Register(container);
        }

        public new static void Unregister(UIElement container)
        {
            AdornerManagerImpl<ManagerImpl.ManagerSingleton, ManagerImpl.ManagerHooks>.Unregister(container);
        }


        internal class ManagerImpl : AdornerManagerImpl<ManagerImpl.ManagerSingleton, ManagerImpl.ManagerHooks>
        {
            ManagerImpl() { }

            public class ManagerSingleton : IOnlyProvider<AdornerManagerImpl<ManagerSingleton, ManagerHooks>>
            {
                static ManagerImpl _only = null;
                static object _onlyLock = new object();

                public AdornerManagerImpl<ManagerSingleton, ManagerHooks> Only
                {
                    get
                    {
                        // The outer check skips the lock once the instance exists, and the inner
                        // check keeps two racing callers from each creating one.
                        if (_only == null)
                        {
                            lock (_onlyLock)
                            {
                                if (_only == null)
                                    _only = new ManagerImpl();
                            }
                        }
                        return _only;
                    }
                }
            }

            /// <summary>
            /// A fresh hooks object is built per container, and its constructor subscribes the
            /// event handlers.
            /// </summary>
            protected override ManagerHooks OnRegister(UIElement container)
            {
                return new ManagerHooks(container);
            }

            /// <summary>
            /// Nothing is released here, because the handlers are removed in
            /// ManagerHooks.OnDisposing.
            /// </summary>
            protected override void OnUnregister(UIElement container)
            {
            }

            #region ManagerHooks class

            public class ManagerHooks : AdornerManagerHooks
            {
                internal ManagerHooks(UIElement container)
                    : base(container)
                {
                    container.PreviewDragOver += container_PreviewDragOver;
                    container.PreviewMouseMove += container_PreviewMouseMove;
                }

                #region IManagerHooks Members

                /// <summary>
                /// Detaches exactly the two handlers added in the constructor, so the container
                /// stops calling into this hooks object.
                /// </summary>
                protected override void OnDisposing()
                {
                    ContainerUIElement.PreviewDragOver -= container_PreviewDragOver;
                    ContainerUIElement.PreviewMouseMove -= container_PreviewMouseMove;
                }

                /// <summary>
                /// While drag args are stored, the position comes from the latest drag-over event
                /// rather than from Mouse, and because the field is static this holds for callers
                /// in any container.
                /// </summary>
                public static Point GetMousePosition(IInputElement relativeTo)
                {
                    if (_dragEventArgs == null)
                    {
                        return Mouse.GetPosition(relativeTo);
                    }
                    else
                    {
                        return _dragEventArgs.GetPosition(relativeTo);
                    }
                }

                protected override IManagedAdornerFactory AdornerFactory
                {
                    get { return DragAdorner.Factory; }
                }

                /// <summary>
                /// The adorner stays only while the element still has a drag start offset, the same
                /// value DragAdorner subtracts when placing its copy.
                /// </summary>
                protected override bool OnQueryStillAdorned(UIElement adornedElement)
                {
                    return DragDropBehavior.GetDragStartOffset(adornedElement).HasValue;
                }

                #endregion

                // the last drag event args to acquire sonsistent mouse position
                static DragEventArgs _dragEventArgs = null;

                void container_PreviewDragOver(object sender, DragEventArgs e)
                {
                    // Data without a source handle, for example from another application, yields
                    // null and the handler does nothing.
                    UIElement uiDragSourceBehaviorFor = e.Data.GetDataPresent(typeof(DragDropBehavior.UIDragSourceHandle)) ? ((DragDropBehavior.UIDragSourceHandle)e.Data.GetData(typeof(DragDropBehavior.UIDragSourceHandle))).UIElement : null;
                    UIElement containerUIElement = (UIElement)sender;

                    if (uiDragSourceBehaviorFor != null)
                    {
                        // create adorners on a drag-drop operation
                        if (DragDropBehavior.GetDragStartOffset(uiDragSourceBehaviorFor).HasValue)
                        {
                            // the supplied DragStart command may not be able to handle the drag operation
                            if (DragDropBehavior.ReceiveDragOverCommand.CanExecute(e.Data, containerUIElement))
                            {
                                // on the FIRST drag-drop operation, create all the required adorners
                                if (_dragEventArgs == null)
                                {
                                    // Only the first qualifying drag-over adds the adorner, and
                                    // later ones just update the stored args and redraw.
                                    AddAdornerFor(uiDragSourceBehaviorFor);
                                }

                                // track the drag-drop operation
                                _dragEventArgs = e;

                                // ask to re-setup adorners on the adorner layer
                                RefreshAdornerLayer();
                            }
                        }
                    }
                }

                void container_PreviewMouseMove(object sender, MouseEventArgs e)
                {
                    // no adornment for Mouse-Move events, just reset the last drag event args
                    if (_dragEventArgs != null)
                    {
                        // Clearing the args makes GetMousePosition fall back to Mouse and lets the
                        // next drag-over add an adorner again.
                        _dragEventArgs = null;
                        RefreshAdornerLayer();
                    }
                }
            }
            #endregion

        }
    }
}
