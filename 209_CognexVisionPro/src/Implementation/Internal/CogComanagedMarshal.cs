/*
 * Lets native COM code create and drive managed objects. GetCreator loads an assembly and returns
 * a creator for a named type: either the value of that type's static Creator field or a
 * TypeCreator that uses the parameterless constructor. Created objects go back to native code as
 * GCHandle values in IntPtr form. Native code later passes those values to OnEvent,
 * SetHandleStrength and FreeHandle. The Register methods forward AppDomain ProcessExit and
 * DomainUnload notifications to a COM client.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace Cognex.VisionPro.Implementation.Internal
{
    [ComVisible(true), ClassInterface(ClassInterfaceType.None), Guid("FC5F1376-8D97-4b84-8278-B839A6CEDE6E"), ProgId("Cognex.CogComanagedCreatorLocator")]

    public sealed class CogComanagedMarshal : ICogComanagedMarshal
    {
        /// <summary>
        /// If the type is not found, GetType returns null and GetField throws; a Creator value that
        /// is not an ICogComanagedCreator makes the cast throw. Every such failure is rethrown as
        /// InvalidOperationException with the localized RkNoCreator message and the original
        /// exception as inner exception.
        /// </summary>
        ICogComanagedCreator ICogComanagedMarshal.GetCreator(string assemblyName, string typeName)
        {
            try
            {
                Assembly assembly = Assembly.Load(assemblyName);
                Type creatorType = assembly.GetType(typeName);
                // DeclaredOnly ignores a Creator field inherited from a base type, so such a type
                // falls back to TypeCreator.
                FieldInfo info = creatorType.GetField("Creator", BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (info != null)
                {
                    object result = info.GetValue(null);
                    return (ICogComanagedCreator)result;
                }
                else
                {
                    return new TypeCreator(creatorType);
                }
            }
            catch (Exception e)
            {
                throw new InvalidOperationException(CogLocalizer.FormatString(GetType(), "RkNoCreator", typeName, assemblyName), e);
            }
        }

        /// <summary>
        /// The handle must be one produced by CreateInstance or returned by SetHandleStrength.
        /// </summary>
        void ICogComanagedMarshal.OnEvent(IntPtr handle, IntPtr pIID, int dispID, int numberOfArguments, IntPtr pArgs)
        {
            GCHandle gcHandle = (GCHandle)handle;
            IDaltaVanInternal client = gcHandle.Target as IDaltaVanInternal;
            // A weak handle may have lost its target, or the target may not be IDaltaVanInternal. In
            // both cases the event is dropped.
            if (client != null)
                client.OnEvent(pIID, dispID, numberOfArguments, pArgs);
        }

        IntPtr ICogComanagedMarshal.SetHandleStrength(IntPtr handle, bool strong)
        {
            GCHandle oldHandle = (GCHandle)handle;
            object target = oldHandle.Target;
            if (target == null)
            {
                // A collected weak target still occupies a handle slot, so the handle is freed
                // here.
                oldHandle.Free();
                return IntPtr.Zero;
            }
            else
            {
                // Returns a new handle of the requested type for the same target; the old handle
                // is freed in both cases. A zero return means the target was already collected.
                GCHandle newHandle = GCHandle.Alloc(target, strong ? GCHandleType.Normal : GCHandleType.Weak);
                // After this the caller's old IntPtr is invalid; only the returned value may be
                // used or freed.
                oldHandle.Free();
                return (IntPtr)newHandle;
            }
        }

        /// <summary>
        /// Each handle may be freed once; after SetHandleStrength, free only the handle it
        /// returned.
        /// </summary>
        void ICogComanagedMarshal.FreeHandle(IntPtr handle)
        {
            ((GCHandle)handle).Free();
        }

        /// <summary>
        /// Each call subscribes a new wrapper, so registering one client twice notifies it twice.
        /// </summary>
        void ICogComanagedMarshal.RegisterForProcessExit(ICogDotNetShutdown comClient)
        {
            ShutdownWrapper wrapper = new ShutdownWrapper(comClient);
            AppDomain.CurrentDomain.ProcessExit += wrapper.ProcessExit;
        }

        void ICogComanagedMarshal.RegisterForDomainUnload(ICogDotNetShutdown comClient)
        {
            ShutdownWrapper wrapper = new ShutdownWrapper(comClient);
            AppDomain.CurrentDomain.DomainUnload += wrapper.DomainUnload;
        }

        /// <summary>
        /// The delegate stored in the AppDomain event keeps the wrapper, and with it the COM
        /// client, reachable.
        /// </summary>
        private class ShutdownWrapper
        {
            private ICogDotNetShutdown _comClient;
            public ShutdownWrapper(ICogDotNetShutdown comClient)
            {
                _comClient = comClient;
            }

            public void ProcessExit(object sender, EventArgs e)
            {
                // Exceptions from the client are swallowed, so a failing client does not escape
                // the AppDomain event handler.
                try
                {
                    _comClient.ProcessExit();
                }
                catch (Exception) { }
            }

            public void DomainUnload(object sender, EventArgs e)
            {
                try
                {
                    _comClient.DomainUnload();
                }
                catch (Exception) { }
            }
        }

        private class TypeCreator : ICogComanagedCreator
        {
            private Type targetType;

            public TypeCreator(Type targetType)
            {
                this.targetType = targetType;
            }

            /// <summary>
            /// The returned handle is Normal (strong), so the object stays alive until native code
            /// frees the handle or weakens it through SetHandleStrength.
            /// </summary>
            IntPtr ICogComanagedCreator.CreateInstance(IntPtr impl)
            {
                object result = Activator.CreateInstance(targetType);
                if (result is IDaltaVanInternal internalResult)
                    internalResult.SetImpl(impl);
                GCHandle handle = GCHandle.Alloc(result);
                return (IntPtr)handle;
            }
        }
    }
}
