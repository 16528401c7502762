/*
 * Creates a ViDiOperationProgressProvider for each request, and the provider starts the given work
 * as soon as it is built.
 */
namespace Cognex.Designer.Spreadsheet.ViDi.IDE {
    using System;
    using System.Collections.Concurrent;
    using System.ComponentModel;
    using System.Composition;
    using System.Dynamic;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Versioning;
    using System.Threading;
    using System.Windows;
    using System.Windows.Interop;
    using Cognex.Designer.Editor;
    using Cognex.Diagnostics;
    using ViDi2.UI;
    using ViDi2.Training.UI;
    using ViDi2.UI.Avalon.Common;


    public class ViDiOperationProgressControlFactory : IProgressControlFactory {

        /// <summary>
        /// The cancellable form hands the work a token from a source that the provider owns and
        /// disposes.
        /// </summary>
        public IProgressControl Create(Action<IProgressControl, CancellationToken> run) {
            return new ViDiOperationProgressProvider(run);
        }

        /// <summary>
        /// This form has no cancellation source, so the provider's CancellationTokenSource stays
        /// null.
        /// </summary>
        public IProgressControl Create(Action<IProgressControl> run) {
            return new ViDiOperationProgressProvider(run);
        }
    }
}
