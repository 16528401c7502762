/*
 * Holds the state of a blending buffer, namely two native cc_RoiImage pointers, a width, a height,
 * an image count and an allocated flag, and gives it up through DeallocateBlendingBuffer. The
 * default constructor starts from null pointers, zero sizes, a zero count and the flag false. The
 * copy constructor takes another instance's pointers and values exactly as they stand. Dispose(),
 * Dispose(bool) in both branches, and the two private helpers all end in DeallocateBlendingBuffer.
 */
namespace Cognex.VisionPro
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;
    using System.Diagnostics.CodeAnalysis;
    using Cognex.VisionPro.Implementation.Internal;

    [CogDocSummaryAttribute("The CogImageStitch class offers functionality for image seamless stitching and image override stitching. This class has following two different ways to do image stitching. (1)To do 'blended' stitching(Seamless Stitching) as follows.    (a)Allocate an internal data structure known as the BlendingBuffer.    (b)Add as many source images as desired to the buffer.    (c)Fill a pre-allocated destination image with the final result. (2)To do 'overwrite' stitching(Override Stitching) as follows.    (a)Simply call one of the static 'OverwriteImage' functions. ")]
    public partial class CogImageStitch : IDisposable
    {

        /// <summary>
        /// Raw native pointers. Only the copy constructor sets them to non-null values; the default
        /// constructor starts them at null.
        /// </summary>
        unsafe private cc_RoiImage* pcvlDstImageWeightedTotal_;
        unsafe private cc_RoiImage* pcvlDstWeights_;
        int width_;
        int height_;
        int numberOfBlendedImages_;
        bool blendingBufferAllocated_ = false;

        [CogDocSummaryAttribute("This read-only property is true when the BlendingBuffer is allocated. ")]
        public bool BlendingBufferAllocated
        {
            get { return blendingBufferAllocated_; }
        }

        [CogDocSummaryAttribute("This read-only property tells how many images the BlendingBuffer contains.")]
        public int NumberOfBlendedImages
        {
            get { return numberOfBlendedImages_; }
        }

        /// <summary>
        /// Copies the pointers, not the images they point at, so both instances refer to the same
        /// native buffers and share the same count and flag values.
        /// </summary>
        unsafe public CogImageStitch(CogImageStitch pOther)
        {
            pcvlDstImageWeightedTotal_ = pOther.pcvlDstImageWeightedTotal_;
            pcvlDstWeights_ = pOther.pcvlDstWeights_;
            width_ = pOther.width_;
            height_ = pOther.height_;
            numberOfBlendedImages_ = pOther.numberOfBlendedImages_;
            blendingBufferAllocated_ = pOther.blendingBufferAllocated_;
        }

        unsafe public CogImageStitch()
        {
            pcvlDstImageWeightedTotal_ = null;
            pcvlDstWeights_ = null;
            width_ = 0;
            height_ = 0;
            numberOfBlendedImages_ = 0;
            blendingBufferAllocated_ = false;
        }
        private void _CogDstImageStitch()
        {
            DeallocateBlendingBuffer();
        }
        private void __CogDstImageStitch()
        {
            DeallocateBlendingBuffer();
        }

        /// <summary>
        /// Both branches call the same method, so an explicit Dispose and a call with false give up
        /// the buffer in the same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool disposing)
        {
            if (disposing)
            {
                // Caller calls Dispose
                DeallocateBlendingBuffer();
            }
            else
            {
                // Caller forgot to call Dispose
                DeallocateBlendingBuffer();       // Do not re-create Dispose clean-up code here.
            }
        }

        // Basic Boilerplate Dispose method gunk.
        public void Dispose()
        {
            // Dispose(true) releases the buffer first, and SuppressFinalize then tells the garbage
            // collector not to finalize this object.
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
