/*
 * Keeps a pool of hidden display forms and lends one out for each request to render a record as a
 * bitmap. The pool must be built on an STA thread. If it is not, InitializeDisplayPool logs the
 * error and leaves the pool empty, and every later request then throws. GetBitmapWithGraphics
 * claims a free form through GetAvailableDisplay, passes the record to that form, and marks the
 * form free again in a finally block. Dispose releases every form and empties the list.
 */
namespace Cognex.Designer.VisionPro.Internal.ImageRecording
{
    using Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder;
    using Cognex.Diagnostics.Logging;
    using Cognex.VisionPro;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading;

    public class ImageGraphicsBmpGenerator : IDisposable
    {
        private static readonly ILogger Log = LogManager.GetLogger<ImageRecorderService>();
        private readonly int displayPoolCount;
        private readonly List<HiddenCogDisplayForm> cogDisplayPool;
        /// <summary>
        /// Static, so claims made from every generator instance share this single lock, not only
        /// claims within one pool.
        /// </summary>
        private static object syncLockObject = new object();

        /// <summary>
        /// The default pool has 10 display forms.
        /// </summary>
        public ImageGraphicsBmpGenerator() : this(10)
        {
        }

        public ImageGraphicsBmpGenerator(int displayPoolCount)
        {
            this.displayPoolCount = displayPoolCount;
            this.cogDisplayPool = new List<HiddenCogDisplayForm>();
            this.InitializeDisplayPool();
        }

        /// <summary>
        /// Gives the number of forms actually created, which is 0 or fewer than requested if
        /// initialization failed.
        /// </summary>
        public int DisplayPoolCount
        {
            get
            {
                return this.cogDisplayPool.Count;
            }
        }

        public Bitmap GetBitmapWithGraphics(ICogRecord recIn)
        {
            HiddenCogDisplayForm availableDisplay = this.GetAvailableDisplay();
            try
            {
                return availableDisplay.GetAsBitmapWithGraphics(recIn);
            }
            finally
            {
                // Frees the form even if rendering throws, so it returns to the pool.
                availableDisplay.IsAvailable = true;
            }
        }

        private HiddenCogDisplayForm GetAvailableDisplay()
        {
            HiddenCogDisplayForm availableDisplay;
            lock (syncLockObject)
            {
                // Spins while holding the lock until some form becomes free; an empty pool is
                // reported as an error instead.
                if (this.cogDisplayPool.Count == 0)
                {
                    throw new InvalidOperationException("The cogDisplay pool is empty.");
                }
                do
                {
                    // Takes the first free form in list order and marks it busy while the lock is
                    // still held, so two callers never receive the same form.
                    availableDisplay = this.cogDisplayPool.FirstOrDefault<HiddenCogDisplayForm>(f => f.IsAvailable);
                    if (availableDisplay != null)
                    {
                        availableDisplay.IsAvailable = false;
                        break;
                    }
                }
                while (true);
            }
            return availableDisplay;
        }

        private void InitializeDisplayPool()
        {
            try
            {
                // Windows Forms controls need a single-threaded apartment, so construction is
                // refused on any other thread.
                if (Thread.CurrentThread.GetApartmentState() != ApartmentState.STA)
                {
                    throw new InvalidOperationException("This method must be called in a STA thread.");
                }
                int id = 0;
                while (id < this.displayPoolCount)
                {
                    this.cogDisplayPool.Add(new HiddenCogDisplayForm(id));
                    id++;
                }
                Log.Trace($"Initialized the cogDisplay pool ({this.cogDisplayPool.Count} displays).");
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed, so the constructor still returns. The
                // pool keeps whatever forms were created before the failure, possibly none.
                Log.ErrorException(exception.Message, exception);
            }
        }

        public void Dispose()
        {
            this.DisposeCogDisplayPool();
            GC.SuppressFinalize(this);
        }

        private void DisposeCogDisplayPool()
        {
            // Each form is disposed in reverse order before the list is cleared, leaving
            // DisplayPoolCount at 0.
            for (int f = this.cogDisplayPool.Count - 1; f >= 0; f--)
            {
                this.cogDisplayPool[f].Dispose();
            }
            this.cogDisplayPool.Clear();
        }
    }
}
