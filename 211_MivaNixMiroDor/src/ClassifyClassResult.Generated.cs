using Cognex.Rbbt;
using Cognex.Rbbt.Interop;
using System;
using System.Runtime.InteropServices;

namespace MivaNix.MiroDor
{
    /// <summary>
    /// ClassifyClassResult class houses the resulting score for particular 
    /// candidate class.
    /// </summary><remarks>
    ///<para>Each instance of classify candidate class result reports the particular class and its score.</para></remarks>
    public sealed class ClassifyClassResult : ShareableBase, IObject
    {
        /// <summary>
        /// A null handle marks the result as unusable, and every member then throws
        /// ObjectDisposedException.
        /// </summary>
        private InteropHandle _interopHandle;

        public override IInteropHandle Handle => this._interopHandle;

        /// <summary>
        /// This is reached only through the factory registered for the native ClassifyClassResult
        /// type name.
        /// </summary>
        internal ClassifyClassResult(InteropHandle handle)
        {
            this._interopHandle = handle;
        }

        /// <summary>
        /// The name of the candidate class.
        /// </summary>
        public System.String Class
        {
            get
            {
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                System.IntPtr _OutResult_;
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassResult_Get_Class(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _ExceptionInstance.ThrowIfError();
                return Cognex.Rbbt.Interop.Conversion.GetString(_OutResult_);
            }
        }

        /// <summary>
        /// The score for the candidate class.
        /// </summary>
        public System.Double Score
        {
            get
            {
                if (this._interopHandle == null)
                    throw new System.ObjectDisposedException("Handle");
                InstanceData _ExceptionInstance;
                System.Double _OutResult_;
                // The score is a double, returned directly through the out parameter with no
                // conversion. Its range is set by the native side.
                _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassResult_Get_Score(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
                _ExceptionInstance.ThrowIfError();
                return _OutResult_;
            }
        }

        /// <summary>
        /// Create bar graphic indicating score value.
        /// </summary>
        /// <param name="x">translation in x to apply in image space</param>
        /// <param name="y">translation in y to apply in image space</param>
        /// <param name="width">width of bar</param>
        /// <param name="height">height of bar</param>
        /// <param name="image">image to be used for visualization</param>
        /// <returns>
        /// Returns a <see cref="GraphicCollection"/> object containing the visualization.
        /// </returns>
        public GraphicCollection CreateScoreGraphic(System.Double x, System.Double y, System.Double width, System.Double height, IImage image)
        {
            // The disposal check runs before the image handle is converted, so a disposed result
            // fails first even when the image is also bad.
            if (this._interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            InstanceData _ExceptionInstance;
            InstanceData _OutResult_;
            // The position and size are passed through to native code unchanged and are applied in
            // image space. The image is passed by handle and is used only to build the
            // visualization. How a null or zero-size value is treated is decided natively and
            // reported through ThrowIfError.
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassResult_CreateScoreGraphic_0_double_1_double_2_double_3_double_4_const_MivaNix_IImage_ref_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), x, y, width, height, Cognex.Rbbt.Interop.Conversion.ToHandle(image), out _OutResult_);
            _ExceptionInstance.ThrowIfError();
            // The graphic collection is a new wrapper over a native result handle. It does not
            // refer back to this result object.
            return Cognex.Rbbt.Interop.Conversion.GetObject<GraphicCollection>(_OutResult_);
        }

        /// <inheritdoc cref="Cognex.Rbbt.IValueType"/>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this._interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            InstanceData _ExceptionInstance;
            InstanceData _OutResult_;
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassResult_GetTypeMeta_const_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _OutResult_);
            _ExceptionInstance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

 
        /// <summary>
        /// Returns a text representation of the object.
        /// </summary>
        /// <returns>
        /// Returns a <see cref="System.String"/> object containing the text representation.
        /// </returns>
        public override System.String ToString()
        {
            if (this._interopHandle == null)
                throw new System.ObjectDisposedException("Handle");
            InstanceData _ExceptionInstance;
            System.IntPtr _this__ClassifyClassResult__OutResult_;
            _ExceptionInstance = InteropSupport.MivaNix_MiroDor_ClassifyClassResult_ToString_(Cognex.Rbbt.Interop.Conversion.ToHandle(this), out _this__ClassifyClassResult__OutResult_);
            _ExceptionInstance.ThrowIfError();
            return Cognex.Rbbt.Interop.Conversion.GetString(_this__ClassifyClassResult__OutResult_);
        }
 
        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override int GetHashCode()
        {
             // The hash comes from the native address, so wrappers that share one native result
             // compare equal.
             if(this.Handle == null)
                throw new System.ObjectDisposedException("Handle");
             return this.Handle.Address.GetHashCode();
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public override bool Equals(object obj)
        {
            ClassifyClassResult other = obj as ClassifyClassResult;
            if ((object)other == null)
                return false;
            // Only another ClassifyClassResult over the same native address is treated as equal here.
            if (this.Handle == null || other.Handle == null)
                throw new System.ObjectDisposedException("Handle");
            return this.Handle.Address.Equals(other.Handle.Address);
        }

        /// <inheritdoc cref="Cognex.Rbbt.IObject"/>
        public static bool operator ==(ClassifyClassResult a, ClassifyClassResult b)
        {
            // The cast to object avoids calling this operator again when testing for null.
            if ((object)a == null)
                return (object)b == null;
            return a.Equals(b);
        }
        /// <summary>
        /// Inequality operator.
        /// </summary>
        /// <param name="a">A <see cref="ClassifyClassResult"/>.</param>
        /// <param name="b">A <see cref="ClassifyClassResult"/>.</param>
        /// <returns>
        /// Returns true if a does not represent the same .NET object as b.
        /// </returns>
        /// <seealso cref="MivaNix.MiroDor.ClassifyClassResult.Equals(System.Object)"/>
        public static bool operator !=(ClassifyClassResult a, ClassifyClassResult b)
        {
            return !(a == b);
        }
#region InteropSupport class
        private class InteropSupport
        {

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassResult_Get_Class(IntPtr instance, out IntPtr _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassResult_Get_Score(IntPtr instance, out System.Double _OutResult_);

        /// <summary>
        /// The entry point name encodes the native overload signature, with four doubles and a
        /// const image reference. It must match the exported symbol exactly.
        /// </summary>
        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassResult_CreateScoreGraphic_0_double_1_double_2_double_3_double_4_const_MivaNix_IImage_ref_(IntPtr instance, System.Double x, System.Double y, System.Double width, System.Double height, IntPtr image, out InstanceData _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassResult_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

        [DllImport("MivaNix.EvmeVio.ffi.dll")]
        public static extern InstanceData MivaNix_MiroDor_ClassifyClassResult_ToString_(IntPtr instance, out IntPtr _OutResult_);
        }
#endregion   
        }
    } // namespace MivaNix.MiroDor
