/*
 * Turns VisionPro records, with their graphics, into bitmaps by using a fixed pool of hidden
 * WinForms forms, each holding a CogRecordDisplay. The same service also shrinks images.
 * ImageGraphicsService builds a generator of 10 displays in OnStart and disposes it in OnStop. Its
 * GetBitmapWithGraphics returns null until OnStart has completed. The generator reserves a display
 * by clearing its IsAvailable flag under a static lock, renders on it, then sets the flag back.
 * The pool can only be built on an STA thread; on any other thread the error is logged, the pool
 * stays empty, and each later request throws.
 */
using System;
using System.Linq;
using Cognex.Designer.VisionPro;
using Cognex.Designer.VisionPro.Internal.ImageRecording;
using Cognex.VisionPro;
using Cognex.VisionPro.Display;
using Cognex.VisionPro.ImageFile;
using Cognex.VisionPro.ImageProcessing;

namespace Cognex.Designer.VisionPro.Internal.ImageRecording {
	public class ImageGraphicsBmpGenerator: System.IDisposable {
			/// <summary>
			/// Replaced by the constructor argument; AllocateDisplayPool creates this many
			/// displays.
			/// </summary>
			private readonly int displayPoolCount_ = 10;
			private readonly System.Collections.Generic.List<HiddenCogDisplayForm> hiddenDisplayPool_;
			private static readonly Cognex.Diagnostics.Logging.ILogger logger_;
			/// <summary>
			/// Static, so every generator instance reserves displays through this one lock.
			/// </summary>
			private static object lock_;
		
			public ImageGraphicsBmpGenerator(): this(10) {
			}
		
			/// <summary>
			/// Failures while building the pool are logged, not thrown, so a generator can exist
			/// with zero displays.
			/// </summary>
			public ImageGraphicsBmpGenerator(int displayPoolCount) {
				displayPoolCount_ = displayPoolCount;
				hiddenDisplayPool_ = new System.Collections.Generic.List<HiddenCogDisplayForm>();
				AllocateDisplayPool();
			}
		
			/// <summary>
			/// Counts the displays actually created, which can be fewer than requested, for example
			/// zero on a non-STA thread.
			/// </summary>
			public int DisplayPoolCount {
				get { return hiddenDisplayPool_.Count; }
			}
		
			/// <summary>
			/// The finally block frees the display even when rendering throws.
			/// </summary>
			public System.Drawing.Bitmap GetBitmapWithGraphics(Cognex.VisionPro.ICogRecord recIn) {
				var availableDisplay = GetAvailableHiddenDisplay();
				try { return (System.Drawing.Bitmap) availableDisplay.GetAsBitmapWithGraphics(recIn); } finally { availableDisplay.IsAvailable = true; }
			}
		
			/// <summary>Get hidden display that is available.</summary>
			/// <returns>Hidden display available.</returns>
			/// <remarks>If no display is available, it will wait until one is available.</remarks>
			private HiddenCogDisplayForm GetAvailableHiddenDisplay() {
				HiddenCogDisplayForm availableDisplay = null;
				lock (lock_) {
					// This only ends once a pooled display reports IsAvailable, so an empty pool
					// is reported as an error instead.
					if (hiddenDisplayPool_.Count == 0) {
						throw new System.InvalidOperationException("The hidden display pool is empty.");
					}
					// Spins without sleeping while holding lock_, so other callers block on the
					// lock until a render's finally block sets a flag back; that setter takes no
					// lock. Clearing the flag inside the lock keeps two callers from getting the
					// same display.
					while (availableDisplay == null) {
						var freeDisplay = hiddenDisplayPool_.FirstOrDefault(f => f.IsAvailable);
						if (freeDisplay != null) {
							freeDisplay.IsAvailable = false;
							availableDisplay = freeDisplay;
						}
					}
				}
				return availableDisplay;
			}
		
			private void AllocateDisplayPool() {
				try {
					// Thrown before any form is created, so the catch below leaves the pool empty.
					if(System.Threading.Thread.CurrentThread.GetApartmentState() != System.Threading.ApartmentState.STA) {
						throw new System.InvalidOperationException("Must run STA thread");
					}
					// Adds forms with ids 0 to count-1, then logs the size and leaves the loop;
					// with a count of 0 or less it logs 0 at once.
					for (var i = 0;; i++) {
						if (i < displayPoolCount_) {
							hiddenDisplayPool_.Add(new HiddenCogDisplayForm(i));
							continue;
						} else {
							logger_.Trace(string.Format("HiddenDisplayPool created with {0} displays.", hiddenDisplayPool_.Count));
						}
						break;
					}
				} catch(System.Exception e) {
					logger_.ErrorException(e.Message, e);
				}
			}
		
