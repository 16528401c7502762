using System;
using System.Threading;
using Cognex.Designer.Core;

namespace Cognex.Designer.Implementation
{
    public partial class ComponentRegister
    {
        /// <summary>
        /// The short name itself when no component below the parent has it yet; otherwise the
        /// first free one of shortName1, shortName2, ...
        /// </summary>
        private String GetUniqueShortName(IApplicationComponent parent, String shortName)
        {
            if (IsNameAvailable(GetFullName(parent, shortName)))
                return shortName;
            for (int index = 1; ; index++)
            {
                var candidate = shortName + index;
                if (IsNameAvailable(GetFullName(parent, candidate)))
                    return candidate;
            }
        }

        /// <summary>
        /// A component registered without a name is named after its type.
        /// </summary>
        private static String GetDefaultShortName(IApplicationComponent component)
        {
            return component.GetType().Name;
        }

        private sealed partial class Reader
        {
            /// <summary>
            /// Takes the register's lock until Dispose: the writer lock (upgrading a reader lock this
            /// thread already holds) or a reader lock.
            /// </summary>
            public Reader(ReaderWriterLock rwLock, Boolean writer)
            {
                this.rwLock = rwLock;
                if (writer)
                {
                    if (rwLock.IsReaderLockHeld && !rwLock.IsWriterLockHeld)
                    {
                        lockCookie = rwLock.UpgradeToWriterLock(Timeout.Infinite);
                        state = MethodExecutionState.DowngradedFromWriter;
                    }
                    else
                    {
                        rwLock.AcquireWriterLock(Timeout.Infinite);
                        state = MethodExecutionState.ReleasedWriter;
                    }
                }
                else
                {
                    rwLock.AcquireReaderLock(Timeout.Infinite);
                    state = MethodExecutionState.ReleasedReader;
                }
            }
        }
    }

    /// <summary>
    /// The register that Create hands out: every read and change of it goes through the
    /// reader/writer lock of <see cref="ComponentRegister"/>, so threads may share it.
    /// </summary>
    internal sealed class ConcurrentComponentRegister : ComponentRegister
    {
    }
}
