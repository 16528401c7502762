/*
 * An argument-free marker attribute that holds no state.
 */
using System;
using System.Security;

namespace System.Security
{
    public sealed class SuppressUnmanagedCodeSecurity : Attribute
    {
        public SuppressUnmanagedCodeSecurity() { }
    }


}