			private void ReleaseDisplayPool() {
				// Disposes in reverse order, then clears the list so DisplayPoolCount drops to 0.
				for (var i = hiddenDisplayPool_.Count - 1; i >= 0; i--) {
					hiddenDisplayPool_[i].Dispose();
				}
				hiddenDisplayPool_.Clear();
			}
		
			public void Dispose() {
				ReleaseDisplayPool();
				System.GC.SuppressFinalize(this);
			}
		
			/// <summary>
			/// Runs once before first use, so lock_ exists before any constructor calls
			/// GetAvailableHiddenDisplay.
			/// </summary>
			static ImageGraphicsBmpGenerator() {
				logger_ = Cognex.Diagnostics.Logging.LogManager.GetLogger<Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder.ImageRecorderService>();
				lock_ = new object();
			}
	}
	public class HiddenCogDisplayForm: System.Windows.Forms.Form {
			/// <summary>
			/// Serializes renders on this one form, separately from the generator's pool lock.
			/// </summary>
			private readonly object syncRoot_;
			private readonly int id_;
			/// <summary>
			/// Starts true so a freshly created form can be handed out.
			/// </summary>
			private bool isAvailable_ = true;
			private System.ComponentModel.IContainer components;
			private Cognex.VisionPro.CogRecordDisplay cogRecordDisplay;
		
			public HiddenCogDisplayForm(int id) {
				syncRoot_ = new object();
				id_ = id;
				InitializeComponent();
			}
		
			public bool IsAvailable {
				get { return isAvailable_; }
				set { isAvailable_ = value; }
			}
		
			/// <summary>
			/// A record whose Content is an image is shown directly; otherwise its first sub-record
			/// is shown. The content bitmap is copied into a new Bitmap so the result outlives the
			/// disposed original.
			/// </summary>
			public System.Drawing.Bitmap GetAsBitmapWithGraphics(Cognex.VisionPro.ICogRecord recIn) {
				lock (syncRoot_) {
					IsAvailable = false;
					try {
						if (recIn.Content is Cognex.VisionPro.ICogImage) {
							cogRecordDisplay.Record = recIn;
						} else {
							cogRecordDisplay.Record = (Cognex.VisionPro.ICogRecord) recIn.SubRecords[0];
						}
						System.Drawing.Bitmap bmp;
						using (var content = cogRecordDisplay.CreateContentBitmap(Cognex.VisionPro.Display.CogDisplayContentBitmapConstants.Image, null, 0)) {
							bmp = new System.Drawing.Bitmap(content);
						}
						// Clears the graphics so they don't carry over into the next record drawn
						// on this pooled form.
						if ((object) cogRecordDisplay != null && cogRecordDisplay.InteractiveGraphics != null) {
							cogRecordDisplay.InteractiveGraphics.Clear();
							cogRecordDisplay.StaticGraphics.Clear();
						}
						return bmp;
					} finally {
						IsAvailable = true;
					}
				}
			}
		
			protected override void Dispose(bool disposing) {
				if (disposing && ( components != null )) {
					components.Dispose();
				}
				base.Dispose(disposing);
			}
		
			private void InitializeComponent() {
				this.components = new System.ComponentModel.Container();
				System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImageRecording.HiddenCogDisplayForm));
				this.cogRecordDisplay = new Cognex.VisionPro.CogRecordDisplay();
				((System.ComponentModel.ISupportInitialize) ( this.cogRecordDisplay )).BeginInit();
				this.SuspendLayout();
				this.cogRecordDisplay.ColorMapLowerClipColor = System.Drawing.Color.Black;
				this.cogRecordDisplay.ColorMapLowerRoiLimit = 0;
				this.cogRecordDisplay.ColorMapPredefined = Cognex.VisionPro.Display.CogDisplayColorMapPredefinedConstants.None;
				this.cogRecordDisplay.ColorMapUpperClipColor = System.Drawing.Color.Black;
				this.cogRecordDisplay.ColorMapUpperRoiLimit = 1;
				this.cogRecordDisplay.Location = new System.Drawing.Point(0, 0);
				this.cogRecordDisplay.Name = "cogRecordDisplay";
				this.cogRecordDisplay.Size = new System.Drawing.Size(420, 359);
				this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(386, 311);
				this.Name = "HiddenCogDisplayForm";
				this.Text = "HiddenCogDisplayForm";
				this.Controls.Add(this.cogRecordDisplay);
				( (System.ComponentModel.ISupportInitialize) this.cogRecordDisplay ).EndInit();
				this.ResumeLayout(false);
			}
	}
}

