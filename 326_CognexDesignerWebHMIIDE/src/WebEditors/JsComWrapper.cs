/*
 * Copies the dispatch-kind properties of a COM IDispatch object into a name-keyed dictionary, all
 * at once during construction, and wraps any nested IDispatch value in another wrapper so the
 * result is a tree. ITypeInfo drives the copy: its type attribute gives the variable count, each
 * VARDESC gives a member id, Invoke reads that member through a native Variant layout, and
 * GetNames supplies the dictionary key. CheckIfArray runs after the copy and sets IsArray, which
 * controls the int indexer and integer enumeration. After that, callers read values through the
 * indexers, dynamic member access or key enumeration.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using INVOKEKIND = System.Runtime.InteropServices.ComTypes.INVOKEKIND;
using TYPEATTR = System.Runtime.InteropServices.ComTypes.TYPEATTR;
using VARDESC = System.Runtime.InteropServices.ComTypes.VARDESC;
using VARKIND = System.Runtime.InteropServices.ComTypes.VARKIND;

namespace Cognex.Designer.WebHMI.IDE.WebEditors
{
    [System.Reflection.Obfuscation(Exclude = true)]
    internal class JsComWrapper : DynamicObject, IEnumerable<string>, IEnumerable<int>, IJSWrapper
    {
        /// <summary>
        /// Only the constructor fills this. Values are either a nested JsComWrapper or the managed
        /// value converted from the Variant. The int indexer and integer enumeration expect array
        /// elements under decimal string keys such as "0".
        /// </summary>
        private Dictionary<string, dynamic> _items = new Dictionary<string, dynamic>();

        /// <summary>
        /// The cast throws if dyn does not implement IDispatch. When no type info is available the
        /// constructor returns early, so the dictionary stays empty and CheckIfArray never runs,
        /// leaving IsArray false.
        /// </summary>
        public JsComWrapper(dynamic dyn)
        {
            var idisp = (IDispatch)dyn;
            var typeInfo = GetTypeInfo(idisp);

            if (typeInfo == null)
                return;

            var typeAttr = GetTypeAttr(typeInfo);

            for (int i = 0; i < typeAttr.cVars; i++)
            {
                var vd = GetVarDesc(typeInfo, i);
                // Other variable kinds are skipped and never reach the dictionary.
                if (vd.varkind == VARKIND.VAR_DISPATCH)
                {
                    Variant pVarResult = new Variant();
                    pVarResult.vt = (ushort)VarEnum.VT_VARIANT | (ushort)VarEnum.VT_BYREF;

                    Guid IID_NULL = Guid.Empty;
                    DISPPARAMS pDispParams = new DISPPARAMS();
                    IntPtr pExcepInfo = IntPtr.Zero;
                    UInt32 puArgErr = 0;
                    // This is a property get with no arguments and locale 0. The interface does
                    // not use PreserveSig, so a failing HRESULT surfaces as a COMException that
                    // aborts this wrapper and any parent being built.
                    idisp.Invoke(vd.memid, ref IID_NULL, 0, (ushort)INVOKEKIND.INVOKE_PROPERTYGET, ref pDispParams, ref pVarResult, ref pExcepInfo, ref puArgErr);

                    object obj = pVarResult.GetObject();

                    // Only the first name slot is requested; if GetNames supplies nothing, the key
                    // stays "".
                    var name = GetVarName(typeInfo, vd)[0];

                    // Nested objects are wrapped recursively, so one constructor call walks
                    // everything reachable through dispatch properties.
                    if (obj is IDispatch)
                        _items[name] = new JsComWrapper(obj);
                    else
                        _items[name] = obj;

                    // Releases the returned interface pointer or frees the returned string, since
                    // GetObject has already produced the managed value.
                    if ((pVarResult.vt == (ushort)VarEnum.VT_PTR || pVarResult.vt == (ushort)VarEnum.VT_DISPATCH || pVarResult.vt == (ushort)VarEnum.VT_UNKNOWN) && pVarResult.ptr != IntPtr.Zero)
                        Marshal.Release(pVarResult.ptr);
                    else if (pVarResult.vt == (ushort)VarEnum.VT_BSTR && pVarResult.ptr != IntPtr.Zero)
                        Marshal.FreeBSTR(pVarResult.ptr);
                }
            }

            // This must run after the loop, because the array test depends on the keys collected
            // there.
            CheckIfArray(dyn);
        }

        private void CheckIfArray(dynamic dyn)
        {
            int length = -1;
            try
            {
                // Length is probed only when no members were collected or a "0" key exists.
                // Example: an object with just key "a" skips the probe, so length stays -1 and
                // IsArray is false.
                if (_items.Values.Count == 0 || _items.ContainsKey("0"))
                {
                    // This is a late-bound call on the raw COM object. Binder and invocation
                    // failures are caught below, leaving length at -1.
                    length = (int) dyn.length;
                }
            }
            catch (System.Reflection.TargetInvocationException)
            {
            }
            catch (Microsoft.CSharp.RuntimeBinder.RuntimeBinderException)
            {
            }

            // Arrays won't have a "length" property, and will have a 
            // numerically indexed item Zero
            IsArray = ! _items.ContainsKey("length") 
                      && ! (length == -1);
        }

        /// <summary>
        /// Returns null when the object reports no type info or hands back a null pointer. The
        /// runtime wrapper holds its own reference, so the raw pointer is released right after
        /// wrapping.
        /// </summary>
        private static ITypeInfo GetTypeInfo(IDispatch idisp)
        {
            uint iCount = 0;
            idisp.GetTypeInfoCount(ref iCount);
            if (iCount < 1)
                return null;

            IntPtr ppTypeInfo = IntPtr.Zero;
            idisp.GetTypeInfo(0, 0, ref ppTypeInfo);
            if (ppTypeInfo == IntPtr.Zero)
                return null;

            ITypeInfo ti = (ITypeInfo)Marshal.GetTypedObjectForIUnknown(ppTypeInfo, typeof(ITypeInfo));
            Marshal.Release(ppTypeInfo);
            return ti;
        }

        /// <summary>
        /// The native TYPEATTR is copied into a managed struct before ReleaseTypeAttr frees it,
        /// because k is invalid after the release.
        /// </summary>
        private static TYPEATTR GetTypeAttr(ITypeInfo typeInfo)
        {
            IntPtr k;
            typeInfo.GetTypeAttr(out k);

            var typeAttr = (TYPEATTR)Marshal.PtrToStructure(k, typeof(TYPEATTR));

            typeInfo.ReleaseTypeAttr(k);

            return typeAttr;
        }

        /// <summary>
        /// Follows the same copy-then-release order as GetTypeAttr, for one variable at index iVar.
        /// </summary>
        private static VARDESC GetVarDesc(ITypeInfo typeInfo, int iVar)
        {
            IntPtr k;
            typeInfo.GetVarDesc(iVar, out k);

            var varDesc = (VARDESC)Marshal.PtrToStructure(k, typeof(VARDESC));
            typeInfo.ReleaseVarDesc(k);

            return varDesc;
        }

        private static string[] GetVarName(ITypeInfo typeInfo, VARDESC varDesc)
        {
            var names = new string[1] { "" };

            int pc;
            typeInfo.GetNames(varDesc.memid, names, 1, out pc);

            return names;
        }


        /// <summary>
        /// Mirrors the VARIANT header: vt at offset 0, three reserved words, then an 8-byte payload
        /// at offset 8 that ptr overlays for pointer-typed values.
        /// </summary>
        [StructLayout(LayoutKind.Explicit, Size = 16)]
        private struct Variant
        {
            [FieldOffset(0)]
            public ushort vt;
            [FieldOffset(2)]
            private ushort wReserved1;
            [FieldOffset(4)]
            private ushort wReserved2;
            [FieldOffset(6)]
            private ushort wReserved3;
            [FieldOffset(8)]
            private long data;
            [FieldOffset(8)]
            internal IntPtr ptr;

            /// <summary>
            /// Marshals the struct into a temporary CoTaskMem buffer and converts it with
            /// GetObjectForNativeVariant, then frees only that buffer. Whatever ptr references is
            /// left alone, which is why the constructor releases it afterwards.
            /// </summary>
            public object GetObject()
            {
                IntPtr p = Marshal.AllocCoTaskMem(Marshal.SizeOf(this));
                Marshal.StructureToPtr(this, p, false);
                try
                {
                    return Marshal.GetObjectForNativeVariant(p);
                }
                finally
                {
                    Marshal.FreeCoTaskMem(p);
                }
            }
        }

        /// <summary>
        /// This is the IDispatch IID. Declaring the interface as IUnknown-based maps these four
        /// methods onto the vtable slots after IUnknown's.
        /// </summary>
        [Guid("00020400-0000-0000-c000-000000000046"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), ComImport]
        private interface IDispatch
        {
            void GetTypeInfoCount(ref uint pctinfo);
            void GetTypeInfo(uint itinfo, uint lcid, ref IntPtr pptinfo);
            void GetIDsOfNames([In] ref Guid riid, [In, MarshalAs(UnmanagedType.LPArray)]
                         string[] rgszNames, [In, MarshalAs(UnmanagedType.U4)] int cNames, [In, MarshalAs(UnmanagedType.U4)] int lcid, [Out, MarshalAs(UnmanagedType.LPArray)]
                         int[] rgDispId);
            void Invoke(int dispIdMember, ref Guid riid, uint lcid, ushort dwFlags, ref DISPPARAMS pDispParams, ref Variant pVarResult, ref IntPtr pExcepInfo, ref uint pArgErr);
        }

        public dynamic this[string itemName]
        {
            // An unknown name throws KeyNotFoundException.
            get { return _items[itemName]; }
        }

        public dynamic this[int index]
        {
            get
            {
                // Example: index 2 looks up key "2"; a missing key throws KeyNotFoundException.
                if (IsArray)
                    return _items[index.ToString()];

                throw new ApplicationException("Object is not an array");
            }
        }

        public bool IsArray { get; private set; }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            // Returns false for unknown names, so dynamic access to a missing member raises a
            // binder exception.
            return _items.TryGetValue(binder.Name, out result);
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return _items.Keys;
        }

        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            // Can't use IEnumerable.Cast<T> because the cast will fail even
            // before you call it.
            if (!IsArray)
                throw new ApplicationException("Object is not an array");

            // Every key goes through int.Parse, so a non-numeric key stored next to the indexes
            // throws FormatException during enumeration.
            return _items.Keys.Select(k => int.Parse(k)).GetEnumerator();
        }

        /// <summary>
        /// Yields every key, whether or not IsArray is set.
        /// </summary>
        public IEnumerator<string> GetEnumerator()
        {
            return _items.Keys.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }


}
