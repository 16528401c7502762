using System;
using System.Collections.Generic;

using Cognex.Telvaren;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.Geometry;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.DataMan;

namespace Cognex.Telvaren.DataMan
{
    /// <summary>
    /// A TELVAREN DataMan Result.
    /// </summary>
    public class TelvarenDataManResult : TelvarenTaskResult 
    {
        #region constructor and clean-up
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="browseName">The browse name for the result.</param>
        /// <param name="displayName">The display name for the result.</param>
        /// <param name="description">A brief description of the result.</param>
        /// <param name="sequenceNumber">The sequence number of the result.</param>
        /// <param name="timeStamp">The time the result started being produced.</param>
        /// <param name="statusLevel">The outcome of producing the result.</param>
        /// <param name="statusMessage">A summary of the outcome of producing the result.</param>
        /// <param name="image">The image associated with the result.</param>
        /// <param name="graphics">The graphics associated with the result.</param>
        /// <param name="readStrings">The strings representing the read results (returns None if just the image is returned)</param>
        public TelvarenDataManResult(string browseName, string displayName, string description, long sequenceNumber, DateTime timeStamp, 
                                TelvarenStatusLevel statusLevel, string statusMessage, ITelvarenImage image, List<ITelvarenGraphic> graphics,
                                string[] readStrings) 
            : base(browseName, displayName, description, sequenceNumber, timeStamp, statusLevel, statusMessage, image)
        {
            // The array is kept as passed, not copied, so later changes by the caller show through
            // ReadStrings and ReadString.
            _readStrings = readStrings;

            // Graphics are attached to the image found among the result's components after the
            // base constructor ran, not to the image argument directly.
            ITelvarenImage im = this.Image;
            // With no image or a null list, the graphics are discarded and the result holds only
            // the read strings.
            if (graphics != null && im != null)
            {
                foreach (ITelvarenGraphic graphic in graphics)
                {
                    // Only graphics that are also components can be added; any other graphic is
                    // silently dropped.
                    if (graphic is ITelvarenComponent)
                    {
                        im.Components.Add(graphic as ITelvarenComponent);
                    }
                }
            }
        }
        /// <summary>
        /// Wraps a single read string in a one-element array, so ReadString returns it even when it
        /// is null.
        /// </summary>
        public TelvarenDataManResult(string browseName, string displayName, string description, long sequenceNumber, DateTime timeStamp,
                                TelvarenStatusLevel statusLevel, string statusMessage, ITelvarenImage image, List<ITelvarenGraphic> graphics,
                                string readString)
            : this(browseName, displayName, description, sequenceNumber, timeStamp, 
                                statusLevel, statusMessage, image, graphics, new string[] { readString } )
        {
        }

