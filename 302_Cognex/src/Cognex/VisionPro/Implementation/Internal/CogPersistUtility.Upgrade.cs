using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Cognex.VisionPro.Implementation.Internal
{
    public partial class CogPersistUtility
    {
        /// <summary>
        /// Upgrades or marshals the object behind a component pointer, within one pass whose objects comMap holds
        /// by pointer (the tool group's and tool block's upgrade of their children, part 115): a pointer met before
        /// gives the object it became; a managed object behind the pointer is itself. The engine's own component
        /// objects are upgraded by the engine, which is not rebuilt: those are refused.
        /// </summary>
        public static object UpgradeOrMarshalCOMObject(IntPtr pUnkPtr, Hashtable comMap)
        {
            if (pUnkPtr == IntPtr.Zero)
                throw new ArgumentNullException("pUnkPtr");
            if (comMap == null)
                throw new ArgumentNullException("comMap");
            if (comMap.ContainsKey(pUnkPtr))
                return comMap[pUnkPtr];
            object obj = Marshal.GetObjectForIUnknown(pUnkPtr);
            if (obj == null || Marshal.IsComObject(obj))
                throw new NotSupportedException("The engine's component object cannot be upgraded: the engine is not part of this build.");
            comMap.Add(pUnkPtr, obj);
            return obj;
        }
    }
}
