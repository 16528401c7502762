using System;
using System.Runtime.InteropServices;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
namespace MivaNix.ImageProcessing
{

    /// <summary>
    /// Represents the MivaNix.ImageProcessing.ImageUtils class.
    /// <para>ImageProcessing ImageUtils Overview</para>
    /// </summary>
    public sealed class ImageUtils : ObjectBase, IObject
    {

        /// <summary>
        /// The only state this wrapper holds; a null handle is treated as disposed by ToString and
        /// GetHashCode, which throw ObjectDisposedException rather than call into native code.
        /// </summary>
        private InteropHandle _interopHandle;
        /// <summary>
        /// Gets Cognex interop handle that represents the underlying COM instance.
        /// </summary>
        /// <value>
        /// The Cognex interop handle.
        /// </value>
        public override global::Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get
            {
                return _interopHandle;
            }
        }
        /// <summary>
        /// Instances are created only inside this assembly around an existing native handle; every
        /// conversion helper below is static and needs no instance.
        /// </summary>
        internal ImageUtils(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Get the intensity Image from the given image.
        /// </summary>
        /// <param name="inputImage">Input image.</param>
        /// <param name="x">Top left x coordinate..</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>Image8Grey Intensity Image.</returns>
        public static global::MivaNix.Image8Grey GetIntensityImage(global::MivaNix.IImage inputImage, int x, int y, int width, int height)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Every native entry point returns an InstanceData status and writes its real result
            // through the out parameter, so the status has to be checked before the out value is
            // used.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetIntensityImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, out _OutResult_);
            // Throwing here comes before GetObject, so a failed native call never turns a
            // half-written _OutResult_ into a managed object.
            _ccheck_.ThrowIfError();
            // The result is wrapped as Image8Grey; the native side is expected to return that type
            // for any IImage input, and the rectangle x, y, width, height limits the pixels
            // converted.
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Image8Grey>(_OutResult_);
        }

