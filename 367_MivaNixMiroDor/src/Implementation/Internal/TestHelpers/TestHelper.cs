/*
 * Builds native OCR result objects from managed inputs for tests, and wraps a native helper
 * instance reached through its interop handle. Every factory follows the same path: managed
 * arguments become native handles through Conversion.ToHandle, a P/Invoke call writes the new
 * object into an out InstanceData, the returned status goes through ThrowIfError, and only then is
 * the out value wrapped with Conversion.GetObject. The factories build on each other: class
 * results feed character results, which combine with lines into an OCRResult. Instance members
 * work on the handle given to the internal constructor, and identity is the native address.
 */
#pragma warning restore CA1034 // 'DictionaryOfStringCollectionPtr.SettingsCollection' should not be nested

using System;
using Cognex.Rbbt.Interop;
using MivaNix.Meta;
namespace MivaNix.MiroDor.Implementation.Internal.TestHelpers
{
    /// <summary>
    /// Helper functions that can only be defined in C++.
    /// </summary>
    public sealed class TestHelper : ShareableBase, Cognex.Rbbt.IObject
    {
        /////********************************************************************
        ////// Underlying implementation handle
        /////     Handle to the instance on the unmanaged heap
        private InteropHandle _interopHandle;
        /////********************************************************************
        public override IInteropHandle Handle => _interopHandle;

        /// *************************************************************
        /// ******** Constructors and Destructor                  *******
        /// *************************************************************
        internal TestHelper(InteropHandle handle)
        {
            // The handle is stored without a null check. Because the constructor is internal, only
            // this assembly can create wrappers. GetTypeMeta and ToString test the field for null
            // before each native call, and GetHashCode tests the Handle property.
            _interopHandle = handle;
        }

        /// <summary>
        /// Pairs a line's text with an index collection in one native OCRLine. The indexes go
        /// across as a handle, not as copied values.
        /// </summary>
        public static OCRLine CreateOCRLine(string str, Int32Collection indexes)
        {
            // If ThrowIfError throws, execution never reaches the wrapping on the next line, so a
            // failed native call is not returned as a result.
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRLine_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Int32Collection_(str, Conversion.ToHandle(indexes), out var _OutResult_).ThrowIfError();
            // GetObject turns the out InstanceData into the managed wrapper type named here, and
            // it must match the native type the call created.
            return Conversion.GetObject<OCRLine>(_OutResult_);
        }


        /// <summary>
        /// The number of lines is fixed at exactly three. Each argument goes through
        /// Conversion.ToHandle in the order given.
        /// </summary>
        public static OCRLineCollection CreateOCRLineCollection(OCRLine first, OCRLine second, OCRLine third)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRLineCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRLine__1_std_shared_ptr_MivaNix_MiroDor_OCRLine__2_std_shared_ptr_MivaNix_MiroDor_OCRLine_(Conversion.ToHandle(first), Conversion.ToHandle(second), Conversion.ToHandle(third), out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRLineCollection>(_OutResult_);
        }


        /// <summary>
        /// The id is sent as UTF-8 and the score as a plain double, with no range check on the
        /// managed side.
        /// </summary>
        public static OCRCharacterClassResult CreateOCRCharacterClassResult(string id, double score)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterClassResult_0_const_std_string_1_const_double(id, score, out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRCharacterClassResult>(_OutResult_);
        }

        /// <summary>
        /// Takes exactly three class results, usually made with CreateOCRCharacterClassResult, and
        /// passes their handles in argument order.
        /// </summary>
        public static OCRCharacterClassResultCollection CreateOCRCharacterClassResultCollection(OCRCharacterClassResult first, OCRCharacterClassResult second, OCRCharacterClassResult third)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterClassResultCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult__1_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult__2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult_(Conversion.ToHandle(first), Conversion.ToHandle(second), Conversion.ToHandle(third), out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRCharacterClassResultCollection>(_OutResult_);
        }


        /// <summary>
        /// Builds one character from a bounding rectangle, a background score and the class
        /// collection from the helper above. All object arguments cross as handles.
        /// </summary>
        public static OCRCharacterResult CreateOCRCharacterResult(RectangleAffine boundingRectangle, double bgScore, OCRCharacterClassResultCollection ClassResults)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterResult_0_std_shared_ptr_MivaNix_RectangleAffine__1_double_2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResultCollection_(Conversion.ToHandle(boundingRectangle), bgScore, Conversion.ToHandle(ClassResults), out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRCharacterResult>(_OutResult_);
        }


        /// <summary>
        /// Takes exactly six characters, so a test result built this way has six character results.
        /// The parameter order is the handle order sent to native code.
        /// </summary>
        public static OCRCharacterResultCollection CreateOCRCharacterResultCollection(OCRCharacterResult first, OCRCharacterResult second, OCRCharacterResult third, OCRCharacterResult fourth, OCRCharacterResult fifth, OCRCharacterResult sixth)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterResultCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__1_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__3_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__4_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__5_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult_(Conversion.ToHandle(first), Conversion.ToHandle(second), Conversion.ToHandle(third), Conversion.ToHandle(fourth), Conversion.ToHandle(fifth), Conversion.ToHandle(sixth), out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRCharacterResultCollection>(_OutResult_);
        }


        /// <summary>
        /// Combines the six-character collection and the three-line collection with a pattern
        /// string sent as UTF-8, giving the top of the chain of factories.
        /// </summary>
        public static OCRResult CreateOCRResult(OCRCharacterResultCollection characterResults, OCRLineCollection lines, string matchingPattern)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRResult_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResultCollection__1_std_shared_ptr_MivaNix_MiroDor_OCRLineCollection__2_const_std_string_ref_(Conversion.ToHandle(characterResults), Conversion.ToHandle(lines), matchingPattern, out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<OCRResult>(_OutResult_);
        }

