/*
 * Builds Record wrappers in four ways: a default native construct, a full-field construct, the
 * same construct plus an IRecordConstructor and an int of flags, and an internal wrap of a handle
 * obtained elsewhere. The three public constructors share one sequence. Each calls the native
 * constructor, checks its status with ThrowIfError, and only then stores the returned instance as
 * the interop handle.
 */
using System;
using Cognex.Rbbt;
using Cognex.Rbbt.Interop;

namespace MivaNix
{
    #region Constructors
    public sealed partial class Record : ChangedEventShareableBase
    {
        /// <summary>Creates a Record with default parameters.</summary>
        public Record()
        {
            InstanceData ret;
            InstanceData __InstanceOut;
            ret = InteropSupport.MivaNix_Record_Construct_(out __InstanceOut);
            ret.ThrowIfError();
            // The handle is stored only after the status check passes, so a failed construct
            // throws before any handle is attached.
            _interopHandle = new InteropHandle(__InstanceOut);
        }

        /// <remarks>Generated from constructor <c>Cognex::Vision::Record::Record(const std::string&amp;, const rttr::type&amp;, Cognex::Vision::RecordUsageConstants, bool, const rttr::variant&amp;, const std::string&amp;)</c>.</remarks>
        public Record(string recordKey, System.Type contentType, RecordUsageConstants recordUsage, bool contentMutable, object content, string annotation)
        {
            // Content is converted up front, and the list holds every variant that must be
            // released after the native call.
            var interopSymbols = new System.Collections.Generic.List<InteropVariant> { content.ToInteropVariant() };

            InstanceData ret;
            InstanceData __InstanceOut;
            ret = InteropSupport.MivaNix_Record_Construct_0_const_std_string_ref__1_const_rttr_type_ref__2_MivaNix_RecordUsageConstants_3_bool_4_const_rttr_variant_ref__5_const_std_string_ref_(recordKey, contentType.ToTypeId(), recordUsage, contentMutable, interopSymbols[0], annotation, out __InstanceOut);

            // Free up memory
            interopSymbols.ForEach(Conversion.FreeInteropVariant);

            // Runs after the variants are freed, so a failing status does not leave them
            // allocated.
            ret.ThrowIfError();
            _interopHandle = new InteropHandle(__InstanceOut);
        }

        /// <remarks>Generated from constructor <c>Cognex::Vision::Record::Record(const std::string&amp;, const rttr::type&amp;, Cognex::Vision::RecordUsageConstants, bool, const rttr::variant&amp;, const std::string&amp;, std::shared_ptr&lt;Cognex::Vision::IRecordConstructor&gt;, int)</c>.</remarks>
        public Record(string recordKey, System.Type contentType, RecordUsageConstants recordUsage, bool contentMutable, object content, string annotation, MivaNix.IRecordConstructor constructor, int flags)
        {
            var interopSymbols = new System.Collections.Generic.List<InteropVariant> { content.ToInteropVariant() };

            InstanceData ret;
            InstanceData __InstanceOut;
            // The constructor argument is passed as its native handle, obtained by casting it to
            // IObject and calling ToHandle.
            ret = InteropSupport.MivaNix_Record_Construct_0_const_std_string_ref__1_const_rttr_type_ref__2_MivaNix_RecordUsageConstants_3_bool_4_const_rttr_variant_ref__5_const_std_string_ref__6_std_shared_ptr_MivaNix_IRecordConstructor__7_int32_t(recordKey, contentType.ToTypeId(), recordUsage, contentMutable, interopSymbols[0], annotation, ((IObject)constructor).ToHandle(), flags, out __InstanceOut);

            // Free up memory
            interopSymbols.ForEach(Conversion.FreeInteropVariant);

            ret.ThrowIfError();
            _interopHandle = new InteropHandle(__InstanceOut);
        }

        /// <summary>Creates a Record around an existing interop handle.</summary>
        internal Record(InteropHandle handle)
        {
            // No native call or status check happens here. The caller supplies a handle that
            // already refers to a native record.
            _interopHandle = handle;
        }
    }
    #endregion
}
