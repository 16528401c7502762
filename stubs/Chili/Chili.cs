// Stands in for the native photometric-stereo processing library (the "Chili" engine that part 210's CogTrevista
// drives through a native processor pointer; outside code that no registry serves). A plain stand-in: it keeps a
// processor's settings in unmanaged memory so the owner can create, rebuild and free it, reports that no GPU back end
// is present, holds no processed images, and refuses to process (no engine is present here).
// Compiled into the library (not an assembly of its own), in the engine's namespaces.
using System;
using System.Runtime.InteropServices;

namespace Chili.Core
{
    /// <summary>The compute back end a processor runs on.</summary>
    public enum Backend
    {
        Cpu = 0,
        Cuda = 1
    }
}

namespace Chili.AddOn
{
    public static class Util
    {
        /// <summary>Whether a device of the back end is present: only the CPU here (no GPU runtime).</summary>
        public static bool GPUDeviceIsSupported(Chili.Core.Backend backend)
        {
            return backend == Chili.Core.Backend.Cpu;
        }
    }
}

namespace Chili.Trevista
{
    /// <summary>A processor's settings, in unmanaged memory.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct Processor
    {
        public Chili.Core.Backend Backend;
        public int ThreadCountMax;
        public int DeviceIndex;
    }

    /// <summary>Thrown where the engine would have to compute.</summary>
    public class EngineNotAvailableException : InvalidOperationException
    {
        public EngineNotAvailableException()
            : base("The photometric-stereo processing engine is not present.")
        {
        }
    }

    public static unsafe class Processing
    {
        /// <summary>Creates a processor on the back end; free it with <see cref="Destroy"/>.</summary>
        public static Processor* Create(Chili.Core.Backend backend, int threadCountMax, int deviceIndex)
        {
            if (!Chili.AddOn.Util.GPUDeviceIsSupported(backend))
                throw new EngineNotAvailableException();
            Processor* p = (Processor*)Marshal.AllocHGlobal(sizeof(Processor));
            p->Backend = backend;
            p->ThreadCountMax = threadCountMax;
            p->DeviceIndex = deviceIndex;
            return p;
        }

        public static void Destroy(Processor* processor)
        {
            if (processor != null)
                Marshal.FreeHGlobal((IntPtr)processor);
        }

        /// <summary>Processes one set of lighting images: refused, no engine is present.</summary>
        public static void Process(Processor* processor, int imageCount)
        {
            if (processor == null)
                throw new ArgumentNullException("processor");
            throw new EngineNotAvailableException();
        }

        /// <summary>The floating-point output image of the last process run, or null when none ran (always here).</summary>
        public static float[] GetFloatImage(Processor* processor, int output, out int width, out int height)
        {
            width = 0;
            height = 0;
            return null;
        }
    }
}
