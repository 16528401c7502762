namespace MivaNix.Display {
    using LinkName = System.Runtime.InteropServices.DllImportAttribute;
    using MarshalAs = System.Runtime.InteropServices.MarshalAsAttribute;
    using UnmanagedType = System.Runtime.InteropServices.UnmanagedType;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Container for all interactive graphics in the display.
    /// </summary>
    public sealed class InteractiveGraphicsContainer : ShareableBase, Cognex.Rbbt.IReadOnlyCollection<IGraphicInteractive>, System.Collections.Generic.IReadOnlyList<IGraphicInteractive> {
        /// <summary>
        /// This wraps a native instance that already exists and creates nothing natively. The
        /// constructor is internal, so only this assembly hands out containers.
        /// </summary>
        internal InteractiveGraphicsContainer(Cognex.Rbbt.Interop.InteropHandle handle) {
            _interopHandle = handle;
        }
        /// <summary>
        /// Null means no native object backs this wrapper. Every member checks for it first and
        /// throws ObjectDisposedException instead of passing a missing address to the native
        /// library.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;
        public override Cognex.Rbbt.Interop.IInteropHandle Handle {
            get {
                return _interopHandle;
            }
        }

        /// <summary>
        /// The number of graphics in the container.
        /// </summary>
        public int Count {
            // Every read is a native round trip. Loops should cache the value, as CopyTo and
            // GetEnumerator do.
            get {
                if ((_interopHandle) == (null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _invokeResult;
                int _retVal;
                // The status is checked before _retVal is read, so a failed native call throws
                // instead of returning whatever the out value holds.
                _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Get_Count(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
                _invokeResult.ThrowIfError();
                return _retVal;
            }
        }

        /// <summary>
        /// A collection of Z order group names.
        /// </summary>
        public StringCollection ZOrderGroups {
            get {
                if ((_interopHandle) == (null)) {
                    throw new System.ObjectDisposedException("Handle");
                }
                Cognex.Rbbt.Interop.InstanceData _invokeResult;
                Cognex.Rbbt.Interop.InstanceData _retVal;
                _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Get_ZOrderGroups(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
                _invokeResult.ThrowIfError();
                // Each read asks the native side for the group names again, so fetch them once
                // when iterating.
                return Cognex.Rbbt.Interop.Conversion.GetObject<StringCollection>(_retVal);
            }
        }

        /// <summary>
        /// Returns the graphic at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index of the graphic.</param>
        /// <return>The graphic.</return>
        public IGraphicInteractive GetItem(int index) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            Cognex.Rbbt.Interop.InstanceData _retVal;
            // index goes to the native call without a managed range check. Out-of-range handling
            // is left to the native side.
            _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Item_0_int32_tconst_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index, out _retVal);
            _invokeResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<IGraphicInteractive>(_retVal);
        }

        /// <summary>
        /// Converts this collection to its string representation.
        /// </summary>
        /// <return>A string representation.</return>
        public override string ToString() {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            nint _retVal;
            _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
            _invokeResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_retVal);
        }

        /// <summary>
        /// Adds a single graphic.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="groupName">The group name.</param>
        /// <remarks>
        /// To maintain backwards compatibility duplicate graphics will be
        /// blindly added; see the following overload for a parameter that
        /// controls this behavior.
        /// </remarks>
        public void Add(IGraphicInteractive graphic, string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // graphic and groupName are not null-checked in managed code. What ToHandle and the
            // native call do with null decides the outcome.
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic), groupName).ThrowIfError();
        }

        /// <summary>
        /// Adds a single graphic.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="groupName">The group name.</param>
        /// <param name="checkForDuplicates">
        ///  Indicates whether to check for duplicates before adding.
        /// </param>
        /// <remarks>
        /// - If checking is enabled an exception will be thrown if a duplicate
        /// is added.
        /// - Currently this check verifies that the same instance is not added
        /// twice, future enhancements might include similar graphics such as
        /// equal rectangles in which case the exception would be triggered by
        /// any graphic that implements IEquatable&lt;IGraphicInteractive&gt;.
        /// </remarks>
        public void Add(IGraphicInteractive graphic, string groupName, bool checkForDuplicates) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref__2_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic), groupName, checkForDuplicates).ThrowIfError();
        }

        /// <summary>
        /// Adds a list of graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="groupName">The group name.</param>
        /// <remarks>
        /// To maintain backwards compatibility duplicate graphics will be
        /// blindly added; see the following overload for a parameter that
        /// controls this behavior.
        /// </remarks>
        public void AddList(GraphicInteractiveCollection graphics, string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The whole collection crosses as one native handle, so all its graphics are added in
            // a single native call rather than one call per item.
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphics), groupName).ThrowIfError();
        }

        /// <summary>
        /// Adds a list of graphics.
        /// </summary>
        /// <param name="graphics">The graphics.</param>
        /// <param name="groupName">The group name.</param>
        /// <param name="checkForDuplicates">
        /// Indicates whether to check for duplicates before adding.
        /// </param>
        /// <remarks>
        /// - If checking is enabled an exception will be thrown if a duplicate
        /// is added.
        /// - Currently this check verifies that the same instance is not added
        /// twice, future enhancements might include similar graphics such as
        /// equal rectangles in which case the exception would be triggered by
        /// any graphic that implements IEquatable&lt;IGraphicInteractive&gt;.
        /// </remarks>
        public void AddList(GraphicInteractiveCollection graphics, string groupName, bool checkForDuplicates) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref__2_bool(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphics), groupName, checkForDuplicates).ThrowIfError();
        }

        /// <summary>
        /// Clears all graphics in all Z order.
        /// </summary>
        public void Clear() {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Clear_(Cognex.Rbbt.Interop.Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <summary>
        /// Looks to see if it contains the referenced graphic.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        /// <param name="searchOrigin">The start of the search.</param>
        /// <returns>
        /// The index of the specified graphic if found, -1 if not.
        /// </returns>
        public int FindItem(IGraphicInteractive graphic, DisplayZOrderConstants searchOrigin) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            int _retVal;
            // This returns -1 when the graphic is absent, so check for -1 before passing the
            // result to GetItem or Remove(int).
            _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref__1_MivaNix_Display_DisplayZOrderConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic), searchOrigin, out _retVal);
            _invokeResult.ThrowIfError();
            return _retVal;
        }

        /// <summary>
        /// Looks to see if it contains a group in the referenced Z order.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        /// <param name="searchOrigin">The start of the search.</param>
        /// <returns>
        /// The index of the specified group if found, -1 if not.
        /// </returns>
        public int FindItem(string groupName, DisplayZOrderConstants searchOrigin) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            int _retVal;
            // FindItem(null, origin) does not compile, because null fits both the string overload
            // and the IGraphicInteractive overload. Cast the null to choose one.
            _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_string_ref__1_MivaNix_Display_DisplayZOrderConstants(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName, searchOrigin, out _retVal);
            _invokeResult.ThrowIfError();
            return _retVal;
        }

        /// <summary>
        /// Moves the referenced group backward in the Z order.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        public void MoveBackward(string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The Move methods reorder whole groups by name, never single graphics.
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_MoveBackward_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName).ThrowIfError();
        }

        /// <summary>
        /// Moves the referenced group forward in the Z order.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        public void MoveForward(string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_MoveForward_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName).ThrowIfError();
        }

        /// <summary>
        /// Moves the referenced group to the back of the Z order.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        public void MoveToBack(string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_MoveToBack_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName).ThrowIfError();
        }

        /// <summary>
        /// Moves the referenced group to the front of the Z order.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        public void MoveToFront(string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_MoveToFront_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName).ThrowIfError();
        }

        /// <summary>
        /// Removes all graphics in the referenced group.
        /// </summary>
        /// <param name="groupName">The name of the group.</param>
        public void Remove(string groupName) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Remove(null) is likewise ambiguous between the string and IGraphicInteractive
            // overloads and needs a cast.
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_string_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), groupName).ThrowIfError();
        }

        /// <summary>
        /// Removes the graphic at the specified index.
        /// </summary>
        /// <param name="index">The zero-based index.</param>
        public void Remove(int index) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Remove_0_int32_t(Cognex.Rbbt.Interop.Conversion.ToHandle(this), index).ThrowIfError();
        }

        /// <summary>
        /// Removes a specific graphic.
        /// </summary>
        /// <param name="graphic">The graphic.</param>
        public void Remove(IGraphicInteractive graphic) {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // Only the native handle of graphic is passed, so the match is made on the native
            // side.
            InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(graphic)).ThrowIfError();
        }

        public override MivaNix.Meta.TypeMeta GetTypeMeta() {
            if ((_interopHandle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            Cognex.Rbbt.Interop.InstanceData _invokeResult;
            Cognex.Rbbt.Interop.InstanceData _retVal;
            _invokeResult = InteropSupport.MivaNix_Display_InteractiveGraphicsContainer_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _retVal);
            _invokeResult.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_retVal);
        }

        /// <summary>
        /// Gets the instance hash code.
        /// </summary>
        /// <returns>The hash code.</returns>
        public override int GetHashCode() {
            // This reads the same field through the Handle property. A wrapper with no native
            // object throws here, so Equals and == on it throw as well, unless the other side is
            // null.
            if ((Handle) == (null)) {
                throw new System.ObjectDisposedException("Handle");
            }
            // The hash comes from the native address, so every wrapper over the same native object
            // has the same hash code, whatever its managed identity.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Tests the specified object for equality.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>
        /// True when equal, false otherwise.
        /// </returns>
        public override bool Equals(object obj) {
            if (!(obj is InteractiveGraphicsContainer other)) {
                return false;
            }
            // Equality is decided by comparing native addresses, so two wrappers around the same
            // native address always compare equal. If obj is a disposed wrapper, its GetHashCode
            // throws rather than this method returning false.
            return (other.GetHashCode()) == (GetHashCode()) && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests if a and b are equal.
        /// </summary>
        /// <param name="a">The a instance.</param>
        /// <param name="b">The b instance.</param>
        /// <returns>
        /// True when equal, false otherwise.
        /// </returns>
        public static bool operator == (InteractiveGraphicsContainer a, InteractiveGraphicsContainer b) {
            // The casts to object keep these null checks from calling this operator again. Two
            // nulls are equal, and exactly one null is not.
            if (((object)a) == (null)) {
                return ((object)b) == (null);
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Tests if a and b are not equal.
        /// </summary>
        /// <param name="a">The a instance.</param>
        /// <param name="b">The b instance.</param>
        /// <returns>
        /// True when not equal, false otherwise.
        /// </returns>
        public static bool operator != (InteractiveGraphicsContainer a, InteractiveGraphicsContainer b) {
            // This is defined through == so that both operators share the same null handling.
            return !(a == b);
        }
        public void CopyTo(IGraphicInteractive[] array, int arrayIndex) {
            if ((array) == (null)) {
                throw new System.ArgumentNullException("array");
            }
            // arrayIndex may equal array.Length, but that passes the next check only when the
            // container is empty.
            if ((arrayIndex < 0) || (arrayIndex > array.Length)) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // This is the room check. With array.Length 5 and arrayIndex 3 only 2 slots remain, so
            // a container holding 3 graphics throws here.
            if (array.Length - arrayIndex < Count) {
                throw new System.ArgumentOutOfRangeException("arrayIndex");
            }
            // Count is read again here as a separate native call. The loop then copies exactly c
            // graphics, one native call per item.
            int c = Count;
            for (int i = 0; i < c; i++) {
                array[arrayIndex + i] = GetItem(i);
            }
        }
        public IEnumerator<IGraphicInteractive> GetEnumerator() {
            // This runs on the first MoveNext, not when GetEnumerator is called, so a missing
            // native object is reported only once enumeration starts. The loop bound is fixed at
            // this count, so graphics added during enumeration are not visited.
            var c = Count;
            for (int i = 0; i < c; i++) {
                yield return GetItem(i);
            }
        }
        IEnumerator IEnumerable.GetEnumerator() {
            return GetEnumerator();
        }
        /// <summary>
        /// This indexer satisfies IReadOnlyList and behaves exactly like GetItem, including having
        /// no managed range check.
        /// </summary>
        public IGraphicInteractive this[int index] {
            get {
                return GetItem(index);
            }
        }
        internal class DebugView {
            public DebugView(IEnumerable<IGraphicInteractive> t) {
                _target = t;
            }
            /// <summary>
            /// RootHidden shows the array elements directly in the debugger instead of under an
            /// Items node.
            /// </summary>
            [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.RootHidden)]
            public IGraphicInteractive[] Items {
                get {
                    // ToArray walks the enumerator, so this view costs one native call for Count
                    // plus one per graphic. A null target shows as an empty list.
                    if(_target != null) return _target.ToArray();
                    return new IGraphicInteractive[0];
                }
            }
            private IEnumerable<IGraphicInteractive> _target;
        }

        // --------------------------------------------------------------------
        // BEGIN [unmanaged interop]
        // --------------------------------------------------------------------

        private class InteropSupport {
            /// <summary>
            /// The value 48 is UnmanagedType.LPUTF8Str, written as a cast because the .NET Standard
            /// 2.0 enum has no member with that name. Group names are therefore marshalled as UTF-8
            /// bytes rather than in the default ANSI code page.
            /// </summary>
            private const UnmanagedType LPUTF8Str = (UnmanagedType)48;

            /// <summary>
            /// Each import returns an InstanceData status and writes the real result to the out
            /// parameter. Callers check the status before they read that value.
            /// </summary>
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Get_Count")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Get_Count(nint instance, out int _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Get_ZOrderGroups")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Get_ZOrderGroups(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Item_0_int32_tconst_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Item_0_int32_tconst_(nint instance, int index, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_ToString_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_ToString_(nint instance, out nint _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref_(nint instance, nint graphic, [MarshalAs(LPUTF8Str)]string groupName);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as a single byte to match a native bool, instead
            /// of the four-byte Win32 BOOL that is used by default.
            /// </summary>
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref__2_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Add_0_std_shared_ptr_MivaNix_IGraphicInteractive__1_const_std_string_ref__2_bool(nint instance, nint graphic, [MarshalAs(LPUTF8Str)]string groupName, [MarshalAs(UnmanagedType.I1)]bool checkForDuplicates);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref_(nint instance, nint graphics, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref__2_bool")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_AddList_0_std_shared_ptr_MivaNix_GraphicInteractiveCollection__1_const_std_string_ref__2_bool(nint instance, nint graphics, [MarshalAs(LPUTF8Str)]string groupName, [MarshalAs(UnmanagedType.I1)]bool checkForDuplicates);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Clear_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Clear_(nint instance);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref__1_MivaNix_Display_DisplayZOrderConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref__1_MivaNix_Display_DisplayZOrderConstants(nint instance, nint graphic, MivaNix.Display.DisplayZOrderConstants searchOrigin, out int _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_string_ref__1_MivaNix_Display_DisplayZOrderConstants")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_FindItem_0_const_std_string_ref__1_MivaNix_Display_DisplayZOrderConstants(nint instance, [MarshalAs(LPUTF8Str)]string groupName, MivaNix.Display.DisplayZOrderConstants searchOrigin, out int _OutResult_);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_MoveBackward_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_MoveBackward_0_const_std_string_ref_(nint instance, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_MoveForward_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_MoveForward_0_const_std_string_ref_(nint instance, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_MoveToBack_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_MoveToBack_0_const_std_string_ref_(nint instance, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_MoveToFront_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_MoveToFront_0_const_std_string_ref_(nint instance, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_string_ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_string_ref_(nint instance, [MarshalAs(LPUTF8Str)]string groupName);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Remove_0_int32_t")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Remove_0_int32_t(nint instance, int index);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_Remove_0_const_std_shared_ptr_MivaNix_IGraphicInteractive__ref_(nint instance, nint graphic);
            [LinkName("MivaNix.Display.Core.ffi.dll", EntryPoint = "MivaNix_Display_InteractiveGraphicsContainer_GetTypeMeta_const_")]
            public static extern Cognex.Rbbt.Interop.InstanceData MivaNix_Display_InteractiveGraphicsContainer_GetTypeMeta_const_(nint instance, out Cognex.Rbbt.Interop.InstanceData _OutResult_);
        }

        // --------------------------------------------------------------------
        // END [unmanaged interop]
        // --------------------------------------------------------------------
    }
}