        /// <summary>
        /// Both values are plain doubles passed straight through, so this builder needs no handle
        /// conversion.
        /// </summary>
        public static OCRTrainingResult CreateOCRTrainingResult(double trainingDuration, double modelHealth)
        {
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRTrainingResult_0_double_1_double(trainingDuration, modelHealth, out var _OutResult_).ThrowIfError();

            return Conversion.GetObject<OCRTrainingResult>(_OutResult_);
        }


        /// <inheritdoc cref="Cognex.Rbbt.IObject.GetTypeMeta()"/>
        public sealed override TypeMeta GetTypeMeta()
        {
            // A null handle is reported as ObjectDisposedException, the same signal GetHashCode
            // gives, rather than a null-pointer failure inside native code.
            if (_interopHandle == null) throw new ObjectDisposedException(nameof(Handle));
            // Conversion.ToHandle(this) passes this wrapper's own native instance as the receiver
            // of the call.
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_GetTypeMeta_const_(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
            return Conversion.GetObject<TypeMeta>(_OutResult_);
        }

        /// <inheritdoc cref="Cognex.Rbbt.Interop.ShareableBase.ToString()"/>
        public sealed override string ToString()
        {
            if (_interopHandle == null) throw new ObjectDisposedException(nameof(Handle));
            InteropSupport.MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_ToString_(Conversion.ToHandle(this), out var _OutResult_).ThrowIfError();
            // This call's out value is declared as a raw IntPtr instead of InstanceData, so it is
            // read with GetString rather than GetObject.
            return Conversion.GetString(_OutResult_);
        }

        /// <summary>
        /// <para>Serves as the default hash function.</para>
        /// </summary>
        public sealed override int GetHashCode()
        {
            // Both the hash and equality come only from the native address. Two wrappers over the
            // same native instance therefore hash alike.
            if (Handle == null) throw new ObjectDisposedException(nameof(Handle));
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// <para>Determines whether the specified object is equal to the current object.</para>
        /// </summary>
        public sealed override bool Equals(object? obj)
        {
            // This type test returns false for null and for any other type. A non-null TestHelper
            // whose handle is null makes the GetHashCode call below throw ObjectDisposedException
            // instead of returning false.
            if (!(obj is TestHelper other))
                return false;
            // Equality compares native addresses, so only a TestHelper at this handle's address
            // is equal.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Two nulls compare equal. For a null on the right only, Equals runs its type test and
        /// returns false, so that case does not throw.
        /// </summary>
        public static bool operator ==(TestHelper? a, TestHelper? b)
        {
            if (a is null)
                return b is null;
            return a.Equals(b);
        }

        /// <summary>
        /// Defined as the negation of ==, so both operators always give opposite answers.
        /// </summary>
        public static bool operator !=(TestHelper? a, TestHelper? b) => !(a == b);

        /// <summary>
        /// P/Invoke declarations. No EntryPoint is given, so each method name must match the symbol
        /// exported by MivaNix.DraraRex.ffi.dll exactly. Renaming a method breaks binding at
        /// first call with EntryPointNotFoundException.
        /// </summary>
        private class InteropSupport
        {
            /// <summary>
            /// The string is marshalled as a UTF-8 pointer for the length of the call. The
            /// collection goes as the raw IntPtr from Conversion.ToHandle, and the returned
            /// InstanceData is the status the wrappers pass to ThrowIfError.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRLine_0_const_std_string_ref__1_std_shared_ptr_MivaNix_Int32Collection_([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string str, System.IntPtr indexes, out InstanceData _OutResult_);


            /// <summary>
            /// Each System.IntPtr parameter lines up with one managed argument in the same
            /// position, and a reordering here would pair handles with the wrong slots without any
            /// error.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRLineCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRLine__1_std_shared_ptr_MivaNix_MiroDor_OCRLine__2_std_shared_ptr_MivaNix_MiroDor_OCRLine_(System.IntPtr first, System.IntPtr second, System.IntPtr third, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterClassResult_0_const_std_string_1_const_double([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string id, double score, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterClassResultCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult__1_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult__2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResult_(System.IntPtr first, System.IntPtr second, System.IntPtr third, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterResult_0_std_shared_ptr_MivaNix_RectangleAffine__1_double_2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterClassResultCollection_(System.IntPtr boundingRectangle, double bgScore, System.IntPtr ClassResults, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRCharacterResultCollection_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__1_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__2_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__3_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__4_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult__5_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResult_(System.IntPtr first, System.IntPtr second, System.IntPtr third, System.IntPtr fourth, System.IntPtr fifth, System.IntPtr sixth, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRResult_0_std_shared_ptr_MivaNix_MiroDor_OCRCharacterResultCollection__1_std_shared_ptr_MivaNix_MiroDor_OCRLineCollection__2_const_std_string_ref_(System.IntPtr characterResults, System.IntPtr lines, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPUTF8Str)] string matchingPattern, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_CreateOCRTrainingResult_0_double_1_double(double trainingDuration, double modelHealth, out InstanceData _OutResult_);
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_GetTypeMeta_const_(System.IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// Unlike the other imports, the result is an out IntPtr to string data, which is why
            /// ToString reads it with GetString.
            /// </summary>
            [System.Runtime.InteropServices.DllImport("MivaNix.DraraRex.ffi.dll")]
            public static extern InstanceData MivaNix_MiroDor_Implementation_Internal_TestHelpers_TestHelper_ToString_(System.IntPtr instance, out System.IntPtr _OutResult_);
        }
    }
}
