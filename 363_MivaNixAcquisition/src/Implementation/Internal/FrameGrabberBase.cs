namespace MivaNix.Acquisition.Implementation.Internal
{
    /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IFrameGrabber"]'/>
    public abstract class FrameGrabberBase :
        ShareableBase,
        IFrameGrabber
    {
        /// <summary>
        /// The handle is the identity of the grabber: GetHashCode, Equals and == all derive from
        /// its address.
        /// </summary>
        public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
        {
            get;
        }

        public abstract int Index
        {
            get;
        }

        public abstract string Name
        {
            get;
        }

        public abstract string Interface
        {
            get;
        }

        public abstract string Manufacturer
        {
            get;
        }

        public abstract string Model
        {
            get;
        }

        public abstract string SerialNumber
        {
            get;
        }

        public abstract string UniqueID
        {
            get;
        }

        public abstract StringCollection AvailableVideoFormats
        {
            get;
        }

        public abstract IGigEAccess OwnedGigEAccess
        {
            get;
        }

        public abstract IGenTLAccess OwnedGenTLAccess
        {
            get;
        }

        public abstract IImagingDeviceAccess OwnedImagingDeviceAccess
        {
            get;
        }

        /// <summary>
        /// Get the hash code. The hash code is determined based
        /// on the handle of the implementation object.
        /// </summary>
        /// <returns>The hash code of the current instance.</returns>
        public override int GetHashCode()
        {
            // Once the handle is gone the object counts as disposed, so hashing throws instead of
            // returning a value.
            if (Handle == null)
            {
                throw new System.ObjectDisposedException("Handle");
            }

            // The hash is the hash of the native address, so two wrappers around one native object
            // hash alike.
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// This method determines if the given object is condireded equal
        /// to the current runtime object. Two instances are equal if
        /// if they have the same native address.
        /// </summary>
        /// <param name="obj">
        /// The object to test for equality with the current instance.
        /// </param>
        /// <returns>
        /// Whether or not the given object instance is considered equal
        /// to the current object instance.
        /// </returns>
        public override bool Equals(object obj)
        {
            // A null argument is never equal; any other object is compared by type and native
            // address, and that object's own GetHashCode may throw.
            if (!(obj is FrameGrabberBase other))
            {
                return false;
            }

            // The other object must be a FrameGrabberBase at the same native address for this to
            // return true.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Tests the equality of two objects that implement
        /// <see cref="IFrameGrabber"/>.
        /// </summary>
        /// <param name="a">One object to test for equality.</param>
        /// <param name="b">One object to test for equality.</param>
        /// <returns>True for equality, otherwise false.</returns>
        public static bool operator ==(
            FrameGrabberBase a,
            FrameGrabberBase b)
        {
            // The is-null pattern avoids re-entering this operator; two nulls are equal, and null
            // against an instance is not.
            if (a is null)
            {
                return b is null;
            }

            return a.Equals(b);
        }

        /// <summary>
        /// Tests the inequality of two objects that implement
        /// <see cref="IFrameGrabber"/>.
        /// </summary>
        /// <param name="a">
        /// One object to test for equality.
        /// </param>
        /// <param name="b">
        /// One object to test for equality.
        /// </param>
        /// <returns>
        /// True for inequality, otherwise false.
        /// </returns>
        public static bool operator !=(
            FrameGrabberBase a,
            FrameGrabberBase b)
        {
            // Defined as the negation of == so the two operators can never disagree.
            return !(a == b);
        }
        /// <summary>
        /// Disconnect this instance of a <see cref="IFrameGrabber"/> from a 
        /// physical frame grabber if the object is the last one associated with
        /// that piece of hardware.
        /// </summary>
        public abstract void Disconnect(bool allowRecovery);

        /// <inheritdoc />
        public abstract StringCollection GetAvailableVideoFormatOptions(
                    AcqVideoFormatOptionConstants requestedOptions,
                    string cameraManufacturer,
                    string cameraModel,
                    string cameraResolution,
                    string cameraDriveType,
                    string cameraOptions);

        /// <summary>
        /// SameHardware is a separate check from Equals, which compares only handle addresses.
        /// </summary>
        public abstract bool SameHardware(IFrameGrabber other);

        public abstract string Label
        {
            get;
            set;
        }
        public abstract string DefaultLabel
        {
            get;
        }

        /// <summary>
        /// Restore the <see cref="FrameGrabber.Label"/>
        /// property to the <see cref="FrameGrabber.DefaultLabel"/> property.
        /// </summary>
        public abstract void ResetLabel();
        #region IFrameGrabber members
        /// <summary>
        /// <para>Create an <see cref="IAcqFifo"/> object associated with this
        /// <see cref="IFrameGrabber"/>.
        /// </para>
        /// <para>
        /// The created <see cref="IAcqFifo"/> defaults to outputting an
        /// <see cref="IImage"/> with the same
        /// <see cref="ImagePixelFormatConstants"/> that the camera has chosen
        /// for the given <paramref name="videoFormat"/>.
        /// </para>
        /// </summary>
        public abstract IAcqFifo CreateAcqFifo(
            string videoFormat,
            int cameraPort,
            bool autoPrepare);

        #endregion IFrameGrabber members

        /// <include file='Acquisition.full.io.xdoc' path='cognex/vision/acquisition/interface[@name="IFrameGrabber"]/methodgroup[@name="Methods" and @class="IFrameGrabber"]/method[@name="GetStatus"]/*' />
        public abstract FrameGrabberStatusConstants GetStatus(bool cached);
    }
}
