using System;
using System.Diagnostics;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Internal;
using Cognex.Designer.Core.Internal.Serialization;
using Cognex.Designer.Core.ObjectModel.Internal;
using Cognex.Designer.Profiler.Runtime;
using Cognex.Diagnostics.Logging;
using Cognex.ServiceLocator;

namespace Profiler.Runtime.Base
{
    /// <summary>
    /// Provides the functionality common to all services that need 
    /// implement <see cref="IDisposable"/>.
    /// </summary>
    internal abstract class LoggedDisposableBase : IDisposable, ILogSource
    {
        /// <summary>
        /// Gets the register service.
        /// </summary>
        /// <returns>A reference to the app engine register service.</returns>
        protected static IRegister GetRegister()
        {
            // The locator is asked only on first use and the result is cached in a static field
            // shared by every derived service; the check is not synchronized, so two first callers
            // may each resolve it.
            return register ?? (register = Locator.Current.GetInstance<IRegister>());
        }
        
        /// <summary>
        /// Releases all managed and unmanaged resources held by an 
        /// instance of this class.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            // Derived classes release resources in Dispose(bool); suppressing finalization keeps a
            // later finalizer from repeating that work.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases all managed and optionally unmanaged resources held 
        /// by an instance of the class.
        /// </summary>
        /// <param name="disposing">True to release both managed and 
        /// unmanaged resource; false to release only unmanaged resources
        /// </param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// Calls to this method are removed from builds without the DEBUG symbol, so nothing here
        /// may be relied on in release.
        /// </summary>
        [Conditional("DEBUG")]
        private static void CheckForExporting<T>(T service) where T: IExportable, IProjectComponent
        {
            if (service == null)
                throw new ArgumentNullException("service");

            // An item that reports it cannot export is only traced, and the export below still
            // runs.
            if (!service.CanExport())
            {
                ClassLogger<RuntimeService>.Default.Trace(String.Format(
                    "Object {0} ({1}) could not export.", service, typeof(T)));
            }

            var serializer = Locator.Current.GetInstance<ISerializer>();
            var project = service.Export();
            var text = serializer.Serialize(project);

            // Counting starts at one so text without a newline counts as one line; "a\nb\n" gives
            // 3.
            var lineCount = 1;
            foreach (var c in text)
            {
                if ('\n' == c)
                    lineCount++;
            }
            
            // The hash code lets two logged exports be compared quickly, but string hash codes may
            // differ between processes.
            var header = String.Format("Export {0} {1} Lines {2} HashCode {3}", 
                service, typeof(T), lineCount, text.GetHashCode());

            ClassLogger<RuntimeService>.Default.Trace(header + Environment.NewLine + text);
        }

        protected LoggedDisposableBase()
        {
        }

        private static IRegister register;
    }
}
