/*
 * Wraps a native display control in a managed class. The native instance sits in _interopHandle,
 * and the work goes through P/Invoke declarations gathered in the nested InteropSupport class.
 * Each native entry point returns an InstanceData status that is passed to ThrowIfError, and any
 * real result comes back through an out parameter. Events keep no managed delegate fields: each
 * add or remove accessor hands this.Handle, a fixed slot number from 0 to 12 and the delegate to
 * the interop library's EventManager, and the add accessor also names the nested handler class
 * that calls the matching native subscribe export. Equality and hashing use the native address, so
 * two wrapper objects over one native instance compare equal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Cognex.Rbbt.Interop;

namespace MivaNix.Display
{
    namespace Private
    {
        public sealed partial class RbbtDisplayControl : RbbtDisplayBase, Cognex.Rbbt.IObject
        {
           /// <summary>
           /// Native instance behind this wrapper. Only the two constructors assign it, and nothing
           /// in either partial file reassigns it. A null value is treated as the disposed state:
           /// every event accessor here, GetHashCode, and every property and method in the
           /// companion file test for null first and throw ObjectDisposedException.
           /// </summary>
           private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
           /// <summary>
           /// Returns the same field through the IInteropHandle interface with no null check, so it
           /// yields null rather than throwing. The event accessors read it only after their own
           /// null test. GetHashCode and Equals dereference Handle.Address, so they depend on the
           /// GetHashCode null guard running before any Address access.
           /// </summary>
           public override IInteropHandle Handle => _interopHandle;

            /// <summary>
            /// Use this constructor when you want to create a new native object
            /// </summary>
            public RbbtDisplayControl()
            {
                // The native factory returns a status and writes the new instance into val.
                // ThrowIfError runs before val is wrapped, so if it throws, the constructor ends
                // there and the caller never receives a wrapper with an unset handle.
                InstanceData e = InteropSupport.MivaNix_Display_Private_RbbtDisplayControl_Construct_(out InstanceData val);
                e.ThrowIfError();
                // The wrapping happens only after the status check has passed. From here on the
                // field is non-null, and every member can reach native code.
                _interopHandle = new Cognex.Rbbt.Interop.InteropHandle(val);
            }
            
            /// <summary>
            /// Use this constructor when you already have a handle to a native object. E.g.
            /// when you are wrapping an object returned by a native function or method.
            /// </summary>
            internal RbbtDisplayControl(Cognex.Rbbt.Interop.InteropHandle handle)
            {
                // Adopts an existing handle exactly as passed, with no null check, no copy and no
                // native call. A null argument gives an object that exists but behaves as
                // disposed: each event accessor, each property or method in the companion file,
                // and GetHashCode throw ObjectDisposedException.
                _interopHandle = handle;
            }

                
                /// <summary>
                ///  Occurs whenever the display changes.
                /// </summary>
                public override event System.EventHandler<MivaNix.ChangedEventArgs> Changed 
                {
                    // Slot 0 is the key this event passes to EventManager, and the remove accessor
                    // below passes the same 0. Keep the two numbers equal when editing; no other
                    // event in this class uses 0. The second type argument on Subscribe,
                    // ChangedEvent, names the nested handler whose overrides call the native
                    // Changed subscribe and unsubscribe exports.
                    add
                    {
                        // Tested before this.Handle is read, so a disposed wrapper fails here with
                        // ObjectDisposedException and never passes a null handle on to
                        // EventManager. The same guard opens every add and remove accessor in this
                        // class.
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // The handler type appears only here on Subscribe, so this call is the one
                       // place that ties the Changed event to ChangedEvent and, through it, to the
                       // native Changed exports.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<MivaNix.ChangedEventArgs, RbbtDisplayControl.InteropSupport.ChangedEvent>(this.Handle, 0, value);
                    }
                    
                    // Passes the argument type, the owner handle, slot 0 and the delegate, but no
                    // handler type. Matching the earlier add therefore depends on the handle, the
                    // slot number and the delegate instance alone.
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // The delegate given to remove has to be the same delegate that was added.
                        // A new lambda with the same body is a different delegate instance in C#,
                        // so it will not match the subscription created by add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MivaNix.ChangedEventArgs>(this.Handle, 0, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user clicks inside the display but not on a graphic.
                /// </summary>
                public override event System.EventHandler<System.EventArgs> Click 
                {
                    // Slot 1 belongs to Click in both accessors. Its handler raises with
                    // System.EventArgs.Empty, because the native Click callback delivers only a
                    // sender and no argument object.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Pairs System.EventArgs with ClickEvent. ContextMenu, DoubleClick and
                       // DraggingStopped use the same argument type, so only the slot number and
                       // the handler type tell these four events apart on subscribe.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, RbbtDisplayControl.InteropSupport.ClickEvent>(this.Handle, 1, value);
                    }
                    
                    // The four EventArgs events pass identical arguments to Unsubscribe except for
                    // the slot number. The 1 here must therefore equal the slot in the add
                    // accessor exactly.
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 1, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user clicks on the display with the right mouse button. This event
                ///is suppressed if the PopupMenu property is disabled.
                /// </summary>
                public override event System.EventHandler<System.EventArgs> ContextMenu 
                {
                    // Slot 2. The native callback for this event carries only the sender, so
                    // subscribers always receive EventArgs.Empty and get no click position from
                    // this event.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 2 to ContextMenuEvent, whose Subscribe override calls the
                       // ContextMenuEvent subscribe export.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, RbbtDisplayControl.InteropSupport.ContextMenuEvent>(this.Handle, 2, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Must use slot 2, the same value as in the add accessor above.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 2, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user double-clicks inside the display but not on a graphic.
                /// </summary>
                public override event System.EventHandler<System.EventArgs> DoubleClick 
                {
                    // Slot 3. Like Click, it has no native argument, so handlers get
                    // EventArgs.Empty. A subscriber that needs a position has to use the mouse
                    // events at slots 4 to 6.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 3 to DoubleClickEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, RbbtDisplayControl.InteropSupport.DoubleClickEvent>(this.Handle, 3, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 3 again, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 3, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the mouse moves over the display window. This event does not get
                ///called when the mouse is not over the display, for example if stretched over the
                ///borders of the display window.
                /// </summary>
                public override event System.EventHandler<MouseEventArgs> MouseMove 
                {
                    // Slot 4. MouseMoveEvent converts the native argument into a MouseEventArgs on
                    // each callback. MouseDown and MouseUp use the same argument type at slots 5
                    // and 6, so for these three events as well, the slot number is the only value
                    // that differs on remove.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 4 to MouseMoveEvent. That handler's delegate takes both a
                       // sender and an argument, unlike the handlers for the EventArgs events.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<MouseEventArgs, RbbtDisplayControl.InteropSupport.MouseMoveEvent>(this.Handle, 4, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 4, matching add. A MouseEventArgs unsubscribe with slot 5 or 6
                        // would target MouseDown or MouseUp instead.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(this.Handle, 4, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when a mouse button is pressed.
                /// </summary>
                public override event System.EventHandler<MouseEventArgs> MouseDown 
                {
                    // Slot 5, handled by MouseDownEvent, which converts the native argument with
                    // Conversion.GetObject<MouseEventArgs>.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 5 to MouseDownEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<MouseEventArgs, RbbtDisplayControl.InteropSupport.MouseDownEvent>(this.Handle, 5, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 5, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(this.Handle, 5, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when mouse button is released.
                /// </summary>
                public override event System.EventHandler<MouseEventArgs> MouseUp 
                {
                    // Slot 6, handled by MouseUpEvent. It has the same argument type and
                    // conversion as MouseDown.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 6 to MouseUpEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<MouseEventArgs, RbbtDisplayControl.InteropSupport.MouseUpEvent>(this.Handle, 6, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 6, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<MouseEventArgs>(this.Handle, 6, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when key is pressed while the display has focus.
                /// </summary>
                public override event System.EventHandler<KeyEventArgs> KeyDown 
                {
                    // Slot 7. KeyDownEvent turns the native argument into KeyEventArgs. KeyUp at
                    // slot 8 uses the same argument type.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 7 to KeyDownEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<KeyEventArgs, RbbtDisplayControl.InteropSupport.KeyDownEvent>(this.Handle, 7, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 7, matching add. KeyEventArgs removals differ only in slot, 7 or 8.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyEventArgs>(this.Handle, 7, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the key that the user pressed that triggered the KeyDown event is
                ///released.
                /// </summary>
                public override event System.EventHandler<KeyEventArgs> KeyUp 
                {
                    // Slot 8, handled by KeyUpEvent with KeyEventArgs.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 8 to KeyUpEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<KeyEventArgs, RbbtDisplayControl.InteropSupport.KeyUpEvent>(this.Handle, 8, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 8, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyEventArgs>(this.Handle, 8, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when key is pressed while the display has focus.
                /// </summary>
                public override event System.EventHandler<KeyPressEventArgs> KeyPress 
                {
                    // Slot 9. The summary text matches KeyDown's, but the argument type differs:
                    // this slot delivers KeyPressEventArgs, converted by KeyPressEvent. It is the
                    // only event here with that type.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 9 to KeyPressEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<KeyPressEventArgs, RbbtDisplayControl.InteropSupport.KeyPressEvent>(this.Handle, 9, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 9, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<KeyPressEventArgs>(this.Handle, 9, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user stops dragging a graphic.
                /// </summary>
                public override event System.EventHandler<System.EventArgs> DraggingStopped 
                {
                    // Slot 10. Handlers get EventArgs.Empty, so nothing in the event identifies
                    // which graphic was dragged. ShapeDragStop at slot 12 carries a ShapeEventArgs
                    // instead.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 10 to DraggingStoppedEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<System.EventArgs, RbbtDisplayControl.InteropSupport.DraggingStoppedEvent>(this.Handle, 10, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 10, matching add. It is one of the four EventArgs events whose
                        // removals differ only by slot.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<System.EventArgs>(this.Handle, 10, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user clicks on a graphic with a SelectableInteractiveGraphic mask.
                /// </summary>
                public override event System.EventHandler<ShapeEventArgs> ShapeClick 
                {
                    // Slot 11. ShapeClickEvent converts the native argument into ShapeEventArgs.
                    // ShapeDragStop at slot 12 shares that argument type.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 11 to ShapeClickEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<ShapeEventArgs, RbbtDisplayControl.InteropSupport.ShapeClickEvent>(this.Handle, 11, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 11, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ShapeEventArgs>(this.Handle, 11, value);
                    }
                    
                }
                    
                
                /// <summary>
                ///  Occurs when the user stops dragging a graphic with a DraggableInteractiveGraphic mask.
                /// </summary>
                public override event System.EventHandler<ShapeEventArgs> ShapeDragStop 
                {
                    // Slot 12, the highest in this class. The thirteen events use slots 0 through
                    // 12, each exactly once. A new event would need an unused number, the same in
                    // both of its accessors.
                    add
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                       // Binds slot 12 to ShapeDragStopEvent.
                       Cognex.Rbbt.Interop.EventManager.Subscribe<ShapeEventArgs, RbbtDisplayControl.InteropSupport.ShapeDragStopEvent>(this.Handle, 12, value);
                    }
                    
                    remove
                    {
                        if (_interopHandle is null)
                        {
                            throw new System.ObjectDisposedException("Handle");
                        }
                
                        // Slot 12, matching add.
                        Cognex.Rbbt.Interop.EventManager.Unsubscribe<ShapeEventArgs>(this.Handle, 12, value);
                    }
                    
                }
                    /// <summary>
                    /// Private holder for the native entry points and the per-event handler types.
                    /// Every extern here returns an InstanceData used as a status. Property values,
                    /// created objects and strings come back through out parameters, so a return
                    /// value is never the result itself.
                    /// </summary>
                    private class InteropSupport
                    {
                        /// <summary>
                        /// The class keeps no state of its own. The extern members are static and
                        /// are called without an instance, and the nested handler classes are
                        /// referenced only as type arguments in the event accessors.
                        /// </summary>
                        public InteropSupport()
                        {
                        }
                        
                        /// <summary>
                        /// The only entry point without an instance pointer, since it creates the
                        /// instance. The runtime loads the DLL and resolves the export on first
                        /// call, so a missing library or export shows up as DllNotFoundException or
                        /// EntryPointNotFoundException at that call, not when the class loads.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Construct_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Construct_(out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// Writes a raw IntPtr, which the Hwnd property returns untouched. The
                        /// managed side applies no conversion or ownership wrapper.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Hwnd")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Hwnd(IntPtr instance, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// Object results such as the image come back as InstanceData. The property
                        /// getter turns them into managed objects with Conversion.GetObject; this
                        /// declaration does not.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Image")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Image(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// Same pattern as Get_Image. The container comes back as InstanceData, and
                        /// there is no matching Set_Graphics declaration.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Graphics")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Graphics(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// UnmanagedType.I1 marshals the bool as a single byte. Without it, the
                        /// default bool marshaling uses a four-byte value, which changes how many
                        /// bytes the native side reads or writes. Every bool in this class carries
                        /// the attribute.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFitWithGraphics")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFitWithGraphics(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_DrawingEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_DrawingEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Enabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_GridEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_GridEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// Color32 is passed and returned by value in its managed struct layout.
                        /// That layout has to match what the native side expects, because no
                        /// conversion step sits in between.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_BackColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_BackColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_GridColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_GridColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_SubPixelGridColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
                        
                        /// <summary>
                        /// The PopupMenu flag. Its setter, Set_PopupMenu, is declared further down
                        /// with the other setters.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PopupMenu")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PopupMenu(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_AutoFit(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_MaintainImageRegion")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_MaintainImageRegion(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// Doubles cross as plain 64-bit values in both directions, with no range
                        /// check in the declaration or the property.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanX")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanX(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanY")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanY(IntPtr instance, out double _OutResult_);
                        
                        /// <summary>
                        /// This and the next three limit getters have no Set_ counterparts, so
                        /// PanXMax, PanXMin, PanYMax and PanYMin are read-only properties.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMax")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMax(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMin")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanXMin(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMax")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMax(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMin")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_PanYMin(IntPtr instance, out double _OutResult_);
                        
                        /// <summary>
                        /// The current zoom as a double. Set_Zoom below writes the same quantity.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Zoom")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Zoom(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_HorizontalScrollBar")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_HorizontalScrollBar(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_VerticalScrollBar")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_VerticalScrollBar(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// The enum out parameter receives the value as its underlying integer. A
                        /// number the enum does not name still arrives unchanged, because the
                        /// runtime does not validate enum values during marshaling.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ScalingMethod")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ScalingMethod(IntPtr instance, out DisplayScalingMethodConstants _OutResult_);
                        
                        /// <summary>
                        /// Same enum pattern as the scaling method, for the mouse mode.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_MouseMode")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_MouseMode(IntPtr instance, out DisplayMouseModeConstants _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelSensitivity")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelSensitivity(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelMode")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_MouseWheelMode(IntPtr instance, out DisplayMouseWheelModeConstants _OutResult_);
                        
                        /// <summary>
                        /// The user-defined cursor crosses as a raw IntPtr in both directions.
                        /// Nothing on the managed side wraps it or tracks who releases it.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_UserDefinedMouseCursor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_UserDefinedMouseCursor(IntPtr instance, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// Coordinate space trees come back as InstanceData for
                        /// Conversion.GetObject&lt;CoordinateSpaceTree&gt;. Both trees are
                        /// read-only, with no Set_ export.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_UserDisplayTree")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_UserDisplayTree(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_UserPixelTree")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_UserPixelTree(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// A bool getter with the one-byte marshaling described above.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_InteractiveGraphicTipsEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_InteractiveGraphicTipsEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_MultiSelectionEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_MultiSelectionEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// The attention graphic comes back as an object. Its companion
                        /// Get_IsAttentionGraphicHandle returns a plain bool.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_AttentionGraphic")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_AttentionGraphic(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_IsAttentionGraphicHandle")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_IsAttentionGraphicHandle(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// The selection comes back as an InstanceData collection object and has no
                        /// setter export.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_Selection")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_Selection(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// The predefined color map choice as an enum. Its setter takes a parameter
                        /// named predefinedColorMap rather than newValue.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapPredefined")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapPredefined(IntPtr instance, out DisplayColorMapPredefinedConstants _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerClipColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerClipColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperClipColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperClipColor(IntPtr instance, out MivaNix.Color32 _OutResult_);
                        
                        /// <summary>
                        /// The lower and upper color map ROI limits are read separately here, but
                        /// they can be written together through SetColorMapRoiLimits.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerRoiLimit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapLowerRoiLimit(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperRoiLimit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ColorMapUpperRoiLimit(IntPtr instance, out double _OutResult_);
                        
                        /// <summary>
                        /// A 32-bit int in both the getter and Set_TouchDistance.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_TouchDistance")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_TouchDistance(IntPtr instance, out int _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomCycleLength")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomCycleLength(IntPtr instance, out int _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomSensitivity")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_DoubleTapZoomSensitivity(IntPtr instance, out double _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarPixelValueEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarPixelValueEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarZoomEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarZoomEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
                        
                        /// <summary>
                        /// The string comes back as a raw pointer and is read with
                        /// Conversion.GetString in the property getter. The matching setter sends a
                        /// UTF-8 marshaled string, so reading and writing take different marshaling
                        /// paths.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarSpaceName")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_StatusBarSpaceName(IntPtr instance, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// Reported as an int, not a bool. The ChangedEventSuspended property
                        /// exposes the number unchanged.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_ChangedEventSuspended")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);
                        
                        /// <summary>
                        /// Another read-only collection result, converted in the getter with
                        /// GetObject&lt;GraphicInteractiveCollection&gt;.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Get_LostAndFound")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Get_LostAndFound(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// Setters take the new value as a plain argument and return only a status.
                        /// For the image, the argument is the IntPtr from
                        /// Conversion.ToHandle(value), so a native handle is handed over, not a
                        /// managed reference.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_Image")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_Image(IntPtr instance, IntPtr image);
                        
                        /// <summary>
                        /// The bool setters mirror the getters, with one-byte I1 marshaling on
                        /// newValue.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFitWithGraphics")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFitWithGraphics(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_DrawingEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_DrawingEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_Enabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_GridEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_GridEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        /// <summary>
                        /// Color setters pass Color32 by value, the same struct layout the getters
                        /// receive.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_BackColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_BackColor(IntPtr instance, MivaNix.Color32 newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_GridColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_GridColor(IntPtr instance, MivaNix.Color32 newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_SubPixelGridColor(IntPtr instance, MivaNix.Color32 newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_PopupMenu")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_PopupMenu(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_AutoFit(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_MaintainImageRegion")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_MaintainImageRegion(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        /// <summary>
                        /// Only PanX and PanY have setters. Their limits are never written from
                        /// managed code.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_PanX")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_PanX(IntPtr instance, double newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_PanY")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_PanY(IntPtr instance, double newValue);
                        
                        /// <summary>
                        /// The zoom value is sent as given. Neither this declaration nor the
                        /// property rejects zero or negative numbers.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_Zoom")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_Zoom(IntPtr instance, double newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_HorizontalScrollBar")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_HorizontalScrollBar(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_VerticalScrollBar")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_VerticalScrollBar(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        /// <summary>
                        /// Enum setters pass the underlying integer without validation, so a cast
                        /// value outside the named constants still reaches native code.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ScalingMethod")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ScalingMethod(IntPtr instance, DisplayScalingMethodConstants newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_MouseMode")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_MouseMode(IntPtr instance, DisplayMouseModeConstants newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelSensitivity")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelSensitivity(IntPtr instance, double newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelMode")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_MouseWheelMode(IntPtr instance, DisplayMouseWheelModeConstants newValue);
                        
                        /// <summary>
                        /// Takes the cursor as an IntPtr, the same raw form the getter returns.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_UserDefinedMouseCursor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_UserDefinedMouseCursor(IntPtr instance, IntPtr newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_InteractiveGraphicTipsEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_InteractiveGraphicTipsEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_MultiSelectionEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_MultiSelectionEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        /// <summary>
                        /// The predefined color map setter. Its value type is the enum returned by
                        /// Get_ColorMapPredefined.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapPredefined")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapPredefined(IntPtr instance, DisplayColorMapPredefinedConstants predefinedColorMap);
                        
                        /// <summary>
                        /// The lower and upper clip colors each have their own setter here.
                        /// SetColorMapClipColors further down sends both in a single call.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerClipColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerClipColor(IntPtr instance, MivaNix.Color32 color);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperClipColor")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperClipColor(IntPtr instance, MivaNix.Color32 color);
                        
                        /// <summary>
                        /// The ROI limit setters take the value as limit. SetColorMapRoiLimits
                        /// sends both limits at once.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerRoiLimit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapLowerRoiLimit(IntPtr instance, double limit);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperRoiLimit")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_ColorMapUpperRoiLimit(IntPtr instance, double limit);
                        
                        /// <summary>
                        /// Int setters pass a 32-bit signed value, with no managed range check on
                        /// distances or cycle lengths.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_TouchDistance")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_TouchDistance(IntPtr instance, int newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomCycleLength")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomCycleLength(IntPtr instance, int newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomSensitivity")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_DoubleTapZoomSensitivity(IntPtr instance, double newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarPixelValueEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarPixelValueEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarZoomEnabled")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarZoomEnabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool newValue);
                        
                        /// <summary>
                        /// UnmanagedType.LPUTF8Str turns the managed string into a null-terminated
                        /// UTF-8 buffer that lasts only for the call, and a null string goes across
                        /// as a null pointer. Any text the native side keeps must be copied there.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarSpaceName")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Set_StatusBarSpaceName(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string newValue);
                        
                        /// <summary>
                        /// Backs the ToString override. The text comes back as a pointer for
                        /// Conversion.GetString.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ToString_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ToString_(IntPtr instance, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// Takes the parent window as an IntPtr and returns only a status.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Create_0_void_ptr_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Create_0_void_ptr_(IntPtr instance, IntPtr parentHwnd);
                        
                        /// <summary>
                        /// Width and height cross as two 32-bit ints in that order, as the export
                        /// suffix _0_int32_t_1_int32_t spells out.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Resize_0_int32_t_1_int32_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Resize_0_int32_t_1_int32_t(IntPtr instance, int width, int height);
                        
                        /// <summary>
                        /// Four Fit variants exist, each under its own export name. The suffix
                        /// lists the parameter types, so the four managed Fit overloads map
                        /// one-to-one onto these declarations.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Fit_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Fit_(IntPtr instance);
                        
                        /// <summary>
                        /// Fit with a bool, marshaled as one byte.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Fit_0_bool")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Fit_0_bool(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool graphicsToo);
                        
                        /// <summary>
                        /// Fit with a fit-mode enum.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Fit_0_MivaNix_Display_DisplayFitModeConstants")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Fit_0_MivaNix_Display_DisplayFitModeConstants(IntPtr instance, DisplayFitModeConstants fitMode);
                        
                        /// <summary>
                        /// Fit with a graphic, passed as the IntPtr produced by
                        /// Conversion.ToHandle(graphic).
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_Fit_0_const_std_shared_ptr_MivaNix_IGraphicInteractive_(IntPtr instance, IntPtr graphic);
                        
                        /// <summary>
                        /// Both space names go across as UTF-8 strings in the order toSpace,
                        /// fromSpace, matching the managed method's parameter order. The transform
                        /// comes back as an InstanceData object.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetTransform_0_const_std_string_ref__1_const_std_string_ref_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetTransform_0_const_std_string_ref__1_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string toSpace, [MarshalAs(UnmanagedType.LPUTF8Str)] string fromSpace, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// Screen and image anchors each take x, y and a pan anchor enum, in the
                        /// same order.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetScreenPanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(IntPtr instance, double x, double y, DisplayPanAnchorConstants method);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetImagePanAnchor_0_double_1_double_2_MivaNix_Display_DisplayPanAnchorConstants(IntPtr instance, double x, double y, DisplayPanAnchorConstants method);
                        
                        /// <summary>
                        /// Both anchor getters write all three outputs through out parameters, so
                        /// the managed wrappers can forward their own out arguments directly.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetImagePanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(IntPtr instance, out double x, out double y, out DisplayPanAnchorConstants method);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetScreenPanAnchor_0_double_ref__1_double_ref__2_MivaNix_Display_DisplayPanAnchorConstants_ref_const_(IntPtr instance, out double x, out double y, out DisplayPanAnchorConstants method);
                        
                        /// <summary>
                        /// Takes a StandardCursorConstants value and writes the cursor as a raw
                        /// IntPtr, the same form as the user-defined cursor.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetStandardMouseCursor_0_MivaNix_StandardCursorConstantsconst_(IntPtr instance, MivaNix.StandardCursorConstants cursorConstant, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// Returns the bitmap as a raw IntPtr. No managed wrapper or release call
                        /// goes with it.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_int32_t(IntPtr instance, DisplayContentBitmapConstants content, int bitmapSize, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// The rectangle overload passes contentRect as the IntPtr from
                        /// Conversion.ToHandle, even though the managed parameter is a Rectangle.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_CreateContentBitmap_0_MivaNix_Display_DisplayContentBitmapConstants_1_const_MivaNix_Rectangle_ref__2_int32_t(IntPtr instance, DisplayContentBitmapConstants content, IntPtr contentRect, int bitmapSize, out IntPtr _OutResult_);
                        
                        /// <summary>
                        /// The file path is sent as UTF-8 together with a format enum. Nothing
                        /// comes back except the status.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SaveContentToImageFile_0_const_std_string_ref__1_MivaNix_Display_ImageFileFormatConstants(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filePath, ImageFileFormatConstants format);
                        
                        /// <summary>
                        /// The save dialog takes only the instance and returns only a status.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_OpenSaveImageDialog_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_OpenSaveImageDialog_(IntPtr instance);
                        
                        /// <summary>
                        /// The 8-bit and 16-bit grey color maps each have a clear call with no
                        /// arguments.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ClearImage8GreyColorMap_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ClearImage8GreyColorMap_(IntPtr instance);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ClearImage16GreyColorMap_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ClearImage16GreyColorMap_(IntPtr instance);
                        
                        /// <summary>
                        /// The load and save color map calls both take a UTF-8 file path.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_LoadColorMap_0_const_std_string_ref_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_LoadColorMap_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filepath);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SaveColorMap_0_const_std_string_ref_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SaveColorMap_0_const_std_string_ref_(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string filepath);
                        
                        /// <summary>
                        /// The color map dialog call has the same shape as the save-image dialog
                        /// call.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_OpenColorMapDialog_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_OpenColorMapDialog_(IntPtr instance);
                        
                        /// <summary>
                        /// The byte index covers 0 to 255, so every value of the parameter type is
                        /// a possible table position.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetImage8GreyColorMap_0_uint8_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetImage8GreyColorMap_0_uint8_t(IntPtr instance, byte index, out MivaNix.Color32 _OutResult_);
                        
                        /// <summary>
                        /// The ushort index covers 0 to 65535. This is the 16-bit counterpart of
                        /// the 8-bit lookup.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetImage16GreyColorMap_0_uint16_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetImage16GreyColorMap_0_uint16_t(IntPtr instance, ushort index, out MivaNix.Color32 _OutResult_);
                        
                        /// <summary>
                        /// Lower color first, then upper, in one call. The individual clip color
                        /// setters need two calls for the same change.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetColorMapClipColors_0_MivaNix_Color32_1_MivaNix_Color32(IntPtr instance, MivaNix.Color32 lowerColor, MivaNix.Color32 upperColor);
                        
                        /// <summary>
                        /// Lower limit first, then upper. Nothing on the managed side checks that
                        /// lower does not exceed upper.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetColorMapRoiLimits_0_double_1_double")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetColorMapRoiLimits_0_double_1_double(IntPtr instance, double lowerLimit, double upperLimit);
                        
                        /// <summary>
                        /// The 8-bit set call takes a byte index and a color, in that order.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetImage8GreyColorMap_0_uint8_t_1_MivaNix_Color32(IntPtr instance, byte index, MivaNix.Color32 color);
                        
                        /// <summary>
                        /// The 16-bit set call takes a ushort index and a color.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SetImage16GreyColorMap_0_uint16_t_1_MivaNix_Color32(IntPtr instance, ushort index, MivaNix.Color32 color);
                        
                        /// <summary>
                        /// TuneColorMap has a no-argument form and a form with an int colorMapSize.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_(IntPtr instance);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_0_int32_t")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_TuneColorMap_0_int32_t(IntPtr instance, int colorMapSize);
                        
                        /// <summary>
                        /// The resume and suspend calls take only the instance. The managed side
                        /// keeps no counter of its own between them.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ResumeAndRaiseChangedEvent_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ResumeAndRaiseChangedEvent_(IntPtr instance);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_SuspendChangedEvent_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_SuspendChangedEvent_(IntPtr instance);
                        
                        /// <summary>
                        /// The type metadata comes back as an InstanceData object.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_GetTypeMeta_const_")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_GetTypeMeta_const_(IntPtr instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
                        
                        /// <summary>
                        /// Each event's subscribe export takes the owner instance, a 64-bit
                        /// subscriber id, the callback delegate and releaseGCHandle. The delegate
                        /// is marshaled to a native function pointer that stays valid only while
                        /// the managed delegate is reachable, which is why each handler class below
                        /// keeps its delegate in a field.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlChangedEventCallback callback, IntPtr releaseGCHandle);
                        
                        /// <summary>
                        /// Removal takes only the owner and the subscriber id. The callback is not
                        /// sent again, so the id is what the native side receives to identify the
                        /// subscription.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from ClickEvent.Subscribe, which serves slot 1.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlClickEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from ContextMenuEvent.Subscribe, which serves slot 2.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlContextMenuEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from DoubleClickEvent.Subscribe, which serves slot 3.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlDoubleClickEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from MouseMoveEvent.Subscribe, which serves slot 4.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlMouseMoveEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from MouseDownEvent.Subscribe, which serves slot 5.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlMouseDownEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from MouseUpEvent.Subscribe, which serves slot 6.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlMouseUpEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from KeyDownEvent.Subscribe, which serves slot 7.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlKeyDownEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from KeyUpEvent.Subscribe, which serves slot 8.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlKeyUpEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from KeyPressEvent.Subscribe, which serves slot 9.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlKeyPressEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from DraggingStoppedEvent.Subscribe, which serves slot 10.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlDraggingStoppedEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from ShapeClickEvent.Subscribe, which serves slot 11.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlShapeClickEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        /// <summary>
                        /// Called from ShapeDragStopEvent.Subscribe, which serves slot 12, the last
                        /// slot.
                        /// </summary>
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Subscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Subscribe(IntPtr instance, System.Int64 subscriberId, RbbtDisplayControlShapeDragStopEventCallback callback, IntPtr releaseGCHandle);
                        
                        [DllImport("MivaNix.Display.MFC.ffi.dll", EntryPoint = "MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Unsubscribe")]
                        public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Unsubscribe(IntPtr instance, System.Int64 subscriberId);
                        
                        
                        /// <summary>
                        /// Supplies what InteropEventHandler&lt;ChangedEventArgs&gt; needs for the
                        /// Changed event: one callback that turns native arguments into managed
                        /// ones and calls base.Raise, plus Subscribe and Unsubscribe overrides
                        /// bound to the native Changed exports. The Changed add accessor names this
                        /// type at slot 0.
                        /// </summary>
                        public class ChangedEvent : Cognex.Rbbt.Interop.InteropEventHandler<MivaNix.ChangedEventArgs>
                        {
                            /// <summary>
                            /// Holds the delegate for as long as this handler object lives. The
                            /// native side keeps only a function pointer made from it, and the
                            /// garbage collector does not count that pointer as a reference.
                            /// Without this field, the delegate could be collected while native
                            /// code can still call it.
                            /// </summary>
                            private RbbtDisplayControlChangedEventCallback callback;
                            public ChangedEvent()
                            {
                                // Built once in the constructor, so every Subscribe call on this
                                // instance passes the same delegate. The sender becomes an object
                                // through GetObject<object>, and arg0 becomes ChangedEventArgs
                                // through GetObject<ChangedEventArgs>, before base.Raise runs.
                                this.callback = new RbbtDisplayControlChangedEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.ChangedEventArgs>(arg0)));
                            }
                            /// <summary>
                            /// Passes the event source, the subscriber id and releaseGCHandleFP to
                            /// the native export unchanged; only the callback comes from this
                            /// class. A failing status is passed to ThrowIfError here, at
                            /// subscription time.
                            /// </summary>
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            /// <summary>
                            /// The parameter is called eventOwner here rather than eventSource, but
                            /// it fills the same instance position in the native call. Only the id
                            /// accompanies it.
                            /// </summary>
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Must match the native Changed callback: a sender and one argument, both
                        /// InstanceData. [Out] on arg0 sets that parameter's marshaling direction.
                        /// Events without an argument use a one-parameter delegate instead.
                        /// </summary>
                        public delegate void RbbtDisplayControlChangedEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 1. Click carries no native argument, so every raise
                        /// supplies System.EventArgs.Empty, the single shared empty instance.
                        /// </summary>
                        public class ClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
                        {
                            /// <summary>
                            /// The field ties the delegate's lifetime to this handler object, for
                            /// the same native function pointer reason as in ChangedEvent.
                            /// </summary>
                            private RbbtDisplayControlClickEventCallback callback;
                            public ClickEvent()
                            {
                                // Only the sender is converted. The argument is always
                                // EventArgs.Empty, so handlers cannot tell one click from another
                                // through the arguments.
                                this.callback = new RbbtDisplayControlClickEventCallback((sender) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Calls the Click subscribe export with the one-parameter callback
                                // type RbbtDisplayControlClickEventCallback.
                                MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                // Removes by owner and id through the Click unsubscribe export. A
                                // failure is passed to ThrowIfError just as on subscribe.
                                MivaNix_Display_Private_RbbtDisplayControl_ClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// One InstanceData parameter, because the native Click callback passes
                        /// only a sender.
                        /// </summary>
                        public delegate void RbbtDisplayControlClickEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                        
                        /// <summary>
                        /// Handler for slot 2. It has the same shape as ClickEvent but is bound to
                        /// the ContextMenu exports.
                        /// </summary>
                        public class ContextMenuEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
                        {
                            private RbbtDisplayControlContextMenuEventCallback callback;
                            public ContextMenuEvent()
                            {
                                // Supplies EventArgs.Empty, so the right-click position is not
                                // part of this event's data.
                                this.callback = new RbbtDisplayControlContextMenuEventCallback((sender) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the ContextMenu subscribe export. Swapping it for the Click
                                // export would send right-click subscriptions to the click event.
                                MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_ContextMenuEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// A sender-only callback, like Click's.
                        /// </summary>
                        public delegate void RbbtDisplayControlContextMenuEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                        
                        /// <summary>
                        /// Handler for slot 3, bound to the DoubleClick exports.
                        /// </summary>
                        public class DoubleClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
                        {
                            private RbbtDisplayControlDoubleClickEventCallback callback;
                            public DoubleClickEvent()
                            {
                                // Sender converted, EventArgs.Empty as the argument, as with
                                // Click.
                                this.callback = new RbbtDisplayControlDoubleClickEventCallback((sender) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the DoubleClick subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_DoubleClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// A sender-only callback for DoubleClick.
                        /// </summary>
                        public delegate void RbbtDisplayControlDoubleClickEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                        
                        /// <summary>
                        /// Handler for slot 4. This is the first of three mouse handlers whose
                        /// callbacks carry an argument converted to MouseEventArgs.
                        /// </summary>
                        public class MouseMoveEvent : Cognex.Rbbt.Interop.InteropEventHandler<MouseEventArgs>
                        {
                            /// <summary>
                            /// Keeps the MouseMove delegate alive while native code may call it.
                            /// </summary>
                            private RbbtDisplayControlMouseMoveEventCallback callback;
                            public MouseMoveEvent()
                            {
                                // Each native call converts arg0 with GetObject<MouseEventArgs>
                                // and passes the result with the converted sender to base.Raise,
                                // once per movement the native side reports.
                                this.callback = new RbbtDisplayControlMouseMoveEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MouseEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the MouseMove subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                // Uses the MouseMove unsubscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_MouseMoveEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Sender plus an [Out] argument, the two-parameter shape used by every
                        /// event that delivers data.
                        /// </summary>
                        public delegate void RbbtDisplayControlMouseMoveEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 5, bound to the MouseDown exports.
                        /// </summary>
                        public class MouseDownEvent : Cognex.Rbbt.Interop.InteropEventHandler<MouseEventArgs>
                        {
                            private RbbtDisplayControlMouseDownEventCallback callback;
                            public MouseDownEvent()
                            {
                                // Converts the argument to MouseEventArgs, as MouseMoveEvent does.
                                this.callback = new RbbtDisplayControlMouseDownEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MouseEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the MouseDown subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_MouseDownEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for MouseDown.
                        /// </summary>
                        public delegate void RbbtDisplayControlMouseDownEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 6, bound to the MouseUp exports.
                        /// </summary>
                        public class MouseUpEvent : Cognex.Rbbt.Interop.InteropEventHandler<MouseEventArgs>
                        {
                            private RbbtDisplayControlMouseUpEventCallback callback;
                            public MouseUpEvent()
                            {
                                // MouseEventArgs conversion again. Only the exports differ from
                                // MouseDownEvent.
                                this.callback = new RbbtDisplayControlMouseUpEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<MouseEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the MouseUp subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_MouseUpEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for MouseUp.
                        /// </summary>
                        public delegate void RbbtDisplayControlMouseUpEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 7, converting the native argument to KeyEventArgs.
                        /// </summary>
                        public class KeyDownEvent : Cognex.Rbbt.Interop.InteropEventHandler<KeyEventArgs>
                        {
                            private RbbtDisplayControlKeyDownEventCallback callback;
                            public KeyDownEvent()
                            {
                                // Calls GetObject<KeyEventArgs> on arg0 before raising.
                                this.callback = new RbbtDisplayControlKeyDownEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<KeyEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the KeyDown subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_KeyDownEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for KeyDown.
                        /// </summary>
                        public delegate void RbbtDisplayControlKeyDownEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 8, with KeyEventArgs like KeyDownEvent.
                        /// </summary>
                        public class KeyUpEvent : Cognex.Rbbt.Interop.InteropEventHandler<KeyEventArgs>
                        {
                            private RbbtDisplayControlKeyUpEventCallback callback;
                            public KeyUpEvent()
                            {
                                // The same conversion as KeyDown, routed through the KeyUp
                                // exports.
                                this.callback = new RbbtDisplayControlKeyUpEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<KeyEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the KeyUp subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_KeyUpEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for KeyUp.
                        /// </summary>
                        public delegate void RbbtDisplayControlKeyUpEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 9. It is the only handler that converts to
                        /// KeyPressEventArgs.
                        /// </summary>
                        public class KeyPressEvent : Cognex.Rbbt.Interop.InteropEventHandler<KeyPressEventArgs>
                        {
                            private RbbtDisplayControlKeyPressEventCallback callback;
                            public KeyPressEvent()
                            {
                                // Calls GetObject<KeyPressEventArgs> on arg0, a different target
                                // type from the KeyDown and KeyUp handlers.
                                this.callback = new RbbtDisplayControlKeyPressEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<KeyPressEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the KeyPress subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_KeyPressEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for KeyPress.
                        /// </summary>
                        public delegate void RbbtDisplayControlKeyPressEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 10. DraggingStopped carries no native argument.
                        /// </summary>
                        public class DraggingStoppedEvent : Cognex.Rbbt.Interop.InteropEventHandler<System.EventArgs>
                        {
                            private RbbtDisplayControlDraggingStoppedEventCallback callback;
                            public DraggingStoppedEvent()
                            {
                                // Raises with EventArgs.Empty, so the dragged graphic is not
                                // identified. ShapeDragStopEvent carries that information.
                                this.callback = new RbbtDisplayControlDraggingStoppedEventCallback((sender) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), System.EventArgs.Empty));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the DraggingStopped subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_DraggingStoppedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// A sender-only callback, the last of the four argument-free events.
                        /// </summary>
                        public delegate void RbbtDisplayControlDraggingStoppedEventCallback(Cognex.Rbbt.Interop.InstanceData sender);
                        
                        /// <summary>
                        /// Handler for slot 11, converting the native argument to ShapeEventArgs.
                        /// </summary>
                        public class ShapeClickEvent : Cognex.Rbbt.Interop.InteropEventHandler<ShapeEventArgs>
                        {
                            private RbbtDisplayControlShapeClickEventCallback callback;
                            public ShapeClickEvent()
                            {
                                // Calls GetObject<ShapeEventArgs> on arg0, which is the same
                                // conversion ShapeDragStopEvent uses.
                                this.callback = new RbbtDisplayControlShapeClickEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ShapeEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the ShapeClick subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                MivaNix_Display_Private_RbbtDisplayControl_ShapeClickEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for ShapeClick.
                        /// </summary>
                        public delegate void RbbtDisplayControlShapeClickEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        /// <summary>
                        /// Handler for slot 12, the last event. It also delivers ShapeEventArgs.
                        /// </summary>
                        public class ShapeDragStopEvent : Cognex.Rbbt.Interop.InteropEventHandler<ShapeEventArgs>
                        {
                            private RbbtDisplayControlShapeDragStopEventCallback callback;
                            public ShapeDragStopEvent()
                            {
                                // ShapeEventArgs conversion, routed through the ShapeDragStop
                                // exports.
                                this.callback = new RbbtDisplayControlShapeDragStopEventCallback((sender, arg0) => base.Raise(Cognex.Rbbt.Interop.Conversion.GetObject<object>(sender), Cognex.Rbbt.Interop.Conversion.GetObject<ShapeEventArgs>(arg0)));
                            }
                            protected override void Subscribe(System.IntPtr eventSource, System.Int64 subscriberId, System.IntPtr releaseGCHandleFP)
                            {
                                // Uses the ShapeDragStop subscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                            }
                            protected override void Unsubscribe(System.IntPtr eventOwner, System.Int64 subscriberId)
                            {
                                // Uses the ShapeDragStop unsubscribe export.
                                MivaNix_Display_Private_RbbtDisplayControl_ShapeDragStopEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                            }
                        }
                        
                        /// <summary>
                        /// Two-parameter callback for ShapeDragStop.
                        /// </summary>
                        public delegate void RbbtDisplayControlShapeDragStopEventCallback(Cognex.Rbbt.Interop.InstanceData sender, [Out] Cognex.Rbbt.Interop.InstanceData arg0);
                        
                        
                    }
                    

                #pragma warning disable 1591

                /// <summary>
                /// Value equality by native address. If a is null, the result is true only when b
                /// is also null; otherwise Equals decides. Example: two wrappers over handles with
                /// the same Address give true even though they are different managed objects. A
                /// live wrapper compared with null gives false, because Equals rejects a null obj
                /// before touching any handle.
                /// </summary>
                public static bool operator==(RbbtDisplayControl a, RbbtDisplayControl b)
                {
                        if (a is null)
                        {
                            return b is null;
                        }
                        return a.Equals(b);
                }

                /// <summary>
                /// Defined as the negation of ==, so it follows the same null rules and throws in
                /// the same cases.
                /// </summary>
                public static bool operator!=(RbbtDisplayControl a, RbbtDisplayControl b)
                {
                        return !(a == b);
                }

                /// <summary>
                /// Hashes only the native address, so wrappers that Equals treats as equal get
                /// equal hash codes. When the handle is null it throws ObjectDisposedException, so
                /// a disposed wrapper cannot be hashed or looked up in a hash-based collection.
                /// </summary>
                public override int GetHashCode()
                {
                    if (Handle == null)
                    {
                        throw new System.ObjectDisposedException("Handle");
                    }
                    return Handle.Address.GetHashCode();
                }
                /// <summary>
                /// The hash test first rejects pairs with different codes, and the Address
                /// comparison then settles pairs whose hashes collide. Because GetHashCode is
                /// called on both objects, Equals throws ObjectDisposedException instead of
                /// returning false when either wrapper's handle is null. A non-wrapper or null obj
                /// returns false before any handle is read.
                /// </summary>
                public override bool Equals(object obj)
                {
                    if (!(obj is RbbtDisplayControl other))
                    {
                         return false;
                    }
                    return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
                }

                #pragma warning restore 1591
        }
    }
}