        /// <summary>
        /// Dispose of memory when called by user.
        /// </summary>
        protected override void Dispose(bool disposing)     
        {
            if (disposing)
            {
                // Only the cached thumbnail is disposed here; the full image is left to the base
                // class as one of its components.
                if (_thumbnail != null)
                {
                    _thumbnail.Dispose();
                    _thumbnail = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region internal help code
        string[] _readStrings;
        ITelvarenImage _thumbnail;
        #endregion

        #region public component methods
        /// <summary>
        /// Returns the strings of the read context (if requested), returns
        /// an empty array if none are available
        /// </summary>
        public string[] ReadStrings
        {
            get
            {
                if (_readStrings != null)
                {
                    return _readStrings;
                }
                // A fresh empty array is returned on each call, so callers may rely on a non-null
                // array but must not expect to change stored state through it.
                return new string[0];
            }
            set
            {
                _readStrings = value;
            }
        }

        /// <summary>
        /// Returns the top read string or an empty string (if the result is
        /// an image or if there were no reads).
        /// </summary>
        public string ReadString
        {
            get
            {
                // An empty array gives String.Empty just as a null array does.
                if (_readStrings != null && _readStrings.Length >= 1)
                {
                    return _readStrings[0];
                }
                return String.Empty;
            }
            set 
            {
                // Replaces every stored read with this single value.
                _readStrings = new string[] { value };
            }
        }

        /// <summary>
        /// Returns the TelvarenImage associated with the result (or null if not found).
        /// </summary>
        public ITelvarenImage Image
        {
            get
            {
                // The first image component wins; with several images the later ones are never
                // returned.
                foreach (object obj in this.Components)
                {
                    if (obj is ITelvarenImage)
                    {
                        return obj as ITelvarenImage;
                    }
                }

                return null;
            }
        }

        string _trainCode = String.Empty;
        /// <summary>
        /// Returns the current training code
        /// </summary>
        public string TrainCode
        {
            get
            {
                return _trainCode;
            }
            set 
            {
                _trainCode = value;
            }
        }

        string _matchStringDataMatrix = String.Empty;
        /// <summary>
        /// Returns the datamatrix string to match
        /// </summary>
        public string MatchStringDataMatrix
        {
            get
            {
                return _matchStringDataMatrix;
            }
            set
            {
                _matchStringDataMatrix = value;
            }
        }

        string _matchStringQR = String.Empty;
        /// <summary>
        /// Returns the qr string to match
        /// </summary>
        public string MatchStringQR
        {
            get
            {
                return _matchStringQR;
            }
            set
            {
                _matchStringQR = value;
            }
        }

        string _matchString1D = String.Empty;
        /// <summary>
        /// Returns the 1d string to match
        /// </summary>
        public string MatchString1D
        {
            get
            {
                return _matchString1D;
            }
            set
            {
                _matchString1D = value;
            }
        }

        /// <summary>
        /// Returns all match strings in one compound (seperated by a semi-colon)
        /// </summary>
        public string AllMatchStrings
        {
            get
            {
                // Each non-empty match string is wrapped by its format resource, and empty ones
                // are skipped entirely.
                string write_datamatrix = _matchStringDataMatrix.Length > 0 ? String.Format(Strings.MatchStringDM, _matchStringDataMatrix) : String.Empty;
                string write_qr = _matchStringQR.Length > 0 ? String.Format(Strings.MatchStringQR, _matchStringQR) : String.Empty;
                string write_1d = _matchString1D.Length > 0 ? String.Format(Strings.MatchString1D, _matchString1D) : String.Empty;

                string str = String.Empty;
                if (write_datamatrix.Length > 0)
                {
                    str += write_datamatrix;

                }
                if (write_qr.Length > 0)
                {
                    // The separator goes only between present parts, so with only QR and 1D set no
                    // leading separator appears; with none set the result is empty.
                    str += string.Format("{0}{1}", str.Length > 0 ? Strings.MatchStringSeparator : String.Empty, write_qr);
                }
                if (write_1d.Length > 0)
                {
                    str += string.Format("{0}{1}", str.Length > 0 ? Strings.MatchStringSeparator : String.Empty, write_1d);
                }
                return str;
            }
        }

        /// <summary>
        /// Return true if at least one of the match string training methods is being used
        /// </summary>
        public bool IsMatchStringTrainingEnabled
        {
            get
            {
                // Training counts as enabled when any code type has validation type 4; the default
                // of -1 means unset and never matches.
                return ValidationTypeDataMatrix == 4 ||
                       ValidationTypeQR == 4 ||
                       ValidationType1D == 4;

            }
        }

        int _triggerValidationTypeDM = -1;
        /// <summary>
        /// Returns the validation type datamatrix
        /// </summary>
        public int ValidationTypeDataMatrix
        {
            get
            {
                return _triggerValidationTypeDM;
            }
            set
            {
                _triggerValidationTypeDM = value;
            }
        }

        int _triggerValidationTypeQR = -1;
        /// <summary>
        /// Returns the validation type qr
        /// </summary>
        public int ValidationTypeQR
        {
            get
            {
                return _triggerValidationTypeQR;
            }
            set
            {
                _triggerValidationTypeQR = value;
            }
        }

        int _triggerValidationType1D = -1;
        /// <summary>
        /// Returns the validation type 1d
        /// </summary>
        public int ValidationType1D
        {
            get
            {
                return _triggerValidationType1D;
            }
            set
            {
                _triggerValidationType1D = value;
            }
        }

        /// <summary>
        /// All statistics start at -1, which marks them as not yet received, distinct from a real
        /// count of zero.
        /// </summary>
        int _statsReads = -1;
        /// <summary>
        /// Returns the number of reads
        /// </summary>
        public int StatsReads
        {
            get
            {
                return _statsReads;
            }
            set
            {
                _statsReads = value;
            }
        }

        int _statsNoreads = -1;
        /// <summary>
        /// Returns the number of no-reads
        /// </summary>
        public int StatsNoreads
        {
            get
            {
                return _statsNoreads;
            }
            set
            {
                _statsNoreads = value;
            }
        }

        int _statsMissedTriggers = -1;
        /// <summary>
        /// Returns the number of missed triggers
        /// </summary>
        public int StatsMissedTriggers
        {
            get
            {
                return _statsMissedTriggers;
            }
            set
            {
                _statsMissedTriggers = value;
            }
        }

        int _statsTriggerOverruns = -1;
        /// <summary>
        /// Returns the number of trigger overruns
        /// </summary>
        public int StatsTriggerOverruns
        {
            get
            {
                return _statsTriggerOverruns;
            }
            set
            {
                _statsTriggerOverruns = value;
            }
        }

        int _statsBufferOverflows = -1;
        /// <summary>
        /// Returns the number of buffer overflows
        /// </summary>
        public int StatsBufferOverflows
        {
            get
            {
                return _statsBufferOverflows;
            }
            set
            {
                _statsBufferOverflows = value;
            }
        }
            
        /// <summary>
        /// Returns an image that has been reduced for display in a film strip.  The size of the image will
        /// maintain the same aspect ratio. 
        /// </summary>
        /// <param name="desiredSize">A TELVAREN vector holding the desired size of the image (the image
        /// will be maximally sized to fit within these limits)</param>
        /// <returns>The thumbnal image, else null if there was a failure</returns>
        public ITelvarenImage ThumbnailImage(TelvarenVector2F desiredSize)
        {
            ITelvarenImage fullimage = this.Image;
            if (fullimage == null)
            {
                return null;
            }

            TelvarenVector2 thumbsize;
            try
            {
                // Scaling by the smaller of the two ratios keeps the aspect ratio; for a 640x480
                // image and a 160x160 request the ratios are 0.25 and 0.333, giving 160x120.
                float desiredRatio = desiredSize.X / fullimage.ValidBounds.SizeX;
                float yRatio = desiredSize.Y / fullimage.ValidBounds.SizeY;
                float minRatio = Math.Min(desiredRatio, yRatio);
                thumbsize = new TelvarenVector2((int)Math.Round(fullimage.ValidBounds.SizeX * minRatio), (int)Math.Round(fullimage.ValidBounds.SizeY * minRatio));
            }
            catch
            {
                // If the ratios cannot be computed, the thumbnail falls back to the requested size
                // without keeping the aspect ratio.
                thumbsize = new TelvarenVector2((int)Math.Round(desiredSize.X), (int)Math.Round(desiredSize.Y));
            }
            // Clamped to at least one pixel so a tiny ratio or request never yields a zero-sized
            // image.
            thumbsize.X = Math.Max(1, thumbsize.X);
            thumbsize.Y = Math.Max(1, thumbsize.Y);

            // create the thumbnail if it doesn't exist
            if (_thumbnail == null || _thumbnail.ValidBounds.SizeX != thumbsize.X || _thumbnail.ValidBounds.SizeY != thumbsize.Y)
            {
                try
                {
                    if (_thumbnail != null)
                    {
                        _thumbnail.Dispose();
                    }
                    // The previous thumbnail is already disposed before this point, so any failure
                    // below must leave the field null rather than pointing at it.
                    _thumbnail = new TelvarenImage(thumbsize, TelvarenPixelFormat.Pixel32ARGB);
                    ITelvarenSurface thumbsurface = TelvarenDrawing.CreateSurface(_thumbnail);
                    try
                    {
                        // The surface is disposed in the finally block even if drawing fails,
                        // while the thumbnail itself is kept for the cache.
                        TelvarenDrawing.DrawImageOpaque(thumbsurface, fullimage, _thumbnail.ValidBounds, TelvarenAlignment.Near, 0);
                    }
                    finally
                    {
                        if (thumbsurface != null)
                        {
                            thumbsurface.Dispose();
                        }
                    }
                }
                catch (Exception)
                {
                    // On failure the caller gets null, and the next call tries again to build the
                    // thumbnail.
                    if (_thumbnail != null)
                    {
                        _thumbnail.Dispose();
                    }
                    _thumbnail = null;
                }
            }

            return _thumbnail;
        }
        #endregion
    }
}
