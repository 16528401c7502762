/*
 * Holds one reader task result on top of the base task result: the decoded read strings, a match
 * string and validation type for each of the three code kinds, counters, and a cached thumbnail of
 * the result image. The constructor attaches the supplied graphics to the image found among the
 * base components. Image finds that image again on every access by scanning Components.
 * ThumbnailImage scales the image to fit a requested box and caches the drawn copy, which this
 * object owns and releases in Dispose. Match, validation and statistics values are plain fields
 * that setters fill after construction.
 */
using System;
using System.Collections.Generic;
using Cognex.DataMan.SDK;
using Cognex.Telvaren.ComponentModel;
using Cognex.Telvaren.ComponentModel.Implementation;
using Cognex.Telvaren.Drawing;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Controls;
using Cognex.Telvaren.Imaging.Implementation;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.Geometry;

namespace Cognex.Telvaren.DataMan
{
    /// <summary>
    /// Result of a reader task: read strings, match strings, validation settings, statistics and image.
    /// </summary>
    public class TelvarenDataManResult : TelvarenTaskResult
    {
      #region Constructor

      /// <summary>
      /// constructor
      /// </summary>
      public TelvarenDataManResult(string browseName, string displayName, string description, long sequenceNumber, DateTime timeStamp, TelvarenStatusLevel statusLevel, string statusMessage,
          ITelvarenImage image, List<ITelvarenGraphic> graphics, string[] readStrings) :
          base(browseName, displayName, description, sequenceNumber, timeStamp, statusLevel, statusMessage, image)
      {
          // The array reference is kept as passed, so later changes the caller makes to its
          // elements show through ReadStrings and ReadString.
          _readStrings = readStrings;

          // Graphics are attached to the image's components, so without an image they are dropped,
          // and items that are not ITelvarenComponent are skipped.
          if (graphics != null && Image != null)
          {
              foreach (ITelvarenGraphic graphic in graphics)
              {
                  if (graphic is ITelvarenComponent)
                      Image.Components.Add(graphic as ITelvarenComponent);
              }
          }
      }

      /// <summary>
      /// constructor
      /// </summary>
      public TelvarenDataManResult(string browseName, string displayName, string description, long sequenceNumber, DateTime timeStamp, TelvarenStatusLevel statusLevel, string statusMessage,
          ITelvarenImage image, List<ITelvarenGraphic> graphics, string readString) :
          this(browseName, displayName, description, sequenceNumber, timeStamp, statusLevel, statusMessage, image, graphics, new string[1] { readString })
      {

      }
      #endregion

      #region IDispose

      /// <summary>
      /// dispose objects
      /// </summary>
      protected override void Dispose(bool disposing)
      {
          // Only the cached thumbnail is released here; everything else is left to the base class,
          // which runs in both the disposing and the finalizer paths.
          if (disposing)
          {
              if (_thumbnail != null)
              {
                  _thumbnail.Dispose();
                  // Clearing the field means a later ThumbnailImage call builds a new thumbnail
                  // instead of returning a disposed one.
                  _thumbnail = null;
              }
          }

          base.Dispose(disposing);
      }

      #endregion

      #region Public Properties

      /// <summary>
      /// read strings
      /// </summary>
      public string[] ReadStrings
      {
          get
          {
              // The getter never returns null; a null field, whether from the constructor or the
              // setter, reads as an empty array.
              if (_readStrings != null)
                  return _readStrings;

              return new string[] { };
          }
          set
          {
              _readStrings = value;
          }
      }

      /// <summary>
      /// first read string
      /// </summary>
      public string ReadString
      {
          get
          {
              // The element itself can still be null, for example when the single-string
              // constructor was given null, and then null is returned.
              if (_readStrings != null && _readStrings.Length >= 1)
                  return _readStrings[0];

              return string.Empty;
          }
          set
          {
              // Assigning replaces any multi-string result with a one-element array, so
              // ReadStrings afterwards has exactly one entry.
              _readStrings = new string[] { value };
          }
      }

      /// <summary>
      /// image returned by the sensor
      /// </summary>
      public ITelvarenImage Image
      {
          get
          {
              // Returns the first image in Components, so if several images are present the later
              // ones are never reached.
              foreach (var obj in Components)
              {
                  if (obj is ITelvarenImage)
                      return obj as ITelvarenImage;
              }

              return null;
          }
      }

      public string TrainCode
      {
          get { return _trainCode; }
          set { _trainCode = value; }
      }

      public string MatchStringDataMatrix
      {
          get { return _matchStringDataMatrix; }
          set { _matchStringDataMatrix = value; }
      }

      public string MatchStringQR
      {
          get { return _matchStringQR; }
          set { _matchStringQR = value; }
      }

      public string MatchString1D
      {
          get { return _matchString1D; }
          set { _matchString1D = value; }
      }

      public string AllMatchStrings
      {
          get
          {
              string result1 = _matchStringDataMatrix.Length > 0 ? string.Format(Strings.MatchStringDM, _matchStringDataMatrix) : string.Empty;
              string result2 = _matchStringQR.Length > 0 ? string.Format(Strings.MatchStringQR, _matchStringQR) : string.Empty;
              string result3 = _matchString1D.Length > 0 ? string.Format(Strings.MatchString1D, _matchString1D) : string.Empty;

              string result = string.Empty;

              // A separator is added only between non-empty parts, so with DataMatrix "A", QR
              // empty and 1D "B" the result is the formatted "A", one separator, then the
              // formatted "B"; when all three are empty the result is an empty string.
              if (result1.Length > 0)
                  result += result1;

              if (result2.Length > 0)
                  result += string.Format("{0}{1}", result.Length > 0 ? Strings.MatchStringSeparator : string.Empty, result2);

              if (result3.Length > 0)
                  result += string.Format("{0}{1}", result.Length > 0 ? Strings.MatchStringSeparator : string.Empty, result3);

              return result;
          }
      }

