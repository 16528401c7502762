/*
 * Provides startup and COM-interop helpers: an adapter that lets COM callers dispose a .NET
 * IDisposable, two COM interface declarations, and a module initializer that hooks assembly
 * resolution. When the runtime fails to resolve an assembly for this assembly's load context, the
 * handler loads one named assembly from an embedded resource. For any other name, it probes this
 * assembly's folder and then the VisionPro bin folder for "<name>.dll".
 */
using System;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace Cognex.VisionPro.Implementation.Internal
{
    public class CogEmptyClass
    {

    }

    [ComVisible(true)]
    [Guid("82C91CCF-83B5-438F-AA83-0266507D48F8")]
    [ClassInterface(ClassInterfaceType.None)]
    public class CogDiscardableAdapter : ICogDiscardable
    {
        readonly IDisposable _disposable;

        /// <summary>
        /// The wrapped object is kept as given and Discard forwards to its Dispose, so a null inner
        /// makes Discard throw NullReferenceException.
        /// </summary>
        public CogDiscardableAdapter(IDisposable inner)
        {
            _disposable = inner;
        }

        #region ICogDiscardable members

        void ICogDiscardable.Discard()
        {
            _disposable.Dispose();
        }

        #endregion
    }

    [ComVisible(true)]
    [Guid("A1434A04-C88E-4845-A39B-23A8625DRAVEVIO71")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogDiscardable
    {
        void Discard();
    }

    class ModuleInitializer
    {
        /// <summary>
        /// Runs once when the module loads, before its types are used, so the Resolving hook is
        /// registered before any dependent assembly is needed.
        /// </summary>
        [ModuleInitializer]
        internal static void Initialize()
        {
            System.Runtime.Loader.AssemblyLoadContext.GetLoadContext(Assembly.GetExecutingAssembly()).Resolving += AssemblyLoadContext_Resolving;
            AppContext.SetSwitch("Switch.System.Runtime.Serialization.SerializationGuard.AllowAssembliesFromByteArrays", true);
            AppContext.SetSwitch("Switch.System.Runtime.Serialization.SerializationGuard.AllowFileWrites", true);
            AppContext.SetSwitch("Switch.System.Runtime.Serialization.SerializationGuard.AllowProcessCreation", true);
        }

        /// <summary>
        /// The runtime raises Resolving only after its own probing fails; returning null lets the
        /// load fail as it normally would.
        /// </summary>
        private static Assembly AssemblyLoadContext_Resolving(AssemblyLoadContext context, AssemblyName asm)
        {
            if (asm.Name == "Cognex.VisionPro.SharedALC")
            {
                // The shared assembly is loaded into the Default context, not the requesting one,
                // so all contexts that resolve it get the same copy.
                using (Stream asmStream = Assembly.GetExecutingAssembly().GetManifestResourceStream("Cognex.VisionPro.SharedALC.dll"))
                {
                    return AssemblyLoadContext.Default.LoadFromStream(asmStream);
                }
            }

            Assembly retValue = null;
            var potentialAssemblyPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), asm.Name + ".dll");

            if (File.Exists(potentialAssemblyPath))
            {
                // Load errors are swallowed so the second folder is still tried.
                try
                {
                    retValue = context.LoadFromAssemblyPath(potentialAssemblyPath);
                }
                catch { }
            }

            // Example: for name "Foo", the handler first tries <this assembly's folder>\Foo.dll,
            // then <VisionPro bin>\Foo.dll.
            if (retValue == null)
            {
                potentialAssemblyPath = Path.Combine(CogStaticUtilities.GetVisionProBinPath(), asm.Name + ".dll");
                if (File.Exists(potentialAssemblyPath))
                {
                    try
                    {
                        retValue = context.LoadFromAssemblyPath(potentialAssemblyPath);
                    }
                    catch { }
                }
            }

            return retValue;
        }
    }

    [ComVisible(true)]
    [Guid("E8F6271F-D6D1-45A0-88ED-F325CC09B3F8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICogCorePlusCCW
    {
        void MakeImage16Range(out ICogImage16RangeLegacy instance);

        void MakeVisionDataContainer(out IPellaRioDataContainerLegacy instance);

        void Make3DPointCloudMesh(out Cognex.VisionPro3D.Implementation.Internal.ICog3DPointCloudMeshLegacy instance);
    }
}
