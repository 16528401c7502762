namespace MivaNix.ImageProcessing
{
    using System;

    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Text;

    using MivaNix;
    using MivaNix.Meta;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;

    /// <summary>
    /// <para>IP One Image Flip/Rotate. </para>
    /// <para>Provides a method to flip or rotate an image.By default flip and rotate operations are carried out in Image space. To Flip/Rotate images along with regions of interest use pixel space. </para>
    /// <para>Default for OperationInPixelSpace = OperationInImageSpace.</para>
    /// </summary>
    /// <example><see href="7a62c6a8-a1ba-44b0-8aa8-ba25682dd5cd.htm">Example</see></example>
    [SuppressUnmanagedCodeSecurity()]
    [ComponentId("{A34E51FE-434C-40A3-BDF9-BE569FA30BEA}")]
    [ComponentName("MivaNix.ImageProcessing.IPOneImageFlipRotate")]
    [Guid("a34e51fe-434c-40a3-bdf9-be569fa30bea")]
    [ComponentFlags(ComponentFlags.PreserveWithEmptyName)]
    public sealed partial class IPOneImageFlipRotate : ChangedEventShareableBase, IIPOneImageOperator
    {
        /// <summary>
        /// A null handle is treated as disposed. Every member checks it first and throws
        /// ObjectDisposedException.
        /// </summary>
        private Cognex.Rbbt.Interop.InteropHandle _interopHandle;

        /// <summary>
        /// <para>Indicates the operator is enabled.</para>
        /// </summary>
        public const System.Int64 SfEnabled = 1L;

        /// <summary>
        /// <para>Indicates the value of the Name property in this object.</para>
        /// </summary>
        public const System.Int64 SfOperatorName = 2L;

        /// <summary>
        /// <para>Indicates that the IPOneImageOperator is an operation in pixel space.</para>
        /// </summary>
        public const System.Int64 SfOperationInPixelSpace = 4L;

        /// <summary>
        /// Gets the interop handle for this type. Do not use this method from your application.
        /// </summary>
        public override IInteropHandle Handle 
        {
            get 
            {
                return this._interopHandle;
            }
        }

        /// <summary>
        /// <para>IPOneImageFlipRotate</para>
        /// </summary>
        public IPOneImageFlipRotate()
        {
            Cognex.Rbbt.Interop.InstanceData _outHandle;
    		Cognex.Rbbt.Interop.InstanceData _result;

            // invoke native
            _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Construct_(out _outHandle);
            // Must throw before the handle is wrapped, so a failed construction never leaves an
            // object holding an invalid handle.
            _result.ThrowIfError();

            // convert native to managed

            this._interopHandle = new InteropHandle(_outHandle);
        }

        /// <summary>
        /// Constructs from interop handle
        /// </summary>
        internal IPOneImageFlipRotate(InteropHandle handle)
        {
            // Adopts an existing native instance without constructing a new one.
            this._interopHandle = handle;
        }


        /// <summary>
        /// <para>Fires when data within the receiver has changed. </para>
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                   
                    if (this._interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }

                    // The key is this handle with slot 0, and Unsubscribe uses the same handle and
                    // slot. The native subscription goes through InteropSupport.ChangedEvent.
                    EventManager.Subscribe<ChangedEventArgs, MivaNix.ImageProcessing.IPOneImageFlipRotate.InteropSupport.ChangedEvent>(this.Handle, 0, value);
                
            }
            remove
            {   
                    if (this._interopHandle == null)
                    {
                        throw new ObjectDisposedException("Handle");
                    }

                // Must use the same handle and slot 0 as add, or the handler is not found.
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0, value);
                
            }
        }


        /// <summary>
        /// <para>Gets/Sets a value indicating whether the object is enabled or disabled. </para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public System.Boolean Enabled
        {
            get
            {
                System.Boolean _outTarget;
				
        		// invoke native
				if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The status must be checked before _outTarget is returned, because the out value
                // is meaningless on failure.
                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _outTarget);
                _result.ThrowIfError();

                // convert native to managed
                return _outTarget;

            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_Enabled(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
            }
        }


        /// <summary>
        /// <para>Gets/Sets a value indicating whether the flip and rotate operations are to be carried out in image space or in pixel space. </para>
        /// <para>By default the flip and rotate operation is carried out in image space. If used in pixel space calls with region of interest are allowed to flip and rotate both the image and the region of interest in the image in the same call.</para>
        /// <para>Default is OperationInImageSpace .</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public IPOneImageFlipRotateOperationConstants OperationInPixelSpace
        {
            get
            {
                IPOneImageFlipRotateOperationConstants _outTarget;
				
        		// invoke native
				if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_OperationInPixelSpace(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _outTarget);
                _result.ThrowIfError();

                // convert native to managed
                return _outTarget;

            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_OperationInPixelSpace(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
            }
        }


        /// <summary>
        /// <para>Gets/Sets the Name property in this object.</para>
        /// </summary>
        public System.String OperatorName
        {
            get
            {
            	IntPtr _out;
                String _outTarget;
				
        		// invoke native
				if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Checks the status first, because on failure the returned pointer must not be
                // converted.
                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _out);
                _result.ThrowIfError();
                
				// convert native to managed
                _outTarget = Cognex.Rbbt.Interop.Conversion.GetString(_out);
                return _outTarget;
            }
            set
            {
                if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Set_OperatorName(Cognex.Rbbt.Interop.Conversion.ToHandle(this), value);
				_result.ThrowIfError();
            }
        }


        /// <summary>
        /// <para>Indicates whether the ChangedEvent event for this instance is disabled (suspended) by SuspendChangedEvent.</para>
        /// <para>Derived objects should implement this in such a way as to prevent raising the Changed event when true. For example, property setting code in a derived object might look like this:</para>
        /// <code language="C#">set { myBacker.MyProperty = value; if (!ChangedEventSuspended) RaiseChangedEvent( this, ... ); }</code>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override System.Int32 ChangedEventSuspended
        {
            get
            {
                Int32 _outTarget;
				
        		// invoke native
				if (this._interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // This is read-only here. The value changes only through SuspendChangedEvent and
                // ResumeAndRaiseChangedEvent.
                Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Get_ChangedEventSuspended(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _outTarget);
                _result.ThrowIfError();

                // convert native to managed
                return _outTarget;

            }
        }


        /// <summary>
        /// <para>Executes an operator. </para>
        /// <para>The method asserts unless Boolean enabled is asserted.</para>
        /// <para>When performing this operation on a region, the region mode describes how the operator modifies the input region.</para>
        /// </summary>
        /// <param name="inputImage">
        /// image to operate on.
        /// </param>
        /// <param name="regionMode">
        /// region mode.
        /// <para>One of RegionModeConstants Value</para>
        /// </param>
        /// <param name="region">
        /// region.
        /// </param>
        /// <returns><see cref="IImage"/> </returns>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public IImage Execute(IImage inputImage, RegionModeConstants regionMode, IRegion region)
        {
            Cognex.Rbbt.Interop.InstanceData _out;
            IImage _outTarget;
			
    		// invoke native
			if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The image and region are passed as native handles, and the region mode is passed by
            // value. The result image is converted only after the status check succeeds.
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_Execute_0_const_MivaNix_IImage_ref__1_MivaNix_RegionModeConstants_2_const_MivaNix_IRegion_ptr_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), Cognex.Rbbt.Interop.Conversion.ToHandle(inputImage), regionMode, Cognex.Rbbt.Interop.Conversion.ToHandle(region),  out _out);
            _result.ThrowIfError();
            
			// convert native to managed
            _outTarget = Cognex.Rbbt.Interop.Conversion.GetObject<IImage>(_out);
            return _outTarget;
            
        }

        /// <summary>
        /// <para>Resumes the ChangedEvent event for this instance and raises a ChangedEvent.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void ResumeAndRaiseChangedEvent()
        {
    		// invoke native
			if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Resumes the event and raises Changed in the same native call.
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_ResumeAndRaiseChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result.ThrowIfError();
        }

        /// <summary>
        /// <para>Disables (suspends) the ChangedEvent  event from being raised while in a SuspendScope or between bracketed calls to SuspendChangedEvent and Resume.</para>
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void SuspendChangedEvent()
        {
    		// invoke native
			if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Pair this call with ResumeAndRaiseChangedEvent so that Changed events are raised
            // again.
            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_SuspendChangedEvent_(Cognex.Rbbt.Interop.Conversion.ToHandle(this));
            _result.ThrowIfError();
        }

        /// <summary>
        /// <para>Gets the metadata for this type, which provides programmatic access to the properties, methods, and enums. </para>
        /// <para>In VBScript this method is known as GetImplementedMeta for compatibility reasons.</para>
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            Cognex.Rbbt.Interop.InstanceData _out;
			
    		// invoke native
			if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _out);
            _result.ThrowIfError();

            // convert native to managed
            return Cognex.Rbbt.Interop.Conversion.GetObject<TypeMeta>(_out);
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents the current
        ///     <see cref="object" />.
        /// </summary>
        /// <returns><para>A<see cref="System.String" /> that represents the current</para><see cref="object" />.
        /// </returns>
        public override String ToString()
        {
            IntPtr _out;
            String _outTarget;
			
    		// invoke native
			if (this._interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            Cognex.Rbbt.Interop.InstanceData _result = InteropSupport.MivaNix_ImageProcessing_IPOneImageFlipRotate_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this),  out _out);
            _result.ThrowIfError();
            
			// convert native to managed
            _outTarget = Cognex.Rbbt.Interop.Conversion.GetString(_out);
            return _outTarget;
            
        }

        /// <summary>
        /// <para>Overrides <see cref="object.GetHashCode">Object.GetHashCode</see> to
        ///     implement <see cref="ICompare" /> interface method
        ///     <see cref="ICompare.GetHashCode">ICompare.GetHashCode</see>.
        /// </para>
        /// <see cref="ICompare.GetHashCode">…</see>
        /// </summary>
        /// <returns><para>Returns an hash code of this vision old object.</para>
        /// <para>Needed for collections such as HashTable.</para>
        /// </returns>
        public override Int32 GetHashCode()
        {
            // This goes through the Handle property rather than the field, but it throws the same
            // ObjectDisposedException when the handle is null.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash is taken from the native address, so two wrappers around the same native
            // instance hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// <para>Overrides <see cref="object.Equals">Object.Equals</see> to implement
        ///     <see cref="ICompare" /> interface method
        ///     <see cref="ICompare.Equals">ICompare.Equals</see>.
        /// </para>
        /// <para>Return true if the underlying implementation objects are the same regardless of differences through other interfaces (e.g. ICogImage and IRegion). Two instances of value objects (e.g. CogRectangle) will not be equal under this test.</para>
        /// <see cref="ICompare.Equals">…</see>
        /// </summary>
        /// <returns><para>Returns true if <c>obj</c> refers to the same object as <c>this</c>.</para>
        /// </returns>
        public override Boolean Equals(Object obj)
        {
            if (!(obj is IPOneImageFlipRotate other))
            {
                return false;
            }

            // Equality compares native addresses, so obj must be a wrapper of the same kind. It
            // also calls GetHashCode on this object, which throws once this object is disposed.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// <para>Overrides the == operator.
        /// </para>
        /// </summary>
        public static bool operator ==(MivaNix.ImageProcessing.IPOneImageFlipRotate a, MivaNix.ImageProcessing.IPOneImageFlipRotate b) 
        {
            // Two nulls are equal, and null against a non-null is unequal, without calling Equals
            // on a null reference.
            if ((object)a == null)
            {
                return (object)b == null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// <para>Overrides the != operator.
        /// </para>
        /// </summary>
        public static bool operator !=(MivaNix.ImageProcessing.IPOneImageFlipRotate a, MivaNix.ImageProcessing.IPOneImageFlipRotate b) 
        {
            // Defined through == so the two operators always agree.
            return !(a == b);
        }
    }
}
