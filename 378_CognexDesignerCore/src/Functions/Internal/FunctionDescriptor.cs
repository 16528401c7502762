/*
 * Captures a function's name, arguments and return type in a form a DataContract serializer can
 * write and read. The IFunction constructor copies the arguments, return type, obsolete flag,
 * information and handle from the function. Only Name, Arguments and TypeName are data members, so
 * the return type travels as a resolver-produced name, and the handle, obsolete flag and
 * information are not written.
 */
using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;

namespace Cognex.Designer.Core.Functions.Internal
{
    [DataContract(Name = "FunctionDescriptor")]
    [DebuggerDisplay("Name = {" + nameof(Name) + "}")]
    public class FunctionDescriptor
    {
        private readonly Handle mHandle;


        private readonly string mInformation;
        private readonly bool mIsObsolete;
        private string mName;
        private Type mReturnType;
        private ArgumentDescriptor[] mArgumentDescriptors;


        public FunctionDescriptor()
        {
        }

        public FunctionDescriptor(IFunction func)
        {
            Arguments = func.Arguments;
            mReturnType = func.ReturnType;
            mIsObsolete = func.IsObsolete;
            mInformation = func.Information;
            mHandle = func.Handle;
        }

        [DataMember(Order = 1)]
        public string Name
        {
            // A descriptor built from a function reports its handle's current name; mName, set by
            // the serializer or a caller, is used only when there is no handle.
            get { return (mHandle != null ? mHandle.Name : mName); }

            set => mName = value;
        }

        [DataMember(Order = 2)]
        public ArgumentDescriptor[] Arguments
        {
            get => mArgumentDescriptors;
            set => mArgumentDescriptors = value;
        }

        public Type ReturnType
        {
            get { return mReturnType; }
        }

        [DataMember(Order = 2)]
        public string TypeName
        {
            get { return SystemTypeResolver.TypeToName(mReturnType); }
            set
            {
                // A null name leaves the current return type unchanged instead of being resolved.
                if (value == null)
                    return;

                mReturnType = SystemTypeResolver.TypeFromName(value);
            }
        }

        public Handle Handle
        {
            get { return mHandle; }
        }

        public bool IsObsolete
        {
            get { return mIsObsolete; }
        }

        public string Information
        {
            get { return mInformation; }
        }
    }
}
