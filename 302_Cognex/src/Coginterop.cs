/*
 * Declares two opaque value types whose explicit StructLayout Size fixes them at 8 and 24 bytes,
 * and marks both as native C++ types.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;

#pragma warning disable 1591, 1573, 1574, 1572, 1569, 628, 169

    [  StructLayout( LayoutKind.Sequential, Size = 8  )]
    [NativeCppClass] 
    struct tagSAFEARRAYBOUND 
    {        
        private int lLbound;        
    }

    [  StructLayout( LayoutKind.Sequential, Size = 24  )]
    [NativeCppClass] 
    struct tagVARIANT
    { 
        /// <summary>
        /// The declared Size of 24 pads the struct well past this single 8-byte field.
        /// </summary>
        private long data;    
    }

#pragma warning restore
