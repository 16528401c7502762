/*
 * Wraps a COM IDispatch object for dynamic access from C#, serving member lookups, string and
 * integer indexing and enumeration from one shared name-to-value dictionary. The type-info helpers
 * walk from IDispatch to ITypeInfo, then to TYPEATTR and VARDESC. Each helper copies native
 * structures into managed values and releases the native copies. CheckIfArray reads that
 * dictionary to set IsArray, and the integer indexer and integer enumeration then check IsArray.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using TYPEATTR = System.Runtime.InteropServices.ComTypes.TYPEATTR;
using VARDESC = System.Runtime.InteropServices.ComTypes.VARDESC;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;

namespace Cognex.Designer.WebHMI.IDE
{
internal class JsComWrapper : DynamicObject, IEnumerable<string>, IEnumerable<int>
{
    /// <summary>
    /// Native VARIANT layout is 16 bytes: the vt type tag at offset 0, three reserved words, and
    /// the value at offset 8, where _ignore and bootlrptr overlap as an 8-byte union.
    /// </summary>
    [StructLayout( LayoutKind.Explicit, Size = 16 )]
    private struct VARIANT
    {
        [FieldOffset( 0 )]
        public ushort vt;

        [FieldOffset( 2 )]
        private readonly ushort _reserved1;
        [FieldOffset( 4 )]
        private readonly ushort _reserved2;
        [FieldOffset( 6 )]
        private readonly ushort _reserved3;

        [FieldOffset( 8 )]
        private readonly long _ignore;
        [FieldOffset( 8 )]
        public IntPtr bootlrptr;

        /// <summary>
        /// Copies this struct into a CoTaskMem buffer of its own size and converts it to a managed
        /// object. The finally block frees the buffer even when the conversion throws;
        /// StructureToPtr skips deleting old contents because the buffer is freshly allocated.
        /// </summary>
        public object Marshal()
        {
            IntPtr buffer = IntPtr.Zero;
            buffer = System.Runtime.InteropServices.Marshal.AllocCoTaskMem( System.Runtime.InteropServices.Marshal.SizeOf( this ) );
            System.Runtime.InteropServices.Marshal.StructureToPtr( this, buffer, false );

            try
            {
                return System.Runtime.InteropServices.Marshal.GetObjectForNativeVariant( buffer );
            }

            finally
            {
                /* The pointer is being freed. */
                System.Runtime.InteropServices.Marshal.FreeCoTaskMem( buffer );
            }
        }
    }

    /// <summary>
    /// Declared as IUnknown-based so these methods map to the vtable slots after IUnknown, so their
    /// order must match the native IDispatch vtable.
    /// </summary>
    [ComImport]
    [GuidAttribute( "00020400-0000-0000-c000-000000000046" )]
    [InterfaceType( ComInterfaceType.InterfaceIsIUnknown )]
    private interface IDispatch
    {
        void GetTypeInfoCount( out uint pctinfo );

        void GetTypeInfo(
            uint iTInfo,
            uint lcid,
            out IntPtr ppTInfo);

        void GetIDsOfNames(
            [In]
            ref Guid riid,
            [In]
            [MarshalAs( UnmanagedType.LPArray )]
            string[] rgszNames,
            [In]
            [MarshalAs( UnmanagedType.U4 )]
            int cNames,
            [In]
            [MarshalAs( UnmanagedType.U4 )]
            int lcid,
            [Out]
            [MarshalAs( UnmanagedType.LPArray )]
            int[] rgDispId);

        void Invoke(
            int dispIdMember,
            ref Guid riid,
            uint lcid,
            ushort wFlags,
            ref DISPPARAMS pDispParams,
            ref VARIANT pVarResult,
            // A pointer to the first object in the array.
            // Pass in an ExcepInfo array.
            ref IntPtr pExcepInfo,
            ref uint puArgErr
        );
    }

    // Get the underlying ITypeInfo for the IDispatch object.
    private static ITypeInfo GetTypeInfo(IDispatch idisp)
    {
        uint typeInfoCount = 0;
        idisp.GetTypeInfoCount( out typeInfoCount );
        // Returns null when the object offers no type information or returns a zero pointer.
        if ( typeInfoCount < 1 )
        {
            return null;
        }

        IntPtr pTypeInfo;
        idisp.GetTypeInfo( 0, 0, out pTypeInfo );
        if ( pTypeInfo == IntPtr.Zero )
        {
            return null;
        }

        ITypeInfo typeInfo = (ITypeInfo)System.Runtime.InteropServices.Marshal.GetTypedObjectForIUnknown( pTypeInfo, typeof( ITypeInfo ) );
        // The wrapper holds its own reference, so the one handed out by GetTypeInfo is released
        // here.
        Marshal.Release( pTypeInfo );
        return typeInfo;
    }

    // Get the TYPEATTR for the IDispatch's typeInfo.
    private static TYPEATTR GetTypeAttr(ITypeInfo typeInfo)
    {
        IntPtr pTypeAttr;
        typeInfo.GetTypeAttr( out pTypeAttr );
        // The TYPEATTR is copied into a managed struct before ReleaseTypeAttr, so the returned
        // value does not depend on the released native memory.
        TYPEATTR typeAttr = (TYPEATTR)System.Runtime.InteropServices.Marshal.PtrToStructure( pTypeAttr, typeof( TYPEATTR ) );
        typeInfo.ReleaseTypeAttr( pTypeAttr );
        return typeAttr;
    }

    // Gets the VARDESC for the specified index
    private static VARDESC GetVarDesc(ITypeInfo typeInfo, int iVar)
    {
        IntPtr pVarDesc;
        typeInfo.GetVarDesc( iVar, out pVarDesc );
        VARDESC varDesc = (VARDESC)System.Runtime.InteropServices.Marshal.PtrToStructure( pVarDesc, typeof( VARDESC ) );
        typeInfo.ReleaseVarDesc( pVarDesc );
        return varDesc;
    }

    // Gets the variable name for the specified VARDESC.
    private static string[] GetVarName(ITypeInfo typeInfo, VARDESC varDesc)
    {
        // A one-slot array means GetNames can return at most one name, the member's own; the
        // returned count is not used.
        string[] aNames =
        {
            ""
        };

        int cNames;
        typeInfo.GetNames( varDesc.memid, aNames, aNames.Length, out cNames );
        return aNames;
    }

    private Dictionary<string, object> _items;

    public object this[string itemName]
    {
        get
        {
            // Throws KeyNotFoundException for a name that is not in _items.
            return this._items[itemName];
        }
    }

    public object this[int index]
    {
        get
        {
            // The index becomes a string key, so index 2 reads the item named "2". Throws
            // ApplicationException when the object is not an array.
            return this.IsArray ? this._items[index.ToString()] : throw new ApplicationException( "" );
        }
    }

    private bool _isArray;
    public bool IsArray
    {
        get
        {
            return this._isArray;
        }

        private set
        {
            this._isArray = value;
        }
    }

    private void CheckIfArray(dynamic dyn)
    {
        // Stays -1 unless reading dyn.Length succeeds, and Length is only read when _items is
        // empty or has a "Scripts" key.
        int firstIndex = -1;
        try
        {
            /* Contains Scripts property. Either empty array, or not collection-like. */
            if ( this._items.Values.Count == 0 || this._items.ContainsKey( "Scripts" ) )
            {
                firstIndex = dyn.Length;
            }
        }
        catch ( System.Reflection.TargetInvocationException )
        {
            /* Is null */
        }
        catch ( Microsoft.CSharp.RuntimeBinder.RuntimeBinderException )
        {
            /* Doesn't exist */
        }

        // Only if there are no actual properties, and has zero-based index.
        this.IsArray = !this._items.ContainsKey( "Length" ) && !( firstIndex == -1 );
    }

    public override bool TryGetMember(GetMemberBinder binder, out object result)
    {
        // A missing name returns false, which DynamicObject reports as a failed member binding.
        return this._items.TryGetValue( binder.Name, out result );
    }

    public override IEnumerable<string> GetDynamicMemberNames()
    {
        return this._items.Keys;
    }

    System.Collections.Generic.IEnumerator<int> IEnumerable<int>.GetEnumerator()
    {
        if ( !this.IsArray )
        {
            throw new ApplicationException( "Not an array" );
        }

        // Each key is parsed with int.Parse, so a non-numeric key throws FormatException during
        // enumeration.
        return this._items.Keys.Select( int.Parse ).GetEnumerator();
    }

    public System.Collections.Generic.IEnumerator<string> GetEnumerator()
    {
        // The string enumeration yields every key whether or not the object is an array, and the
        // non-generic enumerator uses it.
        return this._items.Keys.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return this.GetEnumerator();
    }
}
}
