/*
 * Wraps a native type-description object in a managed class, holding an interop handle from either
 * the public constructor, which builds the native object from a System.Type, or the internal one,
 * which adopts a handle already made. Each instance member checks the handle, passes it and any
 * arguments to its own entry point in the nested InteropSupport class, checks the returned status
 * with ThrowIfError, then converts the out result into a bool, number, string, boxed value or
 * wrapper. Object arguments become interop variants that are freed straight after the call.
 * Equality, inequality and hashing are answered by native code rather than by reference identity.
 */
#pragma warning disable CS1591
#pragma warning disable CS1592
#pragma warning disable CS1573

namespace MivaNix.Meta
{
    using Cognex.Rbbt.Interop;
    using System;
    using System.Runtime.InteropServices; // .Net Standard v2.0
    using System.Reflection; // .Net Standard v2.0

    /// <summary>
    /// Stores the complete type information for a given type.
    /// </summary>
    public sealed class TypeMeta : ShareableBase, IMemberMeta, Cognex.Rbbt.IObject
    {
        //==================================================================================================
        // Interop Runtime Interface
        //==================================================================================================

        #region Construction

        /// <summary>
        /// Handle to the native object owned by this instance.
        /// </summary>
        public override IInteropHandle Handle { get { return _interopHandle; } }
        /// <summary>
        /// Assigned only in the two constructors and never changed afterwards in this class; every
        /// instance member that tests it throws ObjectDisposedException when it is null, so a null
        /// field marks an instance with no native object behind it.
        /// </summary>
        private InteropHandle _interopHandle; // Maintains object lifetime reference to native object

        /// <summary>
        /// TypeMeta constructor.
        /// </summary>
        public TypeMeta(System.Type t)
        {
            //  construct native object.
            // returns InstanceData { native object pointer, Id }
            var __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Construct_0_const_rttr_type_ref_(Conversion.ToTypeId(t), out InstanceData __outResult__);
            // ThrowIfError runs before the handle is wrapped, so a failed native construction
            // makes the constructor throw and no InteropHandle is ever built from the out data.
            __returnValue__.ThrowIfError();

            // take ownership of  object pointer returned by native method
            _interopHandle = new InteropHandle(__outResult__);
        }


        //--------------------------------------------
        // Constructor for native Interop
        //--------------------------------------------
        internal TypeMeta(InteropHandle handle)
        {
            // Adopts the handle exactly as given, with no native call and no null test; passing
            // null yields an instance whose checked members all throw ObjectDisposedException.
            _interopHandle = handle;
        }

        #endregion

        //==================================================================================================
        // Method
        //==================================================================================================