namespace Cognex.Designer.VisionPro.Internal.ImageRecording {
	[Cognex.Designer.Core.TypeNameAttribute("ImageGraphicsService")]
	[Cognex.Designer.Core.Internal.UIThreadService()]
	[Cognex.Designer.Core.ObjectModel.Internal.Layer(Cognex.Designer.Core.ObjectModel.Internal.ApplicationLayer.Application, 0)]
	public class ImageGraphicsService: Cognex.Designer.Core.ObjectModel.Internal.ApplicationService {
			private static readonly Cognex.Diagnostics.Logging.ILogger logger_;
			private ImageGraphicsBmpGenerator imageGraphicsBmpGenerator_;
			private Cognex.Designer.VisionPro.Interfaces.IImageAccessLocker imageAccessLocker_;
			/// <summary>
			/// Set only once OnStart has created the generator; it guards GetBitmapWithGraphics.
			/// </summary>
			private bool serviceIsStarted_ = false;
		
			public ImageGraphicsService(Cognex.Designer.VisionPro.Interfaces.IImageAccessLocker imageAccessLocker) {
				imageAccessLocker_ = imageAccessLocker;
			}
		
			protected override string GetServiceName() {
				return "Image graphics service";
			}
		
			/// <summary>
			/// A non-STA thread is handled inside the generator, so this flag still becomes true
			/// with an empty pool.
			/// </summary>
			protected override void OnStart() {
				try {
					 imageGraphicsBmpGenerator_ = new ImageGraphicsBmpGenerator(10);
					 serviceIsStarted_ = true;
				} catch(System.Exception e) {
					serviceIsStarted_ = false;
					logger_.ErrorException(e.Message, e);
				}
			}
		
			protected override void OnStop() {
				serviceIsStarted_ = false;
				imageGraphicsBmpGenerator_.Dispose();
			}
		
			[Cognex.Designer.Core.PublishedAttribute()]
			public System.Drawing.Bitmap GetBitmapWithGraphics(Cognex.VisionPro.ICogRecord recIn) {
				if(!serviceIsStarted_) {
					logger_.Trace("Calling GetBitmapWithGraphics from nonexistent ImageGraphicsService.");
					return null;
				}
				return imageGraphicsBmpGenerator_.GetBitmapWithGraphics(recIn);
			}
		
			[Cognex.Designer.Core.PublishedAttribute()]
			public Cognex.VisionPro.ICogImage DownscaleImage(Cognex.VisionPro.ICogImage img, int scalePercentage) {
				// The lambda reassigns the captured img, so the scaled image is returned when the
				// locker runs the action.
				imageAccessLocker_.LockExecuteRelease(img, () => { img = SmoothAndDownScaleImage(img, scalePercentage); }, 10000);
				return img;
			}
		
			private Cognex.VisionPro.ICogImage SmoothAndDownScaleImage(Cognex.VisionPro.ICogImage img, int scalePercentage) {
				if(img == null) {
					throw new System.ArgumentNullException("img");
				} else if(scalePercentage <= 0 || scalePercentage >= 100) {
					throw new System.ArgumentOutOfRangeException("scalePercentage", "Must be an integer value between 0 and 100");
				}
				// For a 640x480 image at 25%, the target is 160x120.
				var scaleX = (int)(img.Width * scalePercentage / (double)100);
				var scaleY = (int)(img.Height * scalePercentage / (double)100);
		
				// At 50% or less, a Gauss sampler first smooths and subsamples the image. For 30%,
				// nYFactor = (int)(100/30) = 3. ScaleImage then brings the result to the exact
				// target, 192x144 for 640x480.
				if (scalePercentage <= 50)
				{
					var nYFactor = (int) (100 / (double) scalePercentage);
					var gaussTool = new CogIPOneImageTool { InputImage = img };
					var operators = gaussTool.Operators;
					var sampler = new CogIPOneImageGaussSampler();
					sampler.SampleX = nYFactor;
					sampler.SampleY = nYFactor;
					sampler.SmoothnessX = 2;
					sampler.SmoothnessY = 2;
					operators.Add(sampler);
					gaussTool.Run();
					img = gaussTool.OutputImage;
				}
		
				img = img.ScaleImage(scaleX, scaleY);
		
				return img;
			}
			static ImageGraphicsService() {
				logger_ = Cognex.Diagnostics.Logging.LogManager.GetLogger<Cognex.Designer.VisionPro.Internal.Blocks.ImageRecorder.ImageRecorderService>();
			}
	}
}
