/*
 * Progress object that starts the supplied work on a thread-pool task from its constructor and
 * passes itself in, so the work reports through TargetLength, Position and Description. The
 * cancellable constructor creates a CancellationTokenSource, gives its token both to the work and
 * to Task.Run, and disposes the source once the task ends in any state. Value and Indeterminate
 * are computed from Position and TargetLength on each read. ETA, Speed and Progress always return
 * empty strings, ShowETA is always false, and PropertyChanged keeps no handlers, so bound views
 * never receive change notifications.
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
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Interop;
    using Cognex.Designer.Editor;
    using ViDi2.UI;


    public class ViDiOperationProgressProvider : IViDiProgressControl, IProgressControl, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// Null when the provider was built with the non-cancellable constructor.
        /// </summary>
        private readonly CancellationTokenSource cancellationTokenSource;
        private double scalingFactor;
        private long targetLength;
        private long position;
        private string progressFormat;
        private string unit;
        private string description;

        /// <summary>
        /// The work may start running before the constructor returns and can see the object before
        /// the caller does.
        /// </summary>
        public ViDiOperationProgressProvider(Action<IProgressControl> run) {
            Task.Run(() => run(this));
        }

        public ViDiOperationProgressProvider(Action<IProgressControl, CancellationToken> run) {
            cancellationTokenSource = new System.Threading.CancellationTokenSource();
            // If the token is cancelled before the task starts, run never executes. The
            // continuation runs after completion, fault or cancellation alike.
            Task.Run(() => run(this, this.CancellationTokenSource.Token), this.CancellationTokenSource.Token).ContinueWith(t => this.CancellationTokenSource.Dispose());
        }

        public CancellationTokenSource CancellationTokenSource {
            get {
                return this.cancellationTokenSource;
            }
        }

        /// <summary>
        /// True at Position 0 and again when Position reaches TargetLength, for example 100 of 100,
        /// so a finished operation reads as indeterminate, as does one where both are zero.
        /// </summary>
        public bool Indeterminate {
            get {
                if ((this.Position == 0)) {
                    return true;
                }
                return (this.Position == this.TargetLength);
            }
        }

        /// <summary>
        /// Gives the completed fraction, for example Position 25 of TargetLength 100 returns 0.25.
        /// A zero TargetLength returns 0 instead of the Infinity or NaN that the double division
        /// would give.
        /// </summary>
        public double Value {
            get {
                if ((this.TargetLength != 0)) {
                    return ((double)(this.Position) / this.TargetLength);
                }
                return 0;
            }
        }

        /// <summary>
        /// Only stored here; Value does not apply it.
        /// </summary>
        public double ScalingFactor {
            get {
                return this.scalingFactor;
            }
            set {
                this.scalingFactor = value;
            }
        }

        public long TargetLength {
            get {
                return this.targetLength;
            }
            set {
                this.targetLength = value;
            }
        }

        public long Position {
            get {
                return this.position;
            }
            set {
                this.position = value;
            }
        }

        public string ProgressFormat {
            get {
                return this.progressFormat;
            }
            set {
                this.progressFormat = value;
            }
        }

        public string Unit {
            get {
                return this.unit;
            }
            set {
                this.unit = value;
            }
        }

        public string Description {
            get {
                return this.description;
            }
            set {
                this.description = value;
            }
        }

        /// <summary>
        /// The setter discards its value, so ShowETA is always false.
        /// </summary>
        public bool ShowETA {
            get {
                return false;
            }
            set {
            }
        }

        public string ETA {
            get {
                return string.Empty;
            }
        }

        public string Speed {
            get {
                return string.Empty;
            }
        }

        public string Progress {
            get {
                return string.Empty;
            }
        }

        /// <summary>
        /// Handlers are neither stored nor raised.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged {
            add {
            }
            remove {
            }
        }
    }
}