      /// <summary>
      /// if match string is trained
      /// </summary>
      public bool IsMatchStringTrainingEnabled
      {
          // Each validation type starts at -1, so this stays false until a setter assigns 4 to at
          // least one of them.
          get { return ValidationTypeDataMatrix == 4 || ValidationTypeQR == 4 || ValidationType1D == 4; } 
      }

      public int ValidationTypeDataMatrix
      {
          get { return _triggerValidationTypeDM; }
          set { _triggerValidationTypeDM = value; }
      }

      public int ValidationTypeQR
      {
          get { return _triggerValidationTypeQR; }
          set { _triggerValidationTypeQR = value; }
      }

      public int ValidationType1D
      {
          get { return _triggerValidationType1D; }
          set { _triggerValidationType1D = value; }
      }

      public int StatsReads
      {
          get { return _statsReads; }
          set { _statsReads = value; }
      }

      public int StatsNoreads
      {
          get { return _statsNoreads; }
          set { _statsNoreads = value; }
      }

      public int StatsMissedTriggers
      {
          get { return _statsMissedTriggers; }
          set { _statsMissedTriggers = value; }
      }

      public int StatsTriggerOverruns
      {
          get { return _statsTriggerOverruns; }
          set { _statsTriggerOverruns = value; }
      }

      public int StatsBufferOverflows
      {
          get { return _statsBufferOverflows; }
          set { _statsBufferOverflows = value; }
      }

      /// <summary>
      /// thumbnail image
      /// </summary>
      public ITelvarenImage ThumbnailImage(TelvarenVector2F desiredSize)
      {
          // Returns null when the result has no image; no thumbnail is built or cached in that
          // case.
          ITelvarenImage image = this.Image;
          if (image == null)
              return null;

          TelvarenVector2 realDesiredSize;
          try
          {
              float xScale = desiredSize.X / image.ValidBounds.SizeX;
              float yScale = desiredSize.Y / image.ValidBounds.SizeY;
              // Using the smaller ratio keeps the aspect ratio and fits inside the requested box:
              // a 640x480 image in a 100x100 box gives scales 0.15625 and about 0.208, so the size
              // becomes 100x75.
              float scale = Math.Min(xScale, yScale);
              realDesiredSize = new TelvarenVector2(
                  (int)Math.Round(image.ValidBounds.SizeX * scale),
                  (int)Math.Round(image.ValidBounds.SizeY * scale));
          }
          catch
          {
              // If anything in the scaling throws, the requested size is used as it is, without
              // keeping the aspect ratio.
              realDesiredSize = new TelvarenVector2(
                  (int)Math.Round(desiredSize.X),
                  (int)Math.Round(desiredSize.Y));
          }

          // Both sides are clamped to at least one pixel so the image that is created is never
          // empty.
          realDesiredSize.X = Math.Max(1, realDesiredSize.X);
          realDesiredSize.Y = Math.Max(1, realDesiredSize.Y);

          // The cached thumbnail is reused while the computed size stays the same; a different
          // size disposes the old one, so callers should not keep a returned thumbnail across
          // calls with another size.
          if (_thumbnail == null ||
              _thumbnail.ValidBounds.SizeX != realDesiredSize.X ||
              _thumbnail.ValidBounds.SizeY != realDesiredSize.Y)
          {
              ITelvarenSurface surface = null;
              try
              {
                  if (_thumbnail != null)
                      _thumbnail.Dispose();
                  _thumbnail = new TelvarenImage(realDesiredSize, TelvarenPixelFormat.Format8bppGrayscale);

                  surface = TelvarenDrawing.CreateSurface(_thumbnail);
                  // The source is drawn centered into the full bounds of the new grayscale
                  // thumbnail.
                  TelvarenDrawing.DrawImageOpaque(surface, image, _thumbnail.ValidBounds, TelvarenAlignment.CenterCenter,
                      0);
              }
              catch (Exception)
              {
                  // On any failure the partly built thumbnail is released and the method returns
                  // null; the next call tries again because the cache is empty.
                  if (_thumbnail != null)
                      _thumbnail.Dispose();
                  _thumbnail = null;
              }
              finally
              {
                  // The drawing surface is released whether drawing succeeded or not; only the
                  // thumbnail outlives the call.
                  if (surface != null)
                      surface.Dispose();
              }
          }

          return _thumbnail;
      }

      #endregion

      #region Private Fields

      private string[] _readStrings;
      /// <summary>
      /// Owned by this object: created and replaced in ThumbnailImage and released in Dispose.
      /// </summary>
      private ITelvarenImage _thumbnail;
      private string _trainCode = string.Empty;
      /// <summary>
      /// Match strings start empty rather than null, which lets AllMatchStrings read their Length
      /// without checking.
      /// </summary>
      private string _matchStringDataMatrix = string.Empty;
      private string _matchStringQR = string.Empty;
      private string _matchString1D = string.Empty;
      private int _triggerValidationTypeDM = -1;
      private int _triggerValidationTypeQR = -1;
      private int _triggerValidationType1D = -1;
      /// <summary>
      /// All counters start at -1 and keep that value until their setter is called.
      /// </summary>
      private int _statsReads = -1;
      private int _statsNoreads = -1;
      private int _statsMissedTriggers = -1;
      private int _statsTriggerOverruns = -1;
      private int _statsBufferOverflows = -1;
      #endregion
    }
}
