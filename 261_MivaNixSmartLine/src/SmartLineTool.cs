namespace MivaNix.SmartLine
{
    using EventArgs = System.EventArgs;
    using System;
    using System.Runtime.InteropServices;
    using System.Text;

    using Cognex.Rbbt.Interop;
    using MivaNix;
    using MivaNix.ELCore;
    using MivaNix.Implementation;

    /// <summary>
    /// Managed wrapper over a native SmartLine tool object. Every member follows the same order. It
    /// rejects a disposed wrapper, calls the exported native function with this object's handle,
    /// and turns the returned status into an exception with ThrowIfError. Only then does it convert
    /// any out value. Because of that order, an out value from a failed call is never converted or
    /// returned.
    /// </summary>
    public sealed class SmartLineTool : ToolBase, global::Cognex.Rbbt.IObject
    {
        /// <summary>
        /// Null means the wrapper is disposed. Every member tests it before touching native code
        /// and throws ObjectDisposedException. The constructors are the only assignments shown.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Returns the field directly, without the disposal check the other members make, so it
        /// yields null after disposal.
        /// </summary>
        public override IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Constructs a <c>SmartLineTool</c>.
        /// </summary>
        public SmartLineTool()
        {
            InstanceData result, marshaledInstance;
            // The native constructor reports success through its return value and hands the new
            // object back through the out parameter.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Construct_(out marshaledInstance);
            // Checked before the handle is wrapped, so a failed construction throws instead of
            // leaving an instance that holds a handle from a failed call.
            result.ThrowIfError();
            _interopHandle = new InteropHandle(marshaledInstance);
        }

        /// <summary>
        /// Wraps a handle that already exists, without constructing a new native tool. A null
        /// handle gives an instance that every member rejects as disposed.
        /// </summary>
        internal SmartLineTool(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// One bit per tool property, using bits 7 through 20. SfInputImage is 1 &lt;&lt; 7 = 128
        /// and SfVerificationResults is 1 &lt;&lt; 20 = 1,048,576; no lower bits are defined in
        /// this class. Flags combine with |, so SfInputImage | SfRegion = 128 + 256 = 384. The
        /// shifts are evaluated as int and then widened to long, which stays exact up to 1 &lt;&lt;
        /// 30; a shift of 31 or more would need 1L.
        /// </summary>
        public const long SfInputImage = 1 << 7;
        public const long SfRegion = 1 << 8;
        public const long SfInputImageMask = 1 << 9;
        public const long SfInputImageMaskOffsetX = 1 << 10;
        public const long SfInputImageMaskOffsetY = 1 << 11;
        public const long SfCurrentRecordEnable = 1 << 12;
        public const long SfLastRunRecordEnable = 1 << 13;
        public const long SfLastRunRecordDiagEnable = 1 << 14;
        public const long SfResults = 1 << 15;
        public const long SfLineMaxOperator = 1 << 16;
        public const long SfSegmentOperator = 1 << 17;
        public const long SfLineSelectorOperator = 1 << 18;
        public const long SfSelectedTrainingData = 1 << 19;
        public const long SfVerificationResults = 1 << 20;

        /// <summary> The mask editor form's names of the state flags above. </summary>
        public new static class ChangedStateFlags
        {
            public const long InputImage = SfInputImage;
            public const long InputImageMask = SfInputImageMask;
            public const long InputImageMaskOffsetX = SfInputImageMaskOffsetX;
            public const long InputImageMaskOffsetY = SfInputImageMaskOffsetY;
        }

        /// <summary>
        /// P/Invoke declarations for the native library. Without an EntryPoint, DllImport binds
        /// each declaration to the export of the same name, so these method names must match the
        /// exports exactly. The long suffixes encode the native signature and keep overloads apart.
        /// Every function returns an InstanceData status, and results come back through out
        /// parameters.
        /// </summary>
        private class InteropSupport
        {
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Construct_(out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets the input image of the ELC tool.
            /// </summary>
            /// <value>The input image of the ELC tool.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_InputImage(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets the mask of the input image or logical 'and'ed with
            /// the region.
            /// </summary>
            /// <value>The mask of the input image, or null if there is
            /// no mask.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_InputImageMask(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets an X offset to specify the origin of the mask.
            /// </summary>
            /// <value>The X offset of the origin of the mask relative to the
            /// input image. Can be positive or negative.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_InputImageMaskOffsetX(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// Gets or sets a Y offset to specify the origin of the mask.
            /// </summary>
            /// <value>The Y offset of the origin of the mask relative to the
            /// input image. Can be positive or negative.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_InputImageMaskOffsetY(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// Gets or sets the region which defines the portion of the image in
            /// which to perform the ELC operation.
            /// </summary>
            /// <value>The region of the image which defines the search area of
            /// the ELC operation.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Region(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets which information the tool should record in the
            /// current record.
            /// </summary>
            /// <value>A <see cref="SmartLineCurrentRecordConstants"/> which
            /// specifies which information the tool should record in the
            /// current record.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_CurrentRecordEnable(IntPtr instance, out SmartLineCurrentRecordConstants _OutResult_);

            /// <summary>
            /// Gets or sets which information the ELC tool should record in the
            /// diagnostics portion of the last-run record. The diagnostics
            /// portion of the last-run record contains special debug information
            /// related to the operation of the ELC tool.
            /// </summary>
            /// <value>A SmartLineLastRunRecordDiagConstants which specifies which
            /// information the ELC tool should record in the diagnostics
            /// portion of the last-run record.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_LastRunRecordDiagEnable(IntPtr instance, out SmartLineLastRunRecordDiagConstants _OutResult_);

            /// <summary>
            /// Gets or sets which information the ELC tool should record in the
            /// last-run record.
            /// </summary>
            /// <value>A SmartLineLastRunRecordConstants which specifies which
            /// information the ELC tool should record in the last-run
            /// record.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_LastRunRecordEnable(IntPtr instance, out SmartLineLastRunRecordConstants _OutResult_);

            /// <summary>
            /// Gets or sets the Line Max Operator used by the SmartLine Tool.
            /// </summary>
            /// <value>An operator that is used to run the LineMax part of SmartLine.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_LineMaxOperator(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets the Segment Operator used by the SmartLine Tool.
            /// </summary>
            /// <value>An Segment Operator that is used to find the Segment
            /// part of SmartLine tool.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_SegmentOperator(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets the SmartLine Selector Operator used by the SmartLine Tool.
            /// </summary>
            /// <value>An operator that is used to run the SmartLine Selector
            /// part of SmartLine.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_LineSelectorOperator(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets the results of the ELC operation.
            /// </summary>
            /// <value>The results of the ELC operation, or null if the tool has not
            /// been run or did not find the features.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Results(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets or sets the train data to be used by the tool when it is run.
            /// </summary>
            /// <value>The train data to be used by the tool when it is run.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_SelectedTrainingData(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Gets the verification results of the ELC operation.
            /// </summary>
            /// <value>The verification results of the ELC operation, or null if the tool has not
            /// been run or did not find the features.</value>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_VerificationResults(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Marshaled as a one-byte bool (I1). Without the attribute, the runtime marshals bool
            /// as a four-byte Win32 BOOL, which would not match a one-byte native value. The same
            /// holds for every I1 parameter below.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Inputs(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// The name comes back as a raw pointer and is turned into a string by
            /// Conversion.GetString in the Name getter. ID and ToString use the same pattern.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Outputs(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_RunStatus(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_ID(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_Parent(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Get_ChangedEventSuspended(IntPtr instance, out int _OutResult_);

            /// <summary>
            /// Gets or sets the input image of the ELC tool.
            /// </summary>
            /// <param name="value">The input image of the ELC tool.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_InputImage(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets the mask of the input image or logical 'and'ed with
            /// the region.
            /// </summary>
            /// <param name="value">The mask of the input image, or null if there is
            /// no mask.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_InputImageMask(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets an X offset to specify the origin of the mask.
            /// </summary>
            /// <param name="value">The X offset of the origin of the mask relative to the
            /// input image. Can be positive or negative.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_InputImageMaskOffsetX(IntPtr instance, int value);

            /// <summary>
            /// Gets or sets a Y offset to specify the origin of the mask.
            /// </summary>
            /// <param name="value">The Y offset of the origin of the mask relative to the
            /// input image. Can be positive or negative.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_InputImageMaskOffsetY(IntPtr instance, int value);

            /// <summary>
            /// Gets or sets the region which defines the portion of the image in
            /// which to perform the ELC operation.
            /// </summary>
            /// <param name="value">The region of the image which defines the search area of
            /// the ELC operation.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_Region(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets which information the tool should record in the
            /// current record.
            /// </summary>
            /// <param name="value">A <see cref="SmartLineCurrentRecordConstants"/> which specifies which
            /// information the tool should record in the current record.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_CurrentRecordEnable(IntPtr instance, SmartLineCurrentRecordConstants value);

            /// <summary>
            /// Gets or sets which information the ELC tool should record in the
            /// diagnostics portion of the last-run record. The diagnostics
            /// portion of the last-run record contains special debug information
            /// related to the operation of the ELC tool.
            /// </summary>
            /// <param name="value">A SmartLineLastRunRecordDiagConstants which specifies which
            /// information the ELC tool should record in the diagnostics
            /// portion of the last-run record.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_LastRunRecordDiagEnable(IntPtr instance, SmartLineLastRunRecordDiagConstants value);

            /// <summary>
            /// Gets or sets which information the ELC tool should record in the
            /// last-run record.
            /// </summary>
            /// <param name="value">A SmartLineLastRunRecordConstants which specifies which
            /// information the ELC tool should record in the last-run
            /// record.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_LastRunRecordEnable(IntPtr instance, SmartLineLastRunRecordConstants value);

            /// <summary>
            /// Gets or sets the Line Max Operator used by the SmartLine Tool.
            /// </summary>
            /// <param name="value">An operator that is used to run the LineMax part of SmartLine.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_LineMaxOperator(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets the Segment Operator used by the SmartLine Tool.
            /// </summary>
            /// <param name="value">An Segment Operator that is used to run the Segment
            /// part of SmartLine tool.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_SegmentOperator(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets the SmartLine Selector Operator used by the SmartLine Tool.
            /// </summary>
            /// <param name="value">An operator that is used to run the SmartLine Selector part of SmartLine.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_LineSelectorOperator(IntPtr instance, IntPtr value);

            /// <summary>
            /// Gets or sets the train data to be used by the tool when it is run.
            /// </summary>
            /// <param name="value">The train data to be used by the tool when it is run.</param>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_SelectedTrainingData(IntPtr instance, IntPtr value);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_FailOnInvalidDataBinding(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            /// <summary>
            /// The managed string is sent as null-terminated UTF-8, so a name of n characters can
            /// take more than n bytes; for example, "é" is two bytes.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_Name(IntPtr instance, [MarshalAs(UnmanagedType.LPUTF8Str)] string value);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_Enabled(IntPtr instance, [MarshalAs(UnmanagedType.I1)] bool value);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Set_Parent(IntPtr instance, IntPtr value);

            /// <summary>
            /// The train data goes by handle, and the verification status comes back through the
            /// out parameter, not the return value.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Verify_0_const_MivaNix_ELCore_TrainData_ref_(IntPtr instance, IntPtr trainData, out TrainDataVerificationStatusConstants _OutResult_);

            /// <summary>
            /// The collection goes as a handle and isForTraining as a one-byte bool. The new train
            /// data comes back through the out parameter.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_CreateTrainDataFromLastRunRecord_0_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__1_bool(IntPtr instance, IntPtr classItemToShapeAssignmentCollection, [MarshalAs(UnmanagedType.I1)] bool isForTraining, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_CreateCurrentRecord_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_CreateLastRunRecord_(IntPtr instance, out InstanceData _OutResult_);

            /// <summary>
            /// Returns only a status; no run result is passed back here.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Run_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(IntPtr instance, ToolCopyModeConstants copyMode, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_GetContainerAsILinkManager_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_CheckRunConditionsSelf_const_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_IsCheckRunConditionsDelegateToOwner_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_ResumeAndRaiseChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_SuspendChangedEvent_(IntPtr instance);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_ToString_(IntPtr instance, out IntPtr _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfInputImage(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfRegion(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfInputImageMask(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfInputImageMaskOffsetX(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfInputImageMaskOffsetY(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfCurrentRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfLastRunRecordEnable(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfLastRunRecordDiagEnable(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfResults(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfLineMaxOperator(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfSegmentOperator(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfLineSelectorOperator(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfSelectedTrainingData(out long _OutResult_);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_Member_Get_SfVerificationResults(out long _OutResult_);

            /// <summary>
            /// The callback delegate is marshaled to a native function pointer that the library
            /// keeps after Subscribe returns. The managed delegate must therefore stay reachable
            /// for as long as the subscription lives, which is why each event class below holds it
            /// in a field. The subscriber ID and the releaseGCHandle pointer are handed through
            /// from InteropEventHandler unchanged.
            /// </summary>
            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_ChangedEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineToolChangedEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_ChangedEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_RanEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineToolRanEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_RanEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_RunningEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineToolRunningEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_RunningEvent_Unsubscribe(IntPtr instance, long subscriberId);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_NameChangingEvent_Subscribe(IntPtr instance, long subscriberId, SmartLineToolNameChangingEventCallback callback, IntPtr releaseGCHandle);

            [DllImport("MivaNix.SmartLine.ffi.dll")]
            public static extern InstanceData MivaNix_SmartLine_SmartLineTool_NameChangingEvent_Unsubscribe(IntPtr instance, long subscriberId);

            public class ChangedEvent : InteropEventHandler<ChangedEventArgs>
            {
                /// <summary>
                /// Kept in a field instead of being created per call. The native side stores the
                /// function pointer made from this delegate, and if the delegate were collected,
                /// the next native event would call into freed memory. Holding one instance per
                /// handler object also means every Subscribe passes the same pointer.
                /// </summary>
                private SmartLineToolChangedEventCallback callback;

                public ChangedEvent()
                    : base()
                {
                    // Both native pointers are wrapped as managed objects before Raise, so
                    // handlers receive a sender and a ChangedEventArgs, never InstanceData.
                    callback = new SmartLineToolChangedEventCallback(
                        (_sender, _arg0) => Raise(Conversion.GetObject<Object>(_sender), Conversion.GetObject<ChangedEventArgs>(_arg0))
                    );
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_SmartLine_SmartLineTool_ChangedEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_SmartLine_SmartLineTool_ChangedEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            /// <summary>
            /// Must match the native event's call: sender first, then the args object.
            /// </summary>
            public delegate void SmartLineToolChangedEventCallback(InstanceData sender, [Out]InstanceData arg0);

            public class RanEvent : InteropEventHandler<EventArgs>
            {
                private SmartLineToolRanEventCallback callback;

                public RanEvent()
                    : base()
                {
                    // The native Ran event passes only the sender, so handlers receive
                    // EventArgs.Empty.
                    callback = new SmartLineToolRanEventCallback(
                        (_sender) => Raise(Conversion.GetObject<Object>(_sender), EventArgs.Empty)
                    );
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_SmartLine_SmartLineTool_RanEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_SmartLine_SmartLineTool_RanEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public delegate void SmartLineToolRanEventCallback(InstanceData sender);

            public class RunningEvent : InteropEventHandler<EventArgs>
            {
                private SmartLineToolRunningEventCallback callback;

                public RunningEvent()
                    : base()
                {
                    // Like Ran, the native Running event passes only the sender, so handlers
                    // receive EventArgs.Empty.
                    callback = new SmartLineToolRunningEventCallback(
                        (_sender) => Raise(Conversion.GetObject<Object>(_sender), EventArgs.Empty)
                    );
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_SmartLine_SmartLineTool_RunningEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_SmartLine_SmartLineTool_RunningEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public delegate void SmartLineToolRunningEventCallback(InstanceData sender);

            public class NameChangingEvent : InteropEventHandler<CancelChangingStringEventArgs>
            {
                private SmartLineToolNameChangingEventCallback callback;

                public NameChangingEvent()
                    : base()
                {
                    // The args are wrapped from the native pointer, as for Changed, so handlers
                    // get a CancelChangingStringEventArgs obtained through Conversion.GetObject
                    // rather than one created here.
                    callback = new SmartLineToolNameChangingEventCallback(
                        (_sender, _arg0) => Raise(Conversion.GetObject<Object>(_sender), Conversion.GetObject<CancelChangingStringEventArgs>(_arg0))
                    );
                }

                protected override void Subscribe(IntPtr eventSource, long subscriberId, IntPtr releaseGCHandleFP)
                {
                    MivaNix_SmartLine_SmartLineTool_NameChangingEvent_Subscribe(eventSource, subscriberId, callback, releaseGCHandleFP).ThrowIfError();
                }

                protected override void Unsubscribe(IntPtr eventOwner, long subscriberId)
                {
                    MivaNix_SmartLine_SmartLineTool_NameChangingEvent_Unsubscribe(eventOwner, subscriberId).ThrowIfError();
                }
            }

            public delegate void SmartLineToolNameChangingEventCallback(InstanceData sender, [Out]InstanceData arg0);
        }

        #region Events
        #region ChangedEvent Methods

        /// <summary>
        /// The number passed to EventManager tells this tool's events apart on the same handle: 0
        /// here, 1 for Ran, 2 for Running and 3 for NameChanging. Add and remove must pass the same
        /// number. A new event needs a number that no other event of this class uses, or it would
        /// share a key with that event.
        /// </summary>
        public override event EventHandler<ChangedEventArgs> Changed
        {
            add
            {
                // Events test the handle too, so subscribing after disposal throws here instead of
                // reaching EventManager with a null handle.
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Only add names the bridge type, InteropSupport.ChangedEvent. Remove identifies
                // the subscription by handle, event number and handler alone.
                EventManager.Subscribe<ChangedEventArgs, InteropSupport.ChangedEvent>(Handle, 0, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Uses number 0 to match the add above; with any other number this handler would
                // not be found.
                EventManager.Unsubscribe<ChangedEventArgs>(Handle, 0, value);
            }
        } //Changed

        #endregion
        #region RanEvent Methods

        public override event EventHandler<EventArgs> Ran
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Number 1 identifies Ran for this handle; the remove accessor below must pass the
                // same number.
                EventManager.Subscribe<EventArgs, InteropSupport.RanEvent>(Handle, 1, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<EventArgs>(Handle, 1, value);
            }
        } //Ran

        #endregion
        #region RunningEvent Methods

        public override event EventHandler<EventArgs> Running
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Number 2 identifies Running for this handle; add and remove must agree on it.
                EventManager.Subscribe<EventArgs, InteropSupport.RunningEvent>(Handle, 2, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<EventArgs>(Handle, 2, value);
            }
        } //Running

        #endregion
        #region NameChangingEvent Methods

        public override event EventHandler<CancelChangingStringEventArgs> NameChanging
        {
            add
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Number 3 identifies NameChanging for this handle; add and remove must agree on
                // it.
                EventManager.Subscribe<CancelChangingStringEventArgs, InteropSupport.NameChangingEvent>(Handle, 3, value);
            }
            remove
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                EventManager.Unsubscribe<CancelChangingStringEventArgs>(Handle, 3, value);
            }
        } //NameChanging

        #endregion
        #endregion

        #region Properties

        #region InputImage Methods

        /// <summary>
        /// Gets or sets the input image of the ELC tool.
        /// </summary>
        /// <value>The input image of the ELC tool.</value>
        public IImage InputImage
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_InputImage(Conversion.ToHandle(this), out marshaledInstance);
                // Checked before the out instance is used, so a failed native call throws rather
                // than returning whatever the out parameter holds. Every getter below follows this
                // order.
                result.ThrowIfError();
                return Conversion.GetObject<IImage>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The image is passed by handle with no null or type check on the managed side.
                // Anything the native side rejects comes back as an exception from ThrowIfError.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_InputImage(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region InputImageMask Methods

        /// <summary>
        /// Gets or sets the mask of the input image or logical 'and'ed with
        /// the region.
        /// </summary>
        /// <value>The mask of the input image, or null if there is
        /// no mask.</value>
        public Image8Grey InputImageMask
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_InputImageMask(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<Image8Grey>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The mask is passed by handle like the image. The managed side does not check
                // that it fits the image or the offsets below.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_InputImageMask(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region InputImageMaskOffsetX Methods

        /// <summary>
        /// Gets or sets an X offset to specify the origin of the mask.
        /// </summary>
        /// <value>The X offset of the origin of the mask relative to the
        /// input image. Can be positive or negative.</value>
        public Int32 InputImageMaskOffsetX
        {
            // Any Int32 passes through unchanged, including negative values. For example, X = 10
            // with Y = -4 places the mask origin at image column 10, row -4.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                Int32 marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_InputImageMaskOffsetX(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Forwarded without a range check; limits, if any, are enforced natively and
                // surface through ThrowIfError.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_InputImageMaskOffsetX(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region InputImageMaskOffsetY Methods

        /// <summary>
        /// Gets or sets a Y offset to specify the origin of the mask.
        /// </summary>
        /// <value>The Y offset of the origin of the mask relative to the
        /// input image. Can be positive or negative.</value>
        public Int32 InputImageMaskOffsetY
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                Int32 marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_InputImageMaskOffsetY(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Forwarded without a range check, like the X offset.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_InputImageMaskOffsetY(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region Region Methods

        /// <summary>
        /// Gets or sets the region which defines the portion of the image in
        /// which to perform the ELC operation.
        /// </summary>
        /// <value>The region of the image which defines the search area of
        /// the ELC operation.</value>
        public IRegion Region
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Region(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<IRegion>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The region goes by handle with no managed check on its placement against the
                // image or the mask.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_Region(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region CurrentRecordEnable Methods

        /// <summary>
        /// Gets or sets which information the tool should record in the
        /// current record.
        /// </summary>
        /// <value>A <see cref="SmartLineCurrentRecordConstants"/> which
        /// specifies which information the tool should record in the
        /// current record.</value>
        public SmartLineCurrentRecordConstants CurrentRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                SmartLineCurrentRecordConstants marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_CurrentRecordEnable(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The enum goes by value as its underlying integer. The managed side does not
                // check that it is a defined member or combination.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_CurrentRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region LastRunRecordDiagEnable Methods

        /// <summary>
        /// Gets or sets which information the ELC tool should record in the
        /// diagnostics portion of the last-run record. The diagnostics
        /// portion of the last-run record contains special debug information
        /// related to the operation of the ELC tool.
        /// </summary>
        /// <value>A SmartLineLastRunRecordDiagConstants which specifies which
        /// information the ELC tool should record in the diagnostics
        /// portion of the last-run record.</value>
        public SmartLineLastRunRecordDiagConstants LastRunRecordDiagEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                SmartLineLastRunRecordDiagConstants marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_LastRunRecordDiagEnable(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Passed by value without a managed check, like CurrentRecordEnable.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_LastRunRecordDiagEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region LastRunRecordEnable Methods

        /// <summary>
        /// Gets or sets which information the ELC tool should record in the
        /// last-run record.
        /// </summary>
        /// <value>A SmartLineLastRunRecordConstants which specifies which
        /// information the ELC tool should record in the last-run
        /// record.</value>
        public SmartLineLastRunRecordConstants LastRunRecordEnable
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                SmartLineLastRunRecordConstants marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_LastRunRecordEnable(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Passed by value without a managed check, like CurrentRecordEnable.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_LastRunRecordEnable(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region LineMaxOperator Methods

        /// <summary>
        /// Gets or sets the Line Max Operator used by the SmartLine Tool.
        /// </summary>
        /// <value>An operator that is used to run the LineMax part of SmartLine.</value>
        public MivaNix.LineMax.LineMaxOperator LineMaxOperator
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_LineMaxOperator(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                // Converted with Conversion.GetObject on every read, from whatever operator the
                // native tool holds at that moment.
                return Conversion.GetObject<MivaNix.LineMax.LineMaxOperator>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The operator is exchanged by handle. Reading the property afterwards goes back
                // to native code instead of returning a cached value.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_LineMaxOperator(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region SegmentOperator Methods

        /// <summary>
        /// Gets or sets the Segment Operator used by the SmartLine Tool.
        /// </summary>
        /// <value>An Segment Operator that is used to find the Segment
        /// part of SmartLine tool.</value>
        public SmartLineSegmentOperator SegmentOperator
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_SegmentOperator(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<SmartLineSegmentOperator>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Exchanged by handle, like LineMaxOperator.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_SegmentOperator(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region LineSelectorOperator Methods

        /// <summary>
        /// Gets or sets the SmartLine Selector Operator used by the SmartLine Tool.
        /// </summary>
        /// <value>An operator that is used to run the SmartLine Selector
        /// part of SmartLine.</value>
        public SmartLineLineSelectorOperator LineSelectorOperator
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_LineSelectorOperator(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<SmartLineLineSelectorOperator>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Exchanged by handle, like LineMaxOperator.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_LineSelectorOperator(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region Results Methods

        /// <summary>
        /// Gets the results of the ELC operation.
        /// </summary>
        /// <value>The results of the ELC operation, or null if the tool has not
        /// been run or did not find the features.</value>
        public SmartLineResults Results
        {
            // Read-only here. The value changes through native calls such as Run, not through this
            // wrapper.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Results(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<SmartLineResults>(marshaledInstance);
            }
        }

        #endregion
        #region SelectedTrainingData Methods

        /// <summary>
        /// Gets or sets the train data to be used by the tool when it is run.
        /// </summary>
        /// <value>The train data to be used by the tool when it is run.</value>
        public SmartLineTrainData SelectedTrainingData
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_SelectedTrainingData(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<SmartLineTrainData>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // The train data goes by handle. Nothing on the managed side checks that it suits
                // the current operators.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_SelectedTrainingData(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region VerificationResults Methods

        /// <summary>
        /// Gets the verification results of the ELC operation.
        /// </summary>
        /// <value>The verification results of the ELC operation, or null if the tool has not
        /// been run or did not find the features.</value>
        public SmartLineVerificationResults VerificationResults
        {
            // Read-only here. Verify is the call documented to update it.
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_VerificationResults(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<SmartLineVerificationResults>(marshaledInstance);
            }
        }

        #endregion
        #region FailOnInvalidDataBinding Methods

        /// <summary>
        /// Overrides the ToolBase member by forwarding to the native tool; no state is kept on the
        /// managed side.
        /// </summary>
        public override Boolean FailOnInvalidDataBinding
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                Boolean marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_FailOnInvalidDataBinding(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_FailOnInvalidDataBinding(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region Inputs Methods

        /// <summary>
        /// Read-only. The collection is fetched from native code on every read.
        /// </summary>
        public override ToolPinTrackingCollection Inputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Inputs(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(marshaledInstance);
            }
        }

        #endregion
        #region Name Methods

        public override String Name
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                IntPtr marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Name(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return Conversion.GetString(marshaledResult);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Forwarded with no managed check for null or empty; the declaration marshals it
                // as UTF-8.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_Name(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region Outputs Methods

        /// <summary>
        /// Read-only, and fetched from native code on every read, like Inputs.
        /// </summary>
        public override ToolPinTrackingCollection Outputs
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Outputs(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<ToolPinTrackingCollection>(marshaledInstance);
            }
        }

        #endregion
        #region RunStatus Methods

        /// <summary>
        /// Read-only. It is fetched from native code on every read, so a value taken before Run
        /// does not follow later runs.
        /// </summary>
        public override IRunStatus RunStatus
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_RunStatus(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<IRunStatus>(marshaledInstance);
            }
        }

        #endregion
        #region Enabled Methods

        public override Boolean Enabled
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                Boolean marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Enabled(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                // Forwarded to the native tool; no enabled state is kept on the managed side.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_Enabled(Conversion.ToHandle(this), value).ThrowIfError();
            }
        }

        #endregion
        #region ID Methods

        /// <summary>
        /// Read-only; there is no setter export for the ID.
        /// </summary>
        public override String ID
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                IntPtr marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_ID(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return Conversion.GetString(marshaledResult);
            }
        }

        #endregion
        #region Parent Methods

        public override global::Cognex.Rbbt.IObject Parent
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result, marshaledInstance;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_Parent(Conversion.ToHandle(this), out marshaledInstance);
                result.ThrowIfError();
                return Conversion.GetObject<global::Cognex.Rbbt.IObject>(marshaledInstance);
            }
            set
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                
                // The parent is passed by its handle; the getter returns it typed only as IObject.
                InteropSupport.MivaNix_SmartLine_SmartLineTool_Set_Parent(Conversion.ToHandle(this), Conversion.ToHandle(value)).ThrowIfError();
            }
        }

        #endregion
        #region ChangedEventSuspended Methods

        /// <summary>
        /// Read-only; there is no setter export. The value comes back from native code as an Int32.
        /// </summary>
        public override Int32 ChangedEventSuspended
        {
            get
            {
                if (_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }

                InstanceData result;
                Int32 marshaledResult;
                result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Get_ChangedEventSuspended(Conversion.ToHandle(this), out marshaledResult);
                result.ThrowIfError();
                return marshaledResult;
            }
        }

        #endregion
        #endregion

        #region Methods

        #region Verify Methods

        /// <summary>
        /// Updates the verification results by comparing the tool's results to the
        /// actual results (ground truth) specified in the SmartLine TrainData.
        /// </summary>
        /// <param name="trainData">The train data the ground truth is stored in.</param>
        /// <remarks>
        /// The Verify Record will contain the verification results after the verification.
        /// </remarks>
        public TrainDataVerificationStatusConstants Verify(TrainData trainData)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result;
            TrainDataVerificationStatusConstants marshaledResult;
            // Accepts any TrainData, not only SmartLineTrainData. The managed side checks neither
            // type nor null, and a rejected argument comes back as an exception. The status is
            // returned only after ThrowIfError passes.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_Verify_0_const_MivaNix_ELCore_TrainData_ref_(Conversion.ToHandle(this), Conversion.ToHandle(trainData), out marshaledResult);
            result.ThrowIfError();
            return marshaledResult;
        }

        #endregion
        #region CreateTrainDataFromLastRunRecord Methods

        /// <summary>
        /// Creates SmartLineTrainData from the LastRunRecord.
        /// </summary>
        /// <param name="isForTraining">If false, training is not possible with the resulting data.</param>
        /// <returns>The created SmartLine train data.</returns>
        public SmartLineTrainData CreateTrainDataFromLastRunRecord(ClassItemToShapeAssignmentCollection classItemToShapeAssignmentCollection, Boolean isForTraining)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            // Per the summary, this reads the last-run record, so the result depends on the most
            // recent run of this instance. The collection is passed by handle without a managed
            // null check.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_CreateTrainDataFromLastRunRecord_0_std_shared_ptr_MivaNix_ELCore_ClassItemToShapeAssignmentCollection__1_bool(Conversion.ToHandle(this), Conversion.ToHandle(classItemToShapeAssignmentCollection), isForTraining, out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<SmartLineTrainData>(marshaledInstance);
        }

        #endregion
        #region CreateCurrentRecord Methods

        /// <summary>
        /// Creates a record consisting of deep copies of all the records marked
        /// current in the tool at the time of the call.  The record may include
        /// proper subsets of all of the following records present in the tool:
        /// Clear Record,
        /// Display Static Record,
        /// Display Actual Record,
        /// and/or Display Verify Record.
        /// </summary>
        /// <returns>A deep copy of the present Current Record.</returns>
        public override Record CreateCurrentRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            // The record is built natively at the moment of the call. Later changes to the tool
            // are not reflected in the returned object unless it is created again.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_CreateCurrentRecord_(Conversion.ToHandle(this), out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(marshaledInstance);
        }

        #endregion
        #region CreateLastRunRecord Methods

        /// <summary>
        /// Gets a record consisting of deep copies of all the records marked
        /// current in the tool at the time of the <see cref="Run"/>.  The
        /// record may include proper subsets of all of the following records
        /// present in the tool: Clear Record,
        /// Display Static Record,
        /// Display Actual Record,
        /// and/or Display Verify Record.
        /// </summary>
        /// <returns>A deep copy of the present Current Record.</returns>
        public override Record CreateLastRunRecord()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            // Built from the record kept at the last run, not from the tool's present settings.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_CreateLastRunRecord_(Conversion.ToHandle(this), out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<Record>(marshaledInstance);
        }

        #endregion
        #region Run Methods

        /// <summary>
        /// Runs the SmartLine Tool.
        /// </summary>
        /// <remarks>
        /// To run, all inputs must be non-null and the tool must be trained.
        /// When <c>Run</c> is called, the tool's outputs are updated.  If the tool finds
        /// the feature, its FeatureFound output is set to True.
        /// Otherwise, FeatureFound is set to False.
        /// </remarks>
        public override void Run()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Run has no out value, so a failed run surfaces only as the exception from
            // ThrowIfError. Results and the other outputs are read afterwards through their
            // properties.
            InteropSupport.MivaNix_SmartLine_SmartLineTool_Run_(Conversion.ToHandle(this)).ThrowIfError();
        }

        #endregion
        #region CopyBase Methods

        /// <summary>
        /// Returns a copy of the specified tool.
        /// </summary>
        /// <param name="copyMode">A <c>ToolCopyModeConstants</c> specifying the
        /// copy mode that should be employed in the copy operation.</param>
        /// <returns>A copy of the tool.</returns>
        public override ITool CopyBase(ToolCopyModeConstants copyMode)
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            // The copy comes back typed as ITool; callers cast it to SmartLineTool to reach its
            // own members.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_CopyBase_0_MivaNix_ToolCopyModeConstantsconst_(Conversion.ToHandle(this), copyMode, out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<ITool>(marshaledInstance);
        }

        #endregion
        #region GetContainerAsILinkManager Methods

        /// <summary>
        /// Returns a reference to this object as an ILinkManager instance.
        /// </summary>
        public override ILinkManager GetContainerAsILinkManager()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_GetContainerAsILinkManager_const_(Conversion.ToHandle(this), out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<ILinkManager>(marshaledInstance);
        }

        #endregion
        #region CheckRunConditionsSelf Methods

        /// <summary>
        /// Checks conditions necessary for run, and throws an exception if troublesome.
        /// </summary>
        public override void CheckRunConditionsSelf()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Returns nothing; a failed check surfaces only as the exception thrown by
            // ThrowIfError.
            InteropSupport.MivaNix_SmartLine_SmartLineTool_CheckRunConditionsSelf_const_(Conversion.ToHandle(this)).ThrowIfError();
        }

        #endregion
        #region IsCheckRunConditionsDelegateToOwner Methods

        /// <summary>
        /// Indicates whether the owner should be responsible for checking run conditions
        /// prior to the run, or whether individual tools should do the check
        /// themselves.
        /// </summary>
        public override Boolean IsCheckRunConditionsDelegateToOwner()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result;
            Boolean marshaledResult;
            // The answer is marshaled as a one-byte bool, matching the I1 declaration.
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_IsCheckRunConditionsDelegateToOwner_const_(Conversion.ToHandle(this), out marshaledResult);
            result.ThrowIfError();
            return marshaledResult;
        }

        #endregion
        #region ResumeAndRaiseChangedEvent Methods

        /// <summary>
        /// Resumes firing the Changed event.
        /// </summary>
        /// <remarks>
        /// If the number of suspension requests equals the number of
        /// resumption requests, the <see cref="ToolBase.Changed"/> event will
        /// be raised to ensure that no model changes are missed.
        /// </remarks>
        public override void ResumeAndRaiseChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Must be paired with an earlier SuspendChangedEvent. Per the remarks, after two
            // Suspend calls the first Resume leaves one suspension pending and raises nothing. The
            // second balances the counts and raises Changed.
            InteropSupport.MivaNix_SmartLine_SmartLineTool_ResumeAndRaiseChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        #endregion
        #region SuspendChangedEvent Methods

        /// <summary>
        /// Suspends firing the <see cref="Changed"/> event.
        /// </summary>
        public override void SuspendChangedEvent()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // Every call needs a matching ResumeAndRaiseChangedEvent, or the suspension and
            // resumption counts stay unequal and Changed is not raised.
            InteropSupport.MivaNix_SmartLine_SmartLineTool_SuspendChangedEvent_(Conversion.ToHandle(this)).ThrowIfError();
        }

        #endregion
        #region GetTypeMeta Methods

        public override global::MivaNix.Meta.TypeMeta GetTypeMeta()
        {
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result, marshaledInstance;
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_GetTypeMeta_const_(Conversion.ToHandle(this), out marshaledInstance);
            result.ThrowIfError();
            return Conversion.GetObject<global::MivaNix.Meta.TypeMeta>(marshaledInstance);
        }

        #endregion
        #region ToString Methods

        public override String ToString()
        {
            // Unlike Object.ToString, this throws ObjectDisposedException once the handle is null.
            // Logging or debugger display of a disposed tool throws as well.
            if (_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            InstanceData result;
            IntPtr marshaledResult;
            result = InteropSupport.MivaNix_SmartLine_SmartLineTool_ToString_(Conversion.ToHandle(this), out marshaledResult);
            result.ThrowIfError();
            return Conversion.GetString(marshaledResult);
        }

        #endregion

        #endregion
        #region Overridden Object Methods
        public override Int32 GetHashCode()
        {
            // Uses the Handle property, which returns the same field that the other members test.
            if (Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            // The hash is taken from the native address, so two wrappers over the same native
            // object hash alike.
            return Handle.Address.GetHashCode();
        }

        public override Boolean Equals(Object obj)
        {
            if (obj == null)
            {
                // Null is never equal, and it is rejected before GetHashCode would be called on
                // it.
                return false;
            }

            // Only another SmartLineTool can be equal, and only when both wrap the same native
            // address. A disposed instance on either side throws ObjectDisposedException.
            SmartLineTool other = obj as SmartLineTool;
            if (((object) other) == null)
            {
                return false;
            }

            if (Handle == null || other.Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }

            return Handle.Address.Equals(other.Handle.Address);
        }

        public static Boolean operator ==(SmartLineTool a, SmartLineTool b)
        {
            // The cast to object keeps the null test from calling this operator again and
            // recursing. Two nulls are equal, and a null a with a non-null b is not. A null b
            // reaches Equals, which returns false.
            if (((object) a) == null)
            {
                return (((object) b) == null);
            }

            return a.Equals((object)b);
        }

        public static Boolean operator !=(SmartLineTool a, SmartLineTool b)
        {
            // Defined through == so the two operators cannot disagree.
            return !(a == b);
        }
        #endregion
    }

}