        #region TypeMeta.Properties
        public ulong Id
        {
            // Nothing is cached on the managed side: each read of Id is a fresh native call, so
            // reading it in a loop pays that cost every time.
            get
            {
                // The test runs before Conversion.ToHandle is reached, so an instance with no
                // handle fails here and the native entry point is never called.
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                // The native function returns its status as InstanceData and the value through the
                // out parameter; both are needed, and they are handled in that order.
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_Id(Conversion.ToHandle(this), out ulong out_);
                __returnValue__.ThrowIfError();
                // out_ is returned only after the status check has passed; if ThrowIfError throws,
                // the value is discarded.
                return out_;
            }
        }
        /// <summary>
        /// The flag properties share one shape: handle check, native call, status check, then the
        /// one-byte bool is returned as is.
        /// </summary>
        public bool IsClass
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                // The native declaration marshals this out flag with UnmanagedType.I1, so a single
                // byte crosses the boundary.
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsClass(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsConstructor
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsConstructor(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        /// <summary>
        /// The answer comes only from the native object; no managed field or reflection on a
        /// System.Type is consulted.
        /// </summary>
        public bool IsEnum
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsEnum(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        /// <summary>
        /// Reported by native code alone, like the other flags; GetFakeProperties and
        /// GetFakePropertyByName are the related lookups in this class.
        /// </summary>
        public bool IsFake
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsFake(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsInterface
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsInterface(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsMethod
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsMethod(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsParameter
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsParameter(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsProperty
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsProperty(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        /// <summary>
        /// Read from the native object on each access; no value is stored in the wrapper.
        /// </summary>
        public bool IsStatic
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsStatic(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        public bool IsType
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_IsType(Conversion.ToHandle(this), out bool out_);
                __returnValue__.ThrowIfError();
                return out_;
            }
        }
        /// <summary>
        /// Unlike the flags, the native result is a raw pointer, which Conversion.GetString turns
        /// into a managed string; the pointer itself is not kept by the wrapper.
        /// </summary>
        public string Name
        {
            get
            {
                if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
                InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_Get_Name(Conversion.ToHandle(this), out IntPtr out_);
                __returnValue__.ThrowIfError();
                return Conversion.GetString(out_);
            }
        }
        #endregion

        #region TypeMeta.Methods
        /// <summary>
        /// Takes the same pointer-to-string route as Name but through an instance method entry
        /// point; the formatting is done entirely in native code.
        /// </summary>
        public string FormatNameForPath()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_FormatNameForPath_(Conversion.ToHandle(this), out IntPtr out_);
            __returnValue__.ThrowIfError();
            return (Conversion.GetString(out_));
        }

        /// <summary>
        /// The native side returns instance data, and Conversion.GetObject maps it to a managed
        /// object whose static type is fixed by the generic argument, TypeMeta here.
        /// </summary>
        public TypeMeta GetBaseClass()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetBaseClass_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }

        /// <summary>
        /// Typed as the IMemberMeta interface rather than TypeMeta, so callers get whatever wrapper
        /// Conversion.GetObject produces for that interface and must test or cast to learn more.
        /// </summary>
        public IMemberMeta GetDeclaringType()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetDeclaringType_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<IMemberMeta>(__outResult__);
        }

        /// <summary>
        /// Returns a read-only collection wrapper around the native result; GetInterfaces and
        /// GetTypeMetas use the same collection type.
        /// </summary>
        public TypeMetaReadOnlyCollection GetDerivedClasses()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetDerivedClasses_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMetaReadOnlyCollection>(__outResult__);
        }

        public string GetEnumName(object enumValue)
        {
            // The argument is converted to an interop variant after the handle check, and
            // released after the native call returns.
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            var __interopParam0__ = Conversion.ToInteropVariant(enumValue);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetEnumName_0_const_rttr_variant_ref_const_(Conversion.ToHandle(this), __interopParam0__, out IntPtr out_);
            // Freeing comes before ThrowIfError, so the variant is released on both the success
            // and the failure path; moving it below the check would leave it unreleased whenever
            // the native call reports an error.
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return (Conversion.GetString(out_));
        }

        /// <summary>
        /// Names and values come from two separate native calls, GetEnumNames and GetEnumValues;
        /// this class does not pair or align them itself.
        /// </summary>
        public StringCollection GetEnumNames()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetEnumNames_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<StringCollection>(__outResult__);
        }

        /// <summary>
        /// The underlying type is returned as another TypeMeta wrapper built from native instance
        /// data.
        /// </summary>
        public TypeMeta GetEnumUnderlyingType()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetEnumUnderlyingType_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }

        public VariantCollection GetEnumValues()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetEnumValues_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<VariantCollection>(__outResult__);
        }

        /// <summary>
        /// Besides this type's handle, an object instance is sent as a variant; it is freed before
        /// the status check, as in GetEnumName.
        /// </summary>
        public FakePropertyMetaCollection GetFakeProperties(object instanceOfType)
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            var __interopParam0__ = Conversion.ToInteropVariant(instanceOfType);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetFakeProperties_0_const_rttr_variant_ref_const_(Conversion.ToHandle(this), __interopParam0__, out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<FakePropertyMetaCollection>(__outResult__);
        }

        /// <summary>
        /// The name is marshalled as UTF-8 through the Utf8String attribute on the native
        /// declaration; no variant is built, so there is nothing to free afterwards.
        /// </summary>
        public FakePropertyMeta GetFakePropertyByName(string name)
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetFakePropertyByName_0_const_std_string_ref_const_(Conversion.ToHandle(this), name, out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<FakePropertyMeta>(__outResult__);
        }

