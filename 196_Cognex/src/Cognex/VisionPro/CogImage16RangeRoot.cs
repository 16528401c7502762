/*
 * Pairs a required 16-bit pixel root with an optional 8-bit mask root so the two travel together
 * as one serializable object. Construction either wraps roots the caller supplies or builds new
 * root objects from another instance's roots. Dispose and the finalizer both go through mFinalize,
 * which clears the two references and sets the disposed flag. After that, Height, Width,
 * GetPixelRoot and GetMaskRoot throw ObjectDisposedException through DisposedCk. SetMaskRoot
 * replaces the mask only with one matching the pixel root's size, or clears it with null.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Resources;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation;


namespace Cognex.VisionPro
{
    [Serializable]
	public class CogImage16RangeRoot : CogSerializableObjectBase, IDeserializationCallback, IDisposable
	{
        /// <summary>
        /// Excluded from serialization; set only by mFinalize and checked by DisposedCk and by the
        /// copy constructor on its source.
        /// </summary>
        [NonSerialized]
        private  bool mIsDisposed;
        
        /// <summary>
        /// Set true by OnDeserialization once the object graph has been read back; not itself
        /// serialized.
        /// </summary>
        [NonSerialized]
        private  bool mIsDeserialized;

        /// <summary>
        /// Height and Width are read from this root, and SetMaskRoot compares a new mask's size
        /// against it.
        /// </summary>
        private ICogImage16Root mPixelRoot;
        /// <summary>
        /// Null means the instance has no mask.
        /// </summary>
        private ICogImage8Root mMaskRoot;
        private Int32 mMaskVersion;

        /// <summary>
        /// Leaves both roots null, so Height and Width report 0 for an instance built this way.
        /// </summary>
        private CogImage16RangeRoot() 
        {             
            mIsDisposed     = false;
            mIsDeserialized = false;
            mPixelRoot      = null;
            mMaskRoot       = null;
            mMaskVersion    = 1;
		}

        // Serialization Support Constructor
        //
		protected CogImage16RangeRoot(SerializationInfo Info, StreamingContext Ctxt) : base(Info, Ctxt) 
        {   
            mIsDisposed     = false;
            mIsDeserialized = false;
            mPixelRoot      = null;
            mMaskRoot       = null;
            mMaskVersion    = 1;
        }
        
        // Copy Constructor 
        //
        public CogImage16RangeRoot( CogImage16RangeRoot Other ) 
        { 
            mIsDisposed     = false;
            mIsDeserialized = false;
            mPixelRoot      = null;
            mMaskRoot       = null;
            mMaskVersion    = 1;

			// The source is validated before anything is built, so a null or disposed source fails
			// without creating new roots.
			if( Other == null )
			{
				throw new ArgumentNullException( "Other" );
			}
			if( Other.mIsDisposed  )
			{
				throw new ObjectDisposedException( "Other" );
			}

            // Manual Copy
            //
            CogImage16Root  tempOtherPixelRoot = (Other.GetPixelRoot() as CogImage16Root);
            mPixelRoot = (ICogImage16Root)(new CogImage16Root(tempOtherPixelRoot));
            
            // The mask is optional; when the source has no mask, this copy has none either.
            if (Other.GetMaskRoot() != null)
            {
                CogImage8Root tempOtherMaskRoot = (Other.GetMaskRoot() as CogImage8Root);
                mMaskRoot = (ICogImage8Root)(new CogImage8Root(tempOtherMaskRoot));
            }
            
        }

		public CogImage16RangeRoot(ICogImage16Root PixelRoot, ICogImage8Root MaskRoot) 
		{
			mIsDisposed		= false;
            mIsDeserialized = false;
			mPixelRoot		= null;
            mMaskRoot       = null;
            mMaskVersion    = 1;

			// Only the pixel root is required; a null MaskRoot is accepted and means no mask. Both
			// references are stored as given, so the caller and this object share them.
			if (PixelRoot == null)
			{
				throw new ArgumentNullException("PixelRoot");
			}

            mPixelRoot = PixelRoot;
            mMaskRoot  = MaskRoot;
		}


        #region Dispose

        /// <summary>
        /// Calling it again is harmless: the second call finds the flag already set and only
        /// reassigns true.
        /// </summary>
        private void mFinalize()
        {
            if (!mIsDisposed)
            {
                mPixelRoot = null;
                mMaskRoot = null;                              
            }

            mIsDisposed = true;
        }

        /// <summary>
        /// The explicit and finalizer paths do the same work here, clearing the two root references
        /// through mFinalize.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool bDisposing)
        {
            if (bDisposing)
            {
                // Dispose of managed resources here.
                //
                mFinalize();
            }
            else
            {
                // Dispose of unmanaged resources here.
                //
                mFinalize();
            }
        }


        /// <summary>
        /// The finalizer is suppressed because the references have already been cleared by
        /// Dispose(true).
        /// </summary>
        public void Dispose()
		{                        
			Dispose(true);
			GC.SuppressFinalize(this);
		}

        /// <summary>
        /// Runs only when Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~CogImage16RangeRoot()
		{
  			Dispose(false);    
		}     
		#endregion 

        #region Public Properties

        /// <summary>
        /// Returns 0 when there is no pixel root; Width below follows the same rule.
        /// </summary>
        public Int32 Height
        {
            get
            {
                DisposedCk("Height");
                return (mPixelRoot != null) ? mPixelRoot.Height : (0);
            }
        }

        public Int32 Width
        {
            get
            {
                DisposedCk("Width");
                return (mPixelRoot != null) ? mPixelRoot.Width : (0);
            }
        }

        #endregion
                
        #region Public Methods

        public ICogImage16Root GetPixelRoot()
        {
            DisposedCk("GetPixelRoot");
            return mPixelRoot;
        }

        public ICogImage8Root GetMaskRoot()
        {
            DisposedCk("GetMaskRoot");
            return mMaskRoot;            
        }

        /// <summary>
        /// Null clears the mask without a size check. A non-null mask must match the pixel root
        /// exactly: with a 640x480 pixel root, a 640x479 mask throws ArgumentException.
        /// </summary>
        public void SetMaskRoot(ICogImage8Root NewValue)
        {
            if (NewValue != null)
            {
                if (NewValue.Width != mPixelRoot.Width || NewValue.Height != mPixelRoot.Height)
                {
                    throw new ArgumentException("SetMaskRoot");
                }
            }
            mMaskRoot = NewValue;
        }
        #endregion


        #region Private Methods

        /// <summary>Marks the root as read back from a stream.</summary>
        void IDeserializationCallback.OnDeserialization(object sender)
        {
            mIsDeserialized = true;
        }

        /// <summary>
        /// sName is the member being called, which is reported as the object name in the exception.
        /// </summary>
        private void DisposedCk(string sName)
        {
            if (mIsDisposed == true)
            {
                throw new ObjectDisposedException(sName);
            }
        }

        #endregion

    }
}