        /// <summary>
        /// Get the intensity Image from the given RGB image using the given weighting.
        /// </summary>
        /// <remarks>
        /// When redWeight = greenWeight = blueWeight = 1/3, then the result corresponds to standard intensity image.
        /// </remarks>
        /// <param name="inputImage">RGB Input image.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width .</param>
        /// <param name="height">Height.</param>
        /// <param name="redWeight">redWeight.</param>
        /// <param name="greenWeight">greenWeight.</param>
        /// <param name="blueWeight">blueWeight.</param>
        /// <returns>Image8Grey Grey scale image.</returns>
        public static global::MivaNix.Image8Grey GetIntensityImageFromWeightedRGB(global::MivaNix.Image24PlanarColor inputImage, int x, int y, int width, int height, double redWeight, double greenWeight, double blueWeight)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The three weights go to native code unchanged, with no normalisation here. With
            // equal weights of 1/3, a pixel of red 30, green 60 and blue 90 gives 10 + 20 + 30 =
            // 60.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromWeightedRGB_0_const_MivaNix_Image24PlanarColor_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redWeight, greenWeight, blueWeight, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Image8Grey>(_OutResult_);
        }

        /// <summary>
        /// Scale the image to the given size.
        /// </summary>
        /// <param name="image">Image to scale.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>IImage Scaled image.</returns>
        public static global::MivaNix.IImage ScaleImage(global::MivaNix.IImage image, int width, int height)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Only the target size is passed, with no source rectangle, so the whole input image
            // is scaled. The result is typed as IImage because its pixel format follows the input.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_ScaleImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(image), width, height, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a HSI image to a RGB color image (YUV and YCC color spaces have equivalent conversion formulas). Note: if the input image is a planar color image (Image24PlanarColor) it will be converted to a BGR color image.
        /// </summary>
        /// <param name="inputImage">Input image.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>IImage RGB Image.</returns>
        public static global::MivaNix.IImage GetRGBImage(global::MivaNix.IImage inputImage, int x, int y, int width, int height)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // Planar colour input is documented to come back in BGR order, not RGB, so callers
            // that read channels by position must allow for that.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetRGBImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a RGB image to a HSI color image (YUV and YCC color spaces have equivalent conversion formulas). Note: if the input image is a planar color image (Image24PlanarColor) it will be converted from a BGR image to a HSI image.
        /// </summary>
        /// <param name="pInputImage">Input image to convert.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <returns>IImage HSI Image.</returns>
        public static global::MivaNix.IImage GetHSIImage(global::MivaNix.IImage pInputImage, int x, int y, int width, int height)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // This is the inverse of GetRGBImage. For planar colour input the source channels are
            // read as BGR, so passing in the output of GetRGBImage keeps the channel order
            // consistent.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetHSIImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(global::Cognex.Rbbt.Interop.Conversion.ToHandle(pInputImage), x, y, width, height, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a Bayer encoded image to a Image24PlanarColor RGB image with the specified encoder type, and (optional) white balance scaling.
        /// </summary>
        /// <param name="inputImage">Input image to convert.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redWhiteBalanceScale">Red component white balance scale value. (Default: 1.0).</param>
        /// <param name="greenWhiteBalanceScale">Green component white balance scale value. (Default 1.0).</param>
        /// <param name="blueWhiteBalanceScale">Blue component white balance scale value. (Default 1.0).</param>
        /// <param name="bayerType">MivaNix.ImageProcessing.ImageConvertBayerTypeConstants Bayer type. (Default : BayerBGGR).</param>
        /// <returns>IImage RGB Image.</returns>
        public static global::MivaNix.IImage GetRGBImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, global::MivaNix.ImageProcessing.ImageConvertBayerTypeConstants bayerType)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The bayerType must match the sensor's colour filter layout; a wrong pattern still
            // converts without an error status, but with swapped colours.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redWhiteBalanceScale, greenWhiteBalanceScale, blueWhiteBalanceScale, bayerType, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a Bayer encoded image to a Image24PlanarColor RGB image assuming the source was encoded in BayerBGGR (Default), and the provided (optional) white balance scaling.
        /// </summary>
        /// <param name="inputImage">Input image to convert.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redWhiteBalanceScale">Red component white balance scale value. (Default: 1.0).</param>
        /// <param name="greenWhiteBalanceScale">Green component white balance scale value. (Default 1.0).</param>
        /// <param name="blueWhiteBalanceScale">Blue component white balance scale value. (Default 1.0).</param>
        /// <returns>IImage RGB Image.</returns>
        public static global::MivaNix.IImage GetRGBImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // This overload leaves the Bayer type out and relies on the native default, documented
            // as BayerBGGR. It goes to a separate native entry point, not to the nine-argument
            // one.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redWhiteBalanceScale, greenWhiteBalanceScale, blueWhiteBalanceScale, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a Bayer encoded image to a HSI image with the specified Bayer type, and (optional) white balance scaling.
        /// </summary>
        /// <remarks>
        /// See Also: GetRGBImageFromBayer
        /// </remarks>
        /// <param name="inputImage">Input image to convert.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redWhiteBalanceScale">Red component white balance scale value. (Default: 1.0).</param>
        /// <param name="greenWhiteBalanceScale">Green component white balance scale value. (Default 1.0).</param>
        /// <param name="blueWhiteBalanceScale">Blue component white balance scale value. (Default 1.0).</param>
        /// <param name="bayerType">MivaNix.ImageProcessing.ImageConvertBayerTypeConstants Bayer type. (Default : BayerBGGR).</param>
        /// <returns>IImage HSI Image.</returns>
        public static global::MivaNix.IImage GetHSIImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, global::MivaNix.ImageProcessing.ImageConvertBayerTypeConstants bayerType)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // White balance scales are multiplied per channel before the HSI conversion. A scale
            // of 1.0 for all three leaves the channels as demosaiced.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redWhiteBalanceScale, greenWhiteBalanceScale, blueWhiteBalanceScale, bayerType, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Convert a Bayer encoded image to a HSI image, and (optional) white balance scaling.
        /// </summary>
        /// <remarks>
        /// See Also: GetRGBImageFromBayer
        /// </remarks>
        /// <param name="inputImage">Input image to convert.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redWhiteBalanceScale">Red component white balance scale value. (Default: 1.0).</param>
        /// <param name="greenWhiteBalanceScale">Green component white balance scale value. (Default 1.0).</param>
        /// <param name="blueWhiteBalanceScale">Blue component white balance scale value. (Default 1.0).</param>
        /// <returns>IImage HSI Image.</returns>
        public static global::MivaNix.IImage GetHSIImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // This is the same as the overload above, but with the native default Bayer pattern,
            // documented as BayerBGGR.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redWhiteBalanceScale, greenWhiteBalanceScale, blueWhiteBalanceScale, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.IImage>(_OutResult_);
        }

        /// <summary>
        /// Get the intensity Image from the given image.
        /// </summary>
        /// <param name="inputImage">Input Bayer encoded image.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redGreyScaleWeight">redGreyScaleWeight.</param>
        /// <param name="greenGreyScaleWeight">greenGreyScaleWeight.</param>
        /// <param name="blueGreyScaleWeight">blueGreyScaleWeight.</param>
        /// <param name="bayerType">MivaNix.ImageProcessing.ImageConvertBayerTypeConstants.</param>
        /// <returns>Image8Grey Intensity Image.</returns>
        public static global::MivaNix.Image8Grey GetIntensityImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redGreyScaleWeight, double greenGreyScaleWeight, double blueGreyScaleWeight, global::MivaNix.ImageProcessing.ImageConvertBayerTypeConstants bayerType)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // These weights combine the demosaiced channels into one grey value, like
            // GetIntensityImageFromWeightedRGB, but they start from raw Bayer data.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redGreyScaleWeight, greenGreyScaleWeight, blueGreyScaleWeight, bayerType, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Image8Grey>(_OutResult_);
        }

        /// <summary>
        /// Get the intensity Image from the given image.
        /// </summary>
        /// <param name="inputImage">Input Bayer encoded image.</param>
        /// <param name="x">Top left x coordinate.</param>
        /// <param name="y">Top left y coordinate.</param>
        /// <param name="width">Width.</param>
        /// <param name="height">Height.</param>
        /// <param name="redGreyScaleWeight">redGreyScaleWeight.</param>
        /// <param name="greenGreyScaleWeight">greenGreyScaleWeight.</param>
        /// <param name="blueGreyScaleWeight">blueGreyScaleWeight.</param>
        /// <returns>Image8Grey Intensity Image.</returns>
        public static global::MivaNix.Image8Grey GetIntensityImageFromBayer(global::MivaNix.IImage inputImage, int x, int y, int width, int height, double redGreyScaleWeight, double greenGreyScaleWeight, double blueGreyScaleWeight)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // This overload has no bayerType argument, so the native default pattern applies; use
            // the nine-argument form for any sensor that is not BGGR.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), x, y, width, height, redGreyScaleWeight, greenGreyScaleWeight, blueGreyScaleWeight, out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.Image8Grey>(_OutResult_);
        }

        /// <summary>
        /// Convert a HSI color to a RGB color (YUV and YCC color spaces have equivalent conversion formulas).
        /// </summary>
        /// <param name="inputColor">Input color to convert.</param>
        /// <returns>SimpleColor Resultant color.</returns>
        public static global::MivaNix.SimpleColor GetRGBColor(global::MivaNix.SimpleColor inputColor)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // The colour is passed as a handle and a new SimpleColor is returned, so inputColor is
            // not changed by this call.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetRGBColor_0_const_MivaNix_SimpleColor_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputColor), out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.SimpleColor>(_OutResult_);
        }

        /// <summary>
        /// Convert a RGB color to a HSI color.
        /// </summary>
        /// <param name="inputColor">Input color to convert.</param>
        /// <returns>SimpleColor Converted color.</returns>
        public static global::MivaNix.SimpleColor GetHSIColor(global::MivaNix.SimpleColor inputColor)
        {
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            global::Cognex.Rbbt.Interop.InstanceData _OutResult_;
            // This is the per-colour counterpart of GetHSIImage; it is useful for turning an RGB
            // reference colour into HSI before comparing it against HSI images.
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_GetHSIColor_0_const_MivaNix_SimpleColor_ref_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(inputColor), out _OutResult_);
            _ccheck_.ThrowIfError();
            return global::Cognex.Rbbt.Interop.Conversion.GetObject<global::MivaNix.SimpleColor>(_OutResult_);
        }

        /// <summary>
        /// Returns a string that represents the current MivaNix.ImageProcessing.ImageUtils.
        /// </summary>
        /// <returns>
        /// A string that represents the current MivaNix.ImageProcessing.ImageUtils.
        /// </returns>
        public override string ToString()
        {
            // The null check must come before ToHandle(this), so a disposed wrapper raises a
            // managed exception instead of passing a null handle to native code.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            global::Cognex.Rbbt.Interop.InstanceData _ccheck_;
            IntPtr _OutResult_;
            _ccheck_ = global::MivaNix.ImageProcessing.ImageUtils.InteropSupport.MivaNix_ImageProcessing_ImageUtils_ToString_(global::Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _ccheck_.ThrowIfError();
            // The native side returns a raw string pointer, which GetString turns into a managed
            // string.
            return global::Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// Returns the hash code for this MivaNix.ImageProcessing.ImageUtils.
        /// </summary>
        /// <returns>
        /// A hash code for this MivaNix.ImageProcessing.ImageUtils.
        /// </returns>
        public override int GetHashCode()
        {
            // This uses the Handle property, not the field; both return the same object here.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The hash is based on the native address, so two wrappers around the same native
            // instance hash alike even if they are different managed objects.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Returns a value indicating whether the specified object is equal to this MivaNix.ImageProcessing.ImageUtils.
        /// </summary>
        /// <param name="obj">
        /// The object to compare with this MivaNix.ImageProcessing.ImageUtils.
        /// </param>
        /// <returns>
        /// <c>true</c> if the specified object is equal to this MivaNix.ImageProcessing.ImageUtils; otherwise, <c>false</c>.
        /// </returns>
        public override bool Equals(Object obj)
        {
            if (!(obj is ImageUtils other))
            {
                return false;
            }
            // Equality compares native addresses, so only a wrapper at this address counts as
            // equal. If the handle is null, the call throws instead of returning false.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Determines if the left object is
        /// equal to the right.
        /// </summary>
        /// <param name="a">MivaNix.ImageProcessing.ImageUtils object.</param>
        /// <param name="b">MivaNix.ImageProcessing.ImageUtils object.</param>
        /// <returns>
        /// <c>true</c> if the left and right objects
        /// are equivalent; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(global::MivaNix.ImageProcessing.ImageUtils a, global::MivaNix.ImageProcessing.ImageUtils b)
        {
            // The cast to object avoids calling this operator again, which would recurse without
            // end. Two null references are equal; one null reference and one non-null are not.
            if ((object)a == null)
            {
                return (object)b == null;
            }
            return a.Equals(b);
        }

        /// <summary>
        /// Determines if the left object is
        /// not equal to the right.
        /// </summary>
        /// <param name="a">MivaNix.ImageProcessing.ImageUtils object.</param>
        /// <param name="b">MivaNix.ImageProcessing.ImageUtils object.</param>
        /// <returns>
        /// <c>true</c> if the left and right objects
        /// are not equivalent; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator !=(global::MivaNix.ImageProcessing.ImageUtils a, global::MivaNix.ImageProcessing.ImageUtils b)
        {
            // This is defined through == so that both operators always agree.
            return !(a == b);
        }

        /// <summary>
        /// These are the P/Invoke declarations. Each EntryPoint string must match the exported
        /// symbol in the native library exactly, and the parameter order must match the native
        /// signature.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The image is passed as an IntPtr taken from ToHandle, and the result comes back as
            /// InstanceData through the out parameter.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetIntensityImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetIntensityImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(IntPtr inputImage, int x, int y, int width, int height, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromWeightedRGB_0_const_MivaNix_Image24PlanarColor_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromWeightedRGB_0_const_MivaNix_Image24PlanarColor_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(IntPtr inputImage, int x, int y, int width, int height, double redWeight, double greenWeight, double blueWeight, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_ScaleImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_ScaleImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t(IntPtr image, int width, int height, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetRGBImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetRGBImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(IntPtr inputImage, int x, int y, int width, int height, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetHSIImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetHSIImage_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t(IntPtr pInputImage, int x, int y, int width, int height, out InstanceData _OutResult_);
            /// <summary>
            /// The Bayer overloads with and without bayerType are distinct exports, separated by
            /// the trailing _8_ segment of the symbol name.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(IntPtr inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, ImageConvertBayerTypeConstants bayerType, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetRGBImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(IntPtr inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(IntPtr inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, ImageConvertBayerTypeConstants bayerType, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetHSIImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(IntPtr inputImage, int x, int y, int width, int height, double redWhiteBalanceScale, double greenWhiteBalanceScale, double blueWhiteBalanceScale, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double_8_MivaNix_ImageConvertBayerTypeConstants(IntPtr inputImage, int x, int y, int width, int height, double redGreyScaleWeight, double greenGreyScaleWeight, double blueGreyScaleWeight, ImageConvertBayerTypeConstants bayerType, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetIntensityImageFromBayer_0_const_MivaNix_IImage_ref__1_int32_t_2_int32_t_3_int32_t_4_int32_t_5_double_6_double_7_double(IntPtr inputImage, int x, int y, int width, int height, double redGreyScaleWeight, double greenGreyScaleWeight, double blueGreyScaleWeight, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetRGBColor_0_const_MivaNix_SimpleColor_ref_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetRGBColor_0_const_MivaNix_SimpleColor_ref_(IntPtr inputColor, out InstanceData _OutResult_);
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_GetHSIColor_0_const_MivaNix_SimpleColor_ref_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_GetHSIColor_0_const_MivaNix_SimpleColor_ref_(IntPtr inputColor, out InstanceData _OutResult_);
            /// <summary>
            /// Unlike the other imports, this one returns its result as an IntPtr to a native
            /// string, not as InstanceData.
            /// </summary>
            [DllImport("MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_ImageUtils_ToString_")]
            public static extern InstanceData MivaNix_ImageProcessing_ImageUtils_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
    }
}
