namespace MivaNix.LineMax
{
    using Cognex.Rbbt.Interop;
    using MivaNix;
    using System;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Contains information about a single point related to an edge detected by an operator or a tool run.
    /// </summary>
    public sealed class LineMaxEdgePoint : ShareableBase, Cognex.Rbbt.IObject
    {
        private InteropHandle _interopHandle = null;
        public override IInteropHandle Handle { get { return _interopHandle; } }
        internal LineMaxEdgePoint(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Gets FOV index in which edge point was detected
        /// </summary>
        public Int32 FOVIndex
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                int _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_FOVIndex(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets gradient direction at this edge point
        /// </summary>
        public Double GradientDirection
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_GradientDirection(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets gradient magnitude at this edge point
        /// </summary>
        public Double GradientMagnitude
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_GradientMagnitude(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets x-axis gradient at this edge point
        /// </summary>
        public Double GradientX
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_GradientX(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets y-axis gradient at this edge point
        /// </summary>
        public Double GradientY
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_GradientY(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets intensity at this edge point
        /// </summary>
        public Double Intensity
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_Intensity(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets intensity normalized gradient of x-axis
        /// </summary>
        public Double IntensityNormalizedGradientX
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientX(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets intensity normalized gradient of y-axis
        /// </summary>
        public Double IntensityNormalizedGradientY
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientY(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets projection length in pixels between this point and region's projection starting point. 
        /// </summary>
        public Double ProjectionLengthInPixels
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionLengthInPixels(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets the projection index of the region in which edge point was detected
        /// </summary>
        public Int32 ProjectionRegionIndex
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                int _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionRegionIndex(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets x coordinate in the image where edge point was detected
        /// </summary>
        public Double X
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_X(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets y coordinate in the image where edge point was detected
        /// </summary>
        public Double Y
        {
            get
            {
                if (_interopHandle == null) throw new ObjectDisposedException("Handle");

                double _OutResult_;
                var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_Get_Y(Conversion.ToHandle(this), out _OutResult_);
                _ffiError.ThrowIfError();

                return _OutResult_;
            }
        }

        /// <summary>
        /// Gets meta information about this object type.
        /// </summary>
        public override MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            InstanceData _OutResult_;
            var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_GetTypeMeta_const_(Conversion.ToHandle(this), out _OutResult_);
            _ffiError.ThrowIfError();

            return Conversion.GetObject<MivaNix.Meta.TypeMeta>(_OutResult_);
        }

        public override String ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException("Handle");

            IntPtr _OutResult_;
            var _ffiError = InteropSupport.MivaNix_LineMax_LineMaxEdgePoint_ToString_(Conversion.ToHandle(this), out _OutResult_);
            _ffiError.ThrowIfError();

            return Conversion.GetString(_OutResult_);
        }

        public override int GetHashCode()
        {
            if (Handle == null) throw new ObjectDisposedException("Handle");
            return Handle.Address.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (!(obj is LineMaxEdgePoint other)) return false;
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        public static bool operator ==(LineMaxEdgePoint a, LineMaxEdgePoint b)
        {
            if (((object)a) == null) return ((object)b) == null;
            return a.Equals(b);
        }

        public static bool operator !=(LineMaxEdgePoint a, LineMaxEdgePoint b)
        {
            return !(a == b);
        }

        private class InteropSupport
        {
            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_FOVIndex")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_FOVIndex(
                IntPtr instance, out int FOVIndex);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_GradientDirection")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_GradientDirection(
                IntPtr instance, out double GradientDirection);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_GradientMagnitude")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_GradientMagnitude(
                IntPtr instance, out double GradientMagnitude);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_GradientX")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_GradientX(
                IntPtr instance, out double GradientX);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_GradientY")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_GradientY(
                IntPtr instance, out double GradientY);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_Intensity")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_Intensity(
                IntPtr instance, out double Intensity);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientX")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientX(
                IntPtr instance, out double IntensityNormalizedGradientX);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientY")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_IntensityNormalizedGradientY(
                IntPtr instance, out double IntensityNormalizedGradientY);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionLengthInPixels")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionLengthInPixels(
                IntPtr instance, out double ProjectionLengthInPixels);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionRegionIndex")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_ProjectionRegionIndex(
                IntPtr instance, out int ProjectionRegionIndex);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_X")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_X(
                IntPtr instance, out double X);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_Get_Y")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_Get_Y(
                IntPtr instance, out double Y);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_GetTypeMeta_const_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_GetTypeMeta_const_(
                IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.LineMax.ffi.dll", EntryPoint = "MivaNix_LineMax_LineMaxEdgePoint_ToString_")]
            public static extern InstanceData MivaNix_LineMax_LineMaxEdgePoint_ToString_(
                IntPtr instance, out IntPtr _OutResult_);
        }
    }
}
