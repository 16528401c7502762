namespace MivaNix.ImageProcessing
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Runtime.InteropServices;
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using MivaNix.Implementation;
    using MivaNix.Meta;

    /// <summary>
    /// Runs a single image operator.
    /// </summary>
    public sealed class IPOneImageTool : ToolBase, IObject
    {
        /// <summary inherit="true" />
        public override IInteropHandle Handle
        {
            get { return this._interopHandle; }
        }
       

        /// <summary>
        /// Default constructor.
        /// </summary>
        public IPOneImageTool()
        {
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Construct_(out InstanceData _result_).ThrowIfError();
            this._interopHandle = new InteropHandle(_result_);
        }

        internal IPOneImageTool(InteropHandle handle)
        { this._interopHandle = handle; }

        /// <inheritdoc cref="ToolBase.Changed"/>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(this.Handle, 0L, value);
            }
            remove
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<ChangedEventArgs>(this.Handle, 0L, value);
            }
        }

        /// <inheritdoc cref="ToolBase.Ran"/>
        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(this.Handle, 1L, value);
            }
            remove
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(this.Handle, 1L, value);
            }
        }    

        /// <inheritdoc cref="ToolBase.Running"/>
        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(this.Handle, 2L, value);
            }
            remove
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<EventArgs>(this.Handle, 2L, value);
            }
        }

        /// <inheritdoc cref="ToolBase.NameChanging"/>
        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(this.Handle, 3L, value);
            }
            remove
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                EventManager.Unsubscribe<CancelChangingStringEventArgs>(this.Handle, 3L, value);
            }
        }
        
        
        private InteropHandle _interopHandle;
     
        #region Members

        /// <summary>
        /// Bit flag for the LastRunRecordEnable property.
        /// </summary>
        public const long SfLastRunRecordEnable = 0x00000080L;

        /// <summary>
        /// Bit flag for the LastRunRecordDiagEnable property.
        /// </summary>
        public const long SfLastRunRecordDiagEnable = 0x00000100L;

        /// <summary>
        /// Bit flag to enable current run results (records) via the CurrentRecordEnable property.
        /// </summary>
        public const long SfCurrentRecordEnable = 0x00000200L;

        /// <summary>
        /// Bit flag for specifying the input image via the InputImage property.
        /// </summary>
        public const long SfInputImage = 0x00000400L;

        /// <summary>
        /// Bit flag for specifying the output image via the OutputImage property.
        /// </summary>
        public const long SfOutputImage = 0x00000800L;

        /// <summary>
        /// Bit flag for accessing the image operator collection.
        /// </summary>
        public const long SfOperators = 0x00001000L;

        /// <summary>
        /// Bit flag for setting the RegionMode property.
        /// </summary>
        public const long SfRegionMode = 0x00002000L;

        /// <summary>
        /// Bit flag for setting the Region property.
        /// </summary>
        public const long SfRegion = 0x00004000L;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets whether to include the Current Record in the record returned from the CreateCurrentRecord method.
        /// </summary>
        /// <remarks>
        /// <para>One or more bit flags may be set/cleared.</para>
        /// </remarks>
        /// <see cref="CreateCurrentRecord"/>
        /// <seealso cref="Record"/>
        public IPOneImageCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out IPOneImageCurrentRecordConstants _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets the input image (may be an input or linked to a specified source).
        /// </summary>
        /// <see cref="OutputImage"/>
        public IImage InputImage
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_InputImage(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IImage>(_result_);
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets which diagnostic items to include in the record returned from the CreateLastRunRecord method.
        /// </summary>
        /// <remarks>
        /// <para>One or more bit flags may be set/cleared.</para>
        /// </remarks>
        /// <see cref="CreateLastRunRecord"/>
        /// <seealso cref="Record"/>
        public IPOneImageLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out IPOneImageLastRunRecordDiagConstants _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether to include the Last Run Record in the record returned from the CreateLastRunRecord method.
        /// </summary>
        /// <remarks>
        /// <para>One or more bit flags may be set/cleared.</para>
        /// </remarks>
        /// <see cref="CreateLastRunRecord"/>
        /// <seealso cref="Record"/>
        public IPOneImageLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out IPOneImageLastRunRecordConstants _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets a reference to the image operators.
        /// </summary>
        public IPOneImageOperatorCollection Operators
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Operators(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IPOneImageOperatorCollection>(_result_);
            }
        }

        /// <summary>
        /// Gets the output image(s) of the image tool.
        /// </summary>
        /// <see cref="InputImage"/>
        public IImage OutputImage
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_OutputImage(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IImage>(_result_);
            }
        }

        /// <summary>
        /// Gets or sets the applicable region.
        /// </summary>
        public IRegion Region
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Region(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IRegion>(_result_);
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <summary>
        /// Gets or sets whether the operators are applied to the entire image or within an applicable region.
        /// </summary>
        public RegionModeConstants RegionMode
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_RegionMode(Conversion.ToHandle(this), out RegionModeConstants _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_RegionMode(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion Properties

        #region ToolBase overrides

        /// <inheritdoc cref="ToolBase.FailOnInvalidDataBinding"/>
        public override bool FailOnInvalidDataBinding
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out bool _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc cref="ToolBase.Inputs"/>
        /// <see cref="Outputs"/>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Inputs(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_result_);
            }
        }

        /// <inheritdoc cref="ToolBase.Name"/>
        public override string Name
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Name(Conversion.ToHandle(this), out IntPtr _result_).ThrowIfError();
                return Conversion.GetString(_result_);
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc cref="ToolBase.Outputs"/>
        /// <see cref="Inputs"/>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Outputs(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(_result_);
            }
        }

        /// <inheritdoc cref="ToolBase.RunStatus"/>
        public override IRunStatus RunStatus
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_RunStatus(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IRunStatus>(_result_);
            }
        }

        /// <inheritdoc cref="ToolBase.Enabled"/>
        public override bool Enabled
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Enabled(Conversion.ToHandle(this), out bool _result_).ThrowIfError();
                return _result_;
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        /// <inheritdoc cref="ToolBase.ID"/>
        public override string ID
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_ID(Conversion.ToHandle(this), out IntPtr _result_).ThrowIfError();
                return Conversion.GetString(_result_);
            }
        }

        /// <inheritdoc cref="ToolBase.Parent"/>
        public override IObject Parent
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_Parent(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
                return Conversion.GetObject<IObject>(_result_);
            }
            set
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        /// <inheritdoc cref="ToolBase.ChangedEventSuspended"/>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
                InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out int _result_).ThrowIfError();
                return _result_;
            }
        }
        #endregion ToolBase overrides

        #region Methods

        /// <summary>
        /// Creates an object containing the results of the current tool state.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The CurrentRecordEnable property controls which items are included into the current record.
        /// </para>
        /// </remarks>
        /// <returns>
        /// The current record.
        /// </returns>
        /// <seealso cref="CurrentRecordEnable"/>
        /// <seealso cref="Record"/>
        public override Record CreateCurrentRecord()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_CreateCurrentRecord_(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
            return Conversion.GetObject<Record>(_result_);
        }

        /// <summary>
        /// Creates an object containing the results of the last run tool state.
        /// </summary>
        /// <remarks>
        /// <para>
        /// The LastRunRecordEnable property controls which items are included in the last run record.
        /// </para>
        /// </remarks>
        /// <returns>
        /// The last run record.
        /// </returns>
        /// <seealso cref="LastRunRecordEnable"/>
        /// <seealso cref="Record"/>
        public override Record CreateLastRunRecord()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_CreateLastRunRecord_(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
            return Conversion.GetObject<Record>(_result_);
        }

        /// <summary>
        /// Runs the image tool.
        /// </summary>
        public override void Run()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc cref="ToolBase.CopyBase"/>
        /// <param name="copyMode">Specifies to perform either a deep or a shallow copy.</param>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out InstanceData _result_).ThrowIfError();
            return Conversion.GetObject<ITool>(_result_);
        }

        /// <inheritdoc cref="ToolBase.GetContainerAsILinkManager()"/>
        public override MivaNix.Implementation.ILinkManager GetContainerAsILinkManager()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
            return Conversion.GetObject<MivaNix.Implementation.ILinkManager>(_result_);
        }

        /// <inheritdoc cref="ToolBase.CheckRunConditionsSelf()"/>
        public override void CheckRunConditionsSelf()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc cref="ToolBase.IsCheckRunConditionsDelegateToOwner()"/>
        public override bool IsCheckRunConditionsDelegateToOwner()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out bool _result_).ThrowIfError();
            return _result_;
        }

        /// <inheritdoc cref="ToolBase.ResumeAndRaiseChangedEvent()"/>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc cref="ToolBase.SuspendChangedEvent()"/>
        public override void SuspendChangedEvent()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        /// <inheritdoc cref="ToolBase.GetTypeMeta()"/>
        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData _result_).ThrowIfError();
            return Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(_result_);
        }

        /// <inheritdoc cref="ToolBase.ToString()"/>
        public override String ToString()
        {
            if (this.Handle == null) { throw new ObjectDisposedException("Handle"); }
            InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_ToString_(Conversion.ToHandle(this), out IntPtr _result_).ThrowIfError();
            return Conversion.GetString(_result_);
        }        
        
        #endregion Methods

		/// <inheritdoc/>
		public override int GetHashCode()
		{
            if (Handle == null) { throw new ObjectDisposedException("Handle"); }
            return (Handle.Address.GetHashCode());
		}

		/// <inheritdoc/>
		public override bool Equals(object obj)
		{
			if (!(obj is IPOneImageTool other))
			{
				return false;
			}
			return (other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address));
		}

		/// <summary>
		/// Equality comparison for two objects.
		/// </summary>
		public static bool operator == (IPOneImageTool a, IPOneImageTool b)
		{
			if ((object)a == null)
			{ return ((object)b == null); }
			return (a.Equals(b));
		}

		/// <summary>
		/// Inequality comparison for two objects.
		/// </summary>
		public static bool operator != (IPOneImageTool a, IPOneImageTool b)
		{ return (! (a == b)); }

        private class InteropSupport
        {
            #region FFI Bindings

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.ClassGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Construct_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Construct_([Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_CurrentRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_CurrentRecordEnable(IntPtr instance, [Out] out IPOneImageCurrentRecordConstants _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_InputImage", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_InputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordDiagEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordDiagEnable(IntPtr instance, [Out] out IPOneImageLastRunRecordDiagConstants _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_LastRunRecordEnable(IntPtr instance, [Out] out IPOneImageLastRunRecordConstants _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Operators", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Operators(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_OutputImage", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_OutputImage(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Region", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Region(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_RegionMode", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_RegionMode(IntPtr instance, [Out] out RegionModeConstants _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_FailOnInvalidDataBinding", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Inputs", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Inputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Name", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Name(IntPtr instance, [Out] out IntPtr _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Outputs", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Outputs(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_RunStatus", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_RunStatus(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Enabled", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_ID", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_ID(IntPtr instance, [Out] out IntPtr _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_Parent", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_Parent(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Get_ChangedEventSuspended", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Get_ChangedEventSuspended(IntPtr instance, [Out] out Int32 _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_CurrentRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_CurrentRecordEnable(IntPtr instance, IPOneImageCurrentRecordConstants newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_InputImage", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_InputImage(IntPtr instance, IntPtr newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordDiagEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordDiagEnable(IntPtr instance, IPOneImageLastRunRecordDiagConstants newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_LastRunRecordEnable(IntPtr instance, IPOneImageLastRunRecordConstants newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_Region", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_Region(IntPtr instance, IntPtr newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_RegionMode", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_RegionMode(IntPtr instance, RegionModeConstants newVal);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_FailOnInvalidDataBinding", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_Name", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] System.String value);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_Enabled", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Set_Parent", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Set_Parent(IntPtr instance, IntPtr value);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_CreateCurrentRecord_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_CreateCurrentRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_CreateLastRunRecord_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_CreateLastRunRecord_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Run_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Run_(IntPtr instance);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_GetContainerAsILinkManager_const_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_GetContainerAsILinkManager_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_CheckRunConditionsSelf_const_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_IsCheckRunConditionsDelegateToOwner_const_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1), Out] out bool _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_ResumeAndRaiseChangedEvent_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_SuspendChangedEvent_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_SuspendChangedEvent_(IntPtr instance);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_GetTypeMeta_const_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_GetTypeMeta_const_(IntPtr instance, [Out] out InstanceData _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MethodGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_ToString_", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_ToString_(IntPtr instance, [Out] out IntPtr _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfLastRunRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfLastRunRecordEnable([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfLastRunRecordDiagEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfLastRunRecordDiagEnable([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfCurrentRecordEnable", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfCurrentRecordEnable([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfInputImage", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfInputImage([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfOutputImage", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfOutputImage([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfOperators", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfOperators([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfRegionMode", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfRegionMode([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.MemberGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfRegion", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_Member_Get_SfRegion([Out] out long _OutResult_);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Subscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Subscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId, IPOneImageToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Unsubscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Unsubscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Subscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Subscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId, IPOneImageToolRanEventCallback callback, IntPtr releaseGCHandle);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Unsubscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Unsubscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Subscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Subscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId, IPOneImageToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Unsubscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Unsubscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Subscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Subscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId, IPOneImageToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
            [DllImport(dllName: "MivaNix.ImageProcessing.ffi.dll", EntryPoint = "MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Unsubscribe", SetLastError = true, CharSet = CharSet.Ansi)]
            public static extern InstanceData MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Unsubscribe(IntPtr instance, [In, MarshalAs(UnmanagedType.I8)] long subscriberId);
            #endregion
            /// <inheritdoc cref="IPOneImageTool.Changed" />
            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                private IPOneImageToolChangedEventCallback callback;

                public ChangedEvent()
                {
                    callback = (InstanceData sender, InstanceData arg0) => 
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<ChangedEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Subscribe an event callback to the tool.
                /// </summary>
                /// <param name="eventSource">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                /// <param name="releaseGCHandleFP">a function pointer to a method to release the GCHandle if the event connection no longer has a reference to the callback.</param>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Unsubscribe the event callback from the tool.
                /// </summary>
                /// <param name="eventOwner">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <inheritdoc cref="IPOneImageTool.Ran" />
            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private IPOneImageToolRanEventCallback callback;

                public RanEvent()
                {
                    callback = (InstanceData sender) => 
                    {
                        base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Subscribe an event callback to the tool.
                /// </summary>
                /// <param name="eventSource">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                /// <param name="releaseGCHandleFP">a function pointer to a method to release the GCHandle if the event connection no longer has a reference to the callback.</param>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Unsubscribe the event callback from the tool.
                /// </summary>
                /// <param name="eventOwner">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <inheritdoc cref="IPOneImageTool.Running" />
            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private IPOneImageToolRunningEventCallback callback;

                public RunningEvent()
                {
                    callback = (InstanceData sender) => 
                    {
                        base.Raise(Conversion.GetObject<object>(sender), System.EventArgs.Empty);
                    };
                }

                /// <summary>
                /// Subscribe an event callback to the tool.
                /// </summary>
                /// <param name="eventSource">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                /// <param name="releaseGCHandleFP">a function pointer to a method to release the GCHandle if the event connection no longer has a reference to the callback.</param>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Unsubscribe the event callback from the tool.
                /// </summary>
                /// <param name="eventOwner">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            /// <inheritdoc cref="IPOneImageTool.NameChanging" />
            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private IPOneImageToolNameChangingEventCallback callback;

                public NameChangingEvent()
                {
                    callback = (InstanceData sender, InstanceData arg0) => 
                    {
                        base.Raise(Conversion.GetObject<object>(sender), Conversion.GetObject<CancelChangingStringEventArgs>(arg0));
                    };
                }

                /// <summary>
                /// Subscribe an event callback to the tool.
                /// </summary>
                /// <param name="eventSource">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                /// <param name="releaseGCHandleFP">a function pointer to a method to release the GCHandle if the event connection no longer has a reference to the callback.</param>
                protected override void Subscribe(IntPtr eventSource, Int64 subscriberId, IntPtr releaseGCHandleFP)
                {
                    InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Subscribe(eventSource, subscriberId, this.callback, releaseGCHandleFP).ThrowIfError();
                }
                
                /// <summary>
                /// Unsubscribe the event callback from the tool.
                /// </summary>
                /// <param name="eventOwner">the pointer to the event source instance.</param>
                /// <param name="subscriberId">the unique id identifying the connection subscriber.</param>
                protected override void Unsubscribe(IntPtr eventOwner, Int64 subscriberId)
				{
					InteropSupport.MivaNix_ImageProcessing_IPOneImageTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }
            #region Event Callback Delegates
            [CLSCompliant(false), UnmanagedFunctionPointer(CallingConvention.Winapi, SetLastError = true, CharSet = CharSet.Ansi)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
           public delegate void IPOneImageToolChangedEventCallback(InstanceData sender, [Out] InstanceData arg0);
            [CLSCompliant(false), UnmanagedFunctionPointer(CallingConvention.Winapi, SetLastError = true, CharSet = CharSet.Ansi)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
           public delegate void IPOneImageToolNameChangingEventCallback(InstanceData sender, [Out] InstanceData arg0);
            [CLSCompliant(false), UnmanagedFunctionPointer(CallingConvention.Winapi, SetLastError = true, CharSet = CharSet.Ansi)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
           public delegate void IPOneImageToolRanEventCallback(InstanceData sender);
            [CLSCompliant(false), UnmanagedFunctionPointer(CallingConvention.Winapi, SetLastError = true, CharSet = CharSet.Ansi)]
            [System.CodeDom.Compiler.GeneratedCodeAttribute("Cognex.Rbbt.FFI.EventGenerator", "11.6.0.28071")]
           public delegate void IPOneImageToolRunningEventCallback(InstanceData sender);
            #endregion
        }
    }
}