        /// <summary>
        /// Same read-only collection type as GetDerivedClasses, filled by a different native entry
        /// point.
        /// </summary>
        public TypeMetaReadOnlyCollection GetInterfaces()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetInterfaces_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMetaReadOnlyCollection>(__outResult__);
        }

        /// <summary>
        /// The method list arrives as a read-only collection wrapper; the wrapper type decides how
        /// its items are reached.
        /// </summary>
        public MethodMetaReadOnlyCollection GetMethods()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetMethods_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<MethodMetaReadOnlyCollection>(__outResult__);
        }

        public PropertyMetaReadOnlyCollection GetProperties()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetProperties_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<PropertyMetaReadOnlyCollection>(__outResult__);
        }

        /// <summary>
        /// Uses the same UTF-8 string passing as GetFakePropertyByName, but the result is typed as
        /// IPropertyMeta rather than FakePropertyMeta.
        /// </summary>
        public IPropertyMeta GetPropertyByName(string name)
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetPropertyByName_0_const_std_string_ref_const_(Conversion.ToHandle(this), name, out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<IPropertyMeta>(__outResult__);
        }

        /// <summary>
        /// Two handles go to native code, this one and sourceType's; sourceType is passed straight
        /// to Conversion.ToHandle with no managed null test.
        /// </summary>
        public bool IsAssignableFrom(TypeMeta sourceType)
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_IsAssignableFrom_0_std_shared_ptr_MivaNix_Meta_TypeMeta_const_(Conversion.ToHandle(this), Conversion.ToHandle(sourceType), out bool out_);
            __returnValue__.ThrowIfError();
            return out_;
        }

        /// <summary>
        /// Called as a method, unlike the flag properties above, yet it follows the same handle,
        /// call and status sequence.
        /// </summary>
        public bool IsPrimitive()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_IsPrimitive_const_(Conversion.ToHandle(this), out bool out_);
            __returnValue__.ThrowIfError();
            return out_;
        }

        public bool IsValueType()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_IsValueType_const_(Conversion.ToHandle(this), out bool out_);
            __returnValue__.ThrowIfError();
            return out_;
        }


        /// <summary>
        /// This override throws ObjectDisposedException when the handle is missing, so string
        /// concatenation or debugger display on such an instance will throw too.
        /// </summary>
        public override string ToString()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ToString_(Conversion.ToHandle(this), out IntPtr out_);
            __returnValue__.ThrowIfError();
            return (Conversion.GetString(out_));
        }

        #endregion

        #region TypeMeta.Static_Methods

        /// <summary>
        /// The two overloads reach different native entry points; this one also sends a subject as
        /// a variant, freed before the status check.
        /// </summary>
        public static string ConvertMemberMetaCollectionToPath(MemberMetaCollection memberMetaCollection, object subject)
        {
            var __interopParam1__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ConvertMemberMetaCollectionToPath_0_std_shared_ptr_MivaNix_Meta_MemberMetaCollection__1_const_rttr_variant_ref_(Conversion.ToHandle(memberMetaCollection), __interopParam1__, out IntPtr out_);
            Conversion.FreeInteropVariant(__interopParam1__);
            __returnValue__.ThrowIfError();
            return (Conversion.GetString(out_));
        }

        /// <summary>
        /// Without a subject only the collection handle is sent, so no variant is allocated or
        /// freed.
        /// </summary>
        public static string ConvertMemberMetaCollectionToPath(MemberMetaCollection memberMetaCollection)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ConvertMemberMetaCollectionToPath_0_std_shared_ptr_MivaNix_Meta_MemberMetaCollection_(Conversion.ToHandle(memberMetaCollection), out IntPtr out_);
            __returnValue__.ThrowIfError();
            return (Conversion.GetString(out_));
        }

        /// <summary>
        /// Static members have no handle of their own to check; the arguments are passed to native
        /// code in the declared order, with path as UTF-8, the bool as one byte and the enum as its
        /// value.
        /// </summary>
        public static MemberMetaCollection ConvertPathToMemberMetaCollection(object subject, TypeMeta type, string path, bool requireStateFlagsForMethods, InvalidCastConstants invalidCastBehavior)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ConvertPathToMemberMetaCollection_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_std_string_ref__3_bool_4_MivaNix_Meta_InvalidCastConstants(__interopParam0__, Conversion.ToHandle(type), path, requireStateFlagsForMethods, invalidCastBehavior, out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<MemberMetaCollection>(__outResult__);
        }

        /// <summary>
        /// CanConvertPrimitive and ConvertPrimitive are separate native calls; neither calls the
        /// other here, so a caller wanting to test first must call CanConvertPrimitive itself.
        /// </summary>
        public static bool CanConvertPrimitive(TypeMeta sourceType, TypeMeta destinationType)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_CanConvertPrimitive_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(Conversion.ToHandle(sourceType), Conversion.ToHandle(destinationType), out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// The converted value arrives as an InteropVariant, and the untyped Conversion.GetObject
        /// turns it into a managed object; the input variant is freed before the status check.
        /// </summary>
        public static object ConvertPrimitive(object value, TypeMeta sourceType, TypeMeta destinationType)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(value);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ConvertPrimitive_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_std_shared_ptr_MivaNix_Meta_TypeMeta_(__interopParam0__, Conversion.ToHandle(sourceType), Conversion.ToHandle(destinationType), out InteropVariant __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject(__outResult__);
        }

        /// <summary>
        /// The general counterpart to CanConvertPrimitive, reached through its own native entry
        /// point with the same two-handle signature.
        /// </summary>
        public static bool CanConvertType(TypeMeta sourceType, TypeMeta destinationType)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_CanConvertType_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(Conversion.ToHandle(sourceType), Conversion.ToHandle(destinationType), out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// Same flow as ConvertPrimitive, variant in and variant out, but through the general
        /// conversion entry point.
        /// </summary>
        public static object ConvertValue(object value, TypeMeta sourceType, TypeMeta destinationType)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(value);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_ConvertValue_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_std_shared_ptr_MivaNix_Meta_TypeMeta_(__interopParam0__, Conversion.ToHandle(sourceType), Conversion.ToHandle(destinationType), out InteropVariant __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject(__outResult__);
        }

        /// <summary>
        /// This overload has its own native entry point rather than forwarding to the
        /// three-argument overload, so no managed default for requireStateFlagsForMethods is picked
        /// here.
        /// </summary>
        public static MemberMetaCollection GetMemberMetas(object subject, TypeMeta type)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetMemberMetas_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(__interopParam0__, Conversion.ToHandle(type), out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<MemberMetaCollection>(__outResult__);
        }

        /// <summary>
        /// Passes requireStateFlagsForMethods as a one-byte bool after the subject variant and the
        /// type handle.
        /// </summary>
        public static MemberMetaCollection GetMemberMetas(object subject, TypeMeta type, bool requireStateFlagsForMethods)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetMemberMetas_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_bool(__interopParam0__, Conversion.ToHandle(type), requireStateFlagsForMethods, out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<MemberMetaCollection>(__outResult__);
        }

        /// <summary>
        /// The lookup is done natively from the UTF-8 name; the result is wrapped from instance
        /// data like the other TypeMeta results.
        /// </summary>
        public static TypeMeta GetTypeMetaByName(string typeName)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeMetaByName_0_const_std_string_ref_(typeName, out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }

        /// <summary>
        /// Only the subject is sent, as a variant; the native side answers from the value itself,
        /// with no TypeMeta given.
        /// </summary>
        public static TypeMeta GetTypeMetaFromObject(object subject)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeMetaFromObject_0_const_rttr_variant_ref_(__interopParam0__, out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }

        /// <summary>
        /// Takes the same arguments in the same order as ConvertPathToMemberMetaCollection but
        /// returns a single TypeMeta instead of a member collection.
        /// </summary>
        public static TypeMeta GetTypeMetaFromPath(object subject, TypeMeta type, string path, bool requireStateFlagsForMethods, InvalidCastConstants invalidCastBehavior)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeMetaFromPath_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_std_string_ref__3_bool_4_MivaNix_Meta_InvalidCastConstants(__interopParam0__, Conversion.ToHandle(type), path, requireStateFlagsForMethods, invalidCastBehavior, out InstanceData __outResult__);
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }

        /// <summary>
        /// The whole list comes from one native call that has only an out parameter; nothing is
        /// passed in.
        /// </summary>
        public static TypeMetaReadOnlyCollection GetTypeMetas()
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeMetas_(out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMetaReadOnlyCollection>(__outResult__);
        }

        /// <summary>
        /// throwOnError is forwarded unchanged, yet ThrowIfError is still called on the returned
        /// status, so a failing status throws here whatever the flag says.
        /// </summary>
        public static object GetValue(object subject, string path, bool throwOnError)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetValue_0_const_rttr_variant_ref__1_const_std_string_ref__2_bool(__interopParam0__, path, throwOnError, out InteropVariant __outResult__);
            // The subject variant is released before the status is checked and the result
            // converted.
            Conversion.FreeInteropVariant(__interopParam0__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject(__outResult__);
        }

        /// <summary>
        /// Only the text of memberName is sent; no type or instance takes part in the test.
        /// </summary>
        public static bool IsFormattedAsCast(string memberName)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_IsFormattedAsCast_0_const_std_string_ref_(memberName, out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// The companion test to IsFormattedAsCast, with the same string-only input and its own
        /// native entry point.
        /// </summary>
        public static bool IsFormattedAsMethod(string memberName)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_IsFormattedAsMethod_0_const_std_string_ref_(memberName, out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// The subject variant is built first and the value variant second; since the method
        /// returns nothing, ThrowIfError is its only way to report a failure.
        /// </summary>
        public static void SetValue(object subject, string path, object value)
        {
            var __interopParam0__ = Conversion.ToInteropVariant(subject);
            var __interopParam2__ = Conversion.ToInteropVariant(value);
            // This native call has no out parameter; its status is checked after both variants are released.
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_SetValue_0_const_rttr_variant_ref__1_const_std_string_ref__2_const_rttr_variant_ref_(__interopParam0__, path, __interopParam2__);
            Conversion.FreeInteropVariant(__interopParam0__);
            Conversion.FreeInteropVariant(__interopParam2__);
            __returnValue__.ThrowIfError();
        }

        #endregion

        #region TypeMeta.Operators
        /// <summary>
        /// The hash is computed natively and throws on a missing handle, so an instance with no
        /// handle cannot be used as a key in a hashed collection.
        /// </summary>
        public override int GetHashCode()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetHashCode_const_(Conversion.ToHandle(this), out Int32 out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// No managed null test or reference shortcut: both operands, null included, go to
        /// Conversion.ToHandle and native code decides the result.
        /// </summary>
        public static bool operator ==(TypeMeta leftSide, TypeMeta rightSide)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_op_Equality_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(Conversion.ToHandle(leftSide), Conversion.ToHandle(rightSide), out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }

        /// <summary>
        /// Has its own native entry point instead of negating operator ==.
        /// </summary>
        public static bool operator !=(TypeMeta leftSide, TypeMeta rightSide)
        {
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_op_Inequality_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(Conversion.ToHandle(leftSide), Conversion.ToHandle(rightSide), out bool out_);
            __returnValue__.ThrowIfError();
            return (out_);
        }
        #endregion

        //==================================================================================================
        // No Field
        //==================================================================================================


        //==================================================================================================
        // Interop methods internal support
        //==================================================================================================

        // Cognex C++ Native Interface
        private class InteropSupport
        {
            // UTF-8 string marshalling
            private const UnmanagedType Utf8String = (UnmanagedType)48;

            // ==========================================================
            // Method Call
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Construct_0_const_rttr_type_ref_(IntPtr t, out InstanceData _OutResult_);

            // ==========================================================
            // Property Call
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_Id(IntPtr instance, out ulong _OutResult_);
            /// <summary>
            /// UnmanagedType.I1 marshals the bool as one byte rather than the default four-byte
            /// Win32 BOOL, matching a one-byte native bool.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsClass(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsConstructor(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsEnum(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsFake(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsInterface(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsMethod(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsParameter(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsProperty(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsStatic(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_IsType(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// The name comes back as a raw pointer, not a marshalled string, which is why the
            /// managed getter calls Conversion.GetString.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_Get_Name(IntPtr instance, out IntPtr _OutResult_);

            // ==========================================================
            // Instance Method Call
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_FormatNameForPath_(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// Wrapped objects come back as InstanceData out parameters, which Conversion.GetObject
            /// later maps to managed types.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetBaseClass_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetDeclaringType_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetDerivedClasses_const_(IntPtr instance, out InstanceData _OutResult_);
            /// <summary>
            /// The enum value is passed as an InteropVariant; creating and freeing it is left to
            /// the managed caller.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetEnumName_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant enumValue, out IntPtr _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetEnumNames_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetEnumUnderlyingType_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetEnumValues_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetFakeProperties_0_const_rttr_variant_ref_const_(IntPtr instance, InteropVariant instanceOfType, out InstanceData _OutResult_);
            /// <summary>
            /// Utf8String is the local constant declared above; every string parameter in these
            /// signatures is marshalled with it.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetFakePropertyByName_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(Utf8String)] string name, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetInterfaces_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetMethods_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetProperties_const_(IntPtr instance, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetPropertyByName_0_const_std_string_ref_const_(IntPtr instance, [MarshalAs(Utf8String)] string name, out InstanceData _OutResult_);
            /// <summary>
            /// Both types cross as raw IntPtr handles obtained from Conversion.ToHandle.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_IsAssignableFrom_0_std_shared_ptr_MivaNix_Meta_TypeMeta_const_(IntPtr instance, IntPtr sourceType, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_IsPrimitive_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_IsValueType_const_(IntPtr instance, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// Returns a raw string pointer like Name and FormatNameForPath.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ToString_(IntPtr instance, out IntPtr _OutResult_);

            // ==========================================================
            // Static Method Call
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ConvertMemberMetaCollectionToPath_0_std_shared_ptr_MivaNix_Meta_MemberMetaCollection__1_const_rttr_variant_ref_(IntPtr memberMetaCollection, InteropVariant subject, out IntPtr _OutResult_);
            /// <summary>
            /// Differs from the overload above only by lacking the subject variant parameter.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ConvertMemberMetaCollectionToPath_0_std_shared_ptr_MivaNix_Meta_MemberMetaCollection_(IntPtr memberMetaCollection, out IntPtr _OutResult_);
            /// <summary>
            /// InvalidCastConstants crosses the boundary as its underlying integer value, as enums
            /// do in platform invoke.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ConvertPathToMemberMetaCollection_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_std_string_ref__3_bool_4_MivaNix_Meta_InvalidCastConstants(InteropVariant subject, IntPtr type, [MarshalAs(Utf8String)] string path, [MarshalAs(UnmanagedType.I1)] bool requireStateFlagsForMethods, InvalidCastConstants invalidCastBehavior, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_CanConvertPrimitive_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(IntPtr sourceType, IntPtr destinationType, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// The result is an InteropVariant out parameter, unlike the InstanceData outs used for
            /// wrapped objects.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ConvertPrimitive_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_std_shared_ptr_MivaNix_Meta_TypeMeta_(InteropVariant value, IntPtr sourceType, IntPtr destinationType, out InteropVariant _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_CanConvertType_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(IntPtr sourceType, IntPtr destinationType, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_ConvertValue_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_std_shared_ptr_MivaNix_Meta_TypeMeta_(InteropVariant value, IntPtr sourceType, IntPtr destinationType, out InteropVariant _OutResult_);
            /// <summary>
            /// Two-argument form of the member lookup; the next declaration adds the one-byte
            /// requireStateFlagsForMethods flag.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetMemberMetas_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(InteropVariant subject, IntPtr type, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetMemberMetas_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_bool(InteropVariant subject, IntPtr type, [MarshalAs(UnmanagedType.I1)] bool requireStateFlagsForMethods, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeMetaByName_0_const_std_string_ref_([MarshalAs(Utf8String)] string typeName, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeMetaFromObject_0_const_rttr_variant_ref_(InteropVariant subject, out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeMetaFromPath_0_const_rttr_variant_ref__1_std_shared_ptr_MivaNix_Meta_TypeMeta__2_const_std_string_ref__3_bool_4_MivaNix_Meta_InvalidCastConstants(InteropVariant subject, IntPtr type, [MarshalAs(Utf8String)] string path, [MarshalAs(UnmanagedType.I1)] bool requireStateFlagsForMethods, InvalidCastConstants invalidCastBehavior, out InstanceData _OutResult_);
            /// <summary>
            /// Has only an out parameter, matching the parameterless GetTypeMetas.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeMetas_(out InstanceData _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetValue_0_const_rttr_variant_ref__1_const_std_string_ref__2_bool(InteropVariant subject, [MarshalAs(Utf8String)] string path, [MarshalAs(UnmanagedType.I1)] bool throwOnError, out InteropVariant _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_IsFormattedAsCast_0_const_std_string_ref_([MarshalAs(Utf8String)] string memberName, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_IsFormattedAsMethod_0_const_std_string_ref_([MarshalAs(Utf8String)] string memberName, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            /// <summary>
            /// Has no out parameter; the returned InstanceData carries the status only.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_SetValue_0_const_rttr_variant_ref__1_const_std_string_ref__2_const_rttr_variant_ref_(InteropVariant subject, [MarshalAs(Utf8String)] string path, InteropVariant value);

            // ==========================================================
            // Operator
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetHashCode_const_(IntPtr instance, out int _OutResult_);
            /// <summary>
            /// Equality and inequality each have their own entry point; both take two handles and
            /// return a one-byte bool.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_op_Equality_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(IntPtr leftSide, IntPtr rightSide, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_op_Inequality_0_std_shared_ptr_MivaNix_Meta_TypeMeta__1_std_shared_ptr_MivaNix_Meta_TypeMeta_(IntPtr leftSide, IntPtr rightSide, [MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            // ==========================================================
            // Override
            // ==========================================================
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeImpl__(IntPtr instance, out IntPtr _OutResult_);
            /// <summary>
            /// Returns instance data wrapped as a TypeMeta, whereas GetTypeImpl__ above returns a
            /// pointer that Conversion.GetType turns into a System.Type.
            /// </summary>
            [DllImport("MivaNix.Core.ffi.dll")]
            public static extern InstanceData MivaNix_Meta_TypeMeta_GetTypeMeta_const_(IntPtr instance, out InstanceData _OutResult_);

        }

        #region TypeMeta.Override
        // IObject
        public Type GetTypeImpl_()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeImpl__(Conversion.ToHandle(this), out IntPtr out_);
            __returnValue__.ThrowIfError();
            // The managed System.Type returned here is produced by Conversion.GetType from the
            // native pointer, not from reflection on this wrapper.
            return Conversion.GetType(out_);
        }

        /// <summary>
        /// Overrides the base class member by asking the native object for its own type description
        /// and wrapping the result through Conversion.GetObject.
        /// </summary>
        public override TypeMeta GetTypeMeta()
        {
            if (_interopHandle is null) { throw new System.ObjectDisposedException("Handle"); }
            InstanceData __returnValue__ = InteropSupport.MivaNix_Meta_TypeMeta_GetTypeMeta_const_(Conversion.ToHandle(this), out InstanceData __outResult__);
            __returnValue__.ThrowIfError();
            return Conversion.GetObject<TypeMeta>(__outResult__);
        }


        // Object
        public override bool Equals(Object obj)
        {
            // A null argument returns false before any native call, so Equals(null) works even
            // when this instance has no handle.
            if (obj == null)
            {
                return false;
            }
            // The as operator yields null for any object that is not a TypeMeta, so objects of
            // other types compare unequal.
            TypeMeta castObj = obj as TypeMeta;
            // Casting to object makes the null test a reference comparison rather than a call to
            // the overloaded operator ==, which would go to native code; only a non-null TypeMeta
            // reaches the native equality check.
            return (object)castObj != null && this == castObj;
        }
        #endregion
    }

}
