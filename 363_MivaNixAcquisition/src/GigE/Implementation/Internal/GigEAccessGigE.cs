/*
 * Wraps one native GigE camera access object behind managed properties and methods, and forwards
 * every call to the native library declared in the nested InteropSupport class. The public
 * constructor creates the native object, and the internal constructor adopts an existing handle;
 * either way the handle is stored in _interopHandle. Each member first rejects a null handle, then
 * passes this object through Conversion.ToHandle to the matching native entry point. It checks the
 * returned status with ThrowIfError before it converts any out value into a managed string,
 * collection, number or object. Equality and hashing are based on the native address, so two
 * wrappers around one native instance compare equal.
 */
namespace MivaNix.Acquisition.GigE.Implementation.Internal
{
    using Cognex.Rbbt;
    using Cognex.Rbbt.Interop;
    using System;
    using System.Runtime.InteropServices;
    using MivaNix.Acquisition.GigE;
    using MivaNix.Acquisition.GigE.Implementation.Internal;

    #pragma warning disable 1591

    /// <summary>
    /// Sealed wrapper that implements IGigEAccess, IObject and IOwnedParams by delegating each
    /// member to a native export. It holds no managed state beyond the handle, so every value it
    /// returns is read from the native side at call time.
    /// </summary>
    public sealed class GigEAccessGigE : IGigEAccess, IObject, IOwnedParams
    {
        /// <summary>
        /// The only state in the class, assigned once by a constructor and never reassigned in this
        /// class. Every member treats a null value here as a disposed object and throws
        /// ObjectDisposedException before it makes any native call.
        /// </summary>
        private InteropHandle _interopHandle;

        /// <summary>
        /// Exposes the stored handle through the IInteropHandle interface. GetHashCode and Equals
        /// read its Address, so wrappers that share a native instance report the same identity.
        /// </summary>
        public IInteropHandle Handle
        {
            get { return _interopHandle; }
        }

        /// <summary>
        /// Creates a new native instance through the Construct export and wraps it.
        /// </summary>
        public GigEAccessGigE()
        {
            // The native constructor writes the new instance through the out parameter and returns
            // a separate status value. The status must be checked before the instance is used.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Construct_(out InstanceData instance);
            // Throws on a failed construction before the handle is built, so no wrapper is ever
            // created around an instance the native side failed to produce.
            status.ThrowIfError();
            _interopHandle = new InteropHandle(instance);
        }

        /// <summary>
        /// Adopts a handle that already exists, with no native call and no status check. If null is
        /// passed, every later member call throws ObjectDisposedException.
        /// </summary>
        internal GigEAccessGigE(InteropHandle handle)
        {
            _interopHandle = handle;
        }

        /// <summary>
        /// Each read makes a fresh native call, so a change on the native side between two reads
        /// shows up immediately, and nothing is cached here.
        /// </summary>
        public string CurrentIPAddress
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The result comes back as a raw native string pointer, and the call's status is
                // returned separately.
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_CurrentIPAddress(Conversion.ToHandle((IObject)this), out IntPtr result);
                // Checking the status before the conversion means Conversion.GetString is never
                // handed a pointer from a failed call.
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Follows the same null check, native call, status check and string conversion as
        /// CurrentIPAddress, using its own export.
        /// </summary>
        public string CurrentSubnetMask
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_CurrentSubnetMask(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Reads through its own export. The shown code only passes the wrapped instance and does
        /// not select a network adapter itself.
        /// </summary>
        public string HostIPAddress
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_HostIPAddress(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Same pattern as the other string getters: a null handle is rejected, then the status is
        /// checked before the pointer is turned into a managed string.
        /// </summary>
        public string HostSubnetMask
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_HostSubnetMask(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Boolean getter. The native export marshals its out value as a one-byte boolean, as
        /// declared in InteropSupport.
        /// </summary>
        public bool IsDHCPEnabled
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The out bool is filled by the native call, but it is returned only after
                // ThrowIfError confirms success.
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_IsDHCPEnabled(Conversion.ToHandle((IObject)this), out bool result);
                status.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// Returns the native string unchanged. This wrapper does no parsing or reformatting.
        /// </summary>
        public string MACAddress
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_MACAddress(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Read-only here. To change the value, call SetPersistentIPConfiguration, which takes the
        /// address and mask together in one call.
        /// </summary>
        public string PersistentIPAddress
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PersistentIPAddress(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// Pairs with PersistentIPAddress. Both values are written through one
        /// SetPersistentIPConfiguration call, not through separate setters.
        /// </summary>
        public string PersistentSubnetMask
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PersistentSubnetMask(Conversion.ToHandle((IObject)this), out IntPtr result);
                status.ThrowIfError();
                return Conversion.GetString(result);
            }
        }

        /// <summary>
        /// 64-bit unsigned counter read straight from the native side with no scaling.
        /// ResetTimeStamp is the only member here that changes it.
        /// </summary>
        public ulong TimeStampCounter
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The value is marshalled as UInt64, so the full unsigned 64-bit range reaches the
                // caller unchanged.
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_TimeStampCounter(Conversion.ToHandle((IObject)this), out ulong result);
                status.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// 64-bit unsigned value returned as the native side reports it. This class applies no unit
        /// conversion to it or to TimeStampCounter.
        /// </summary>
        public ulong TimeStampFrequency
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_TimeStampFrequency(Conversion.ToHandle((IObject)this), out ulong result);
                status.ThrowIfError();
                return result;
            }
        }

        /// <summary>
        /// The only read-write property. Both accessors apply the same null-handle check before
        /// their own export is called.
        /// </summary>
        public uint PacketDelay
        {
            get
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The delay is marshalled as UInt32, so it can never be negative and tops out at
                // uint.MaxValue.
                InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PacketDelay(Conversion.ToHandle((IObject)this), out uint result);
                status.ThrowIfError();
                return result;
            }
            set
            {
                if ((object)_interopHandle == null)
                {
                    throw new ObjectDisposedException("Handle");
                }
                // The setter does no range checking of its own. Any uint is forwarded as it is,
                // and the native status decides whether the value is accepted, with ThrowIfError
                // raising on rejection.
                InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Set_PacketDelay(Conversion.ToHandle((IObject)this), value).ThrowIfError();
            }
        }

        /// <summary>
        /// Runs a named command node on the native side. The name is marshalled as a UTF-8 string,
        /// and a failure shows up only as an exception from ThrowIfError.
        /// </summary>
        public void ExecuteCommand(string node)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The status is checked inline because the call has no out value to guard.
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ExecuteCommand_0_const_std_string_ref_(Conversion.ToHandle((IObject)this), node).ThrowIfError();
        }

        /// <summary>
        /// Returns the feature names under a category as a StringCollection built from native
        /// instance data.
        /// </summary>
        public StringCollection GetAvailableFeatures(string category)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The collection arrives as InstanceData instead of a string pointer, and it is
            // converted only after the status check succeeds.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetAvailableFeatures_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), category, out InstanceData result);
            status.ThrowIfError();
            // Conversion.GetObject turns the native instance data into a managed StringCollection
            // wrapper.
            return Conversion.GetObject<StringCollection>(result);
        }

        /// <summary>
        /// Returns descriptive text for a named feature, converted from a native string pointer
        /// once the status check passes.
        /// </summary>
        public string GetComment(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetComment_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out IntPtr result);
            status.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Typed getter for floating-point nodes. Use GetFeatureType first to learn which typed
        /// getter fits a feature; a mismatch is reported only through the native status.
        /// </summary>
        public double GetDoubleFeature(string node)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetDoubleFeature_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), node, out double result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// String-valued counterpart of the typed getters. It can be used for any feature for which
        /// the native side returns text.
        /// </summary>
        public string GetFeature(string node)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeature_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), node, out IntPtr result);
            status.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// Reads the current feature read timeout as a double. The unit is whatever the native side
        /// uses, and SetFeatureReadTimeout writes the same value.
        /// </summary>
        public double GetFeatureReadTimeout()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // This export takes no name argument and reads a single value that belongs to the
            // wrapped instance.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureReadTimeout_const_(Conversion.ToHandle((IObject)this), out double result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Returns the feature's type as a CustomPropertyTypeConstants value, which helps choose
        /// between GetFeature, GetIntegerFeature and GetDoubleFeature.
        /// </summary>
        public CustomPropertyTypeConstants GetFeatureType(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The enum is marshalled directly as the out value, so no conversion step follows the
            // status check.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureType_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out CustomPropertyTypeConstants result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Mirror of GetFeatureReadTimeout for writes. It pairs with SetFeatureWriteTimeout.
        /// </summary>
        public double GetFeatureWriteTimeout()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureWriteTimeout_const_(Conversion.ToHandle((IObject)this), out double result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// The integer result is unsigned 32-bit, so a native value outside 0 to uint.MaxValue
        /// cannot be represented by this signature.
        /// </summary>
        public uint GetIntegerFeature(string node)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetIntegerFeature_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), node, out uint result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Lists the accepted values for a feature as a StringCollection. These strings are the
        /// values to pass to SetFeature for that feature.
        /// </summary>
        public StringCollection GetValidEnumValues(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetValidEnumValues_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out InstanceData result);
            status.ThrowIfError();
            return Conversion.GetObject<StringCollection>(result);
        }

        /// <summary>
        /// Returns the description XML as one managed string, converted from a native pointer only
        /// after the status check passes.
        /// </summary>
        public string GetXMLFromCamera()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetXMLFromCamera_const_(Conversion.ToHandle((IObject)this), out IntPtr result);
            status.ThrowIfError();
            return Conversion.GetString(result);
        }

        /// <summary>
        /// The readable, reserved and writeable queries each return a one-byte marshalled bool for
        /// a named feature. A failed query throws instead of returning false.
        /// </summary>
        public bool IsReadable(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsReadable_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out bool result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Same shape as IsReadable but uses its own export, so the three checks are independent
        /// native calls.
        /// </summary>
        public bool IsReserved(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsReserved_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out bool result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// A false result and a failed call are different outcomes: false comes back normally,
        /// while a failure raises through ThrowIfError.
        /// </summary>
        public bool IsWriteable(string feature)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsWriteable_0_const_std_string_ref_const_(Conversion.ToHandle((IObject)this), feature, out bool result);
            status.ThrowIfError();
            return result;
        }

        /// <summary>
        /// Has no arguments and no return value. Success is shown only by the absence of an
        /// exception from the inline status check.
        /// </summary>
        public void ResetTimeStamp()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ResetTimeStamp_(Conversion.ToHandle((IObject)this)).ThrowIfError();
        }

        /// <summary>
        /// Writes a double to a named node. No validation happens here, so any range limits are
        /// enforced only through the native status.
        /// </summary>
        public void SetDoubleFeature(string node, double value)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetDoubleFeature_0_const_std_string_ref__1_double(Conversion.ToHandle((IObject)this), node, value).ThrowIfError();
        }

        /// <summary>
        /// Sends both the node name and the value as UTF-8 strings. A value taken from
        /// GetValidEnumValues matches that representation.
        /// </summary>
        public void SetFeature(string node, string value)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeature_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle((IObject)this), node, value).ThrowIfError();
        }

        /// <summary>
        /// Stores the read timeout that GetFeatureReadTimeout reports, and forwards the double
        /// without a range check.
        /// </summary>
        public void SetFeatureReadTimeout(double value)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeatureReadTimeout_0_double(Conversion.ToHandle((IObject)this), value).ThrowIfError();
        }

        /// <summary>
        /// Write-side counterpart of SetFeatureReadTimeout, and paired with GetFeatureWriteTimeout.
        /// </summary>
        public void SetFeatureWriteTimeout(double value)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeatureWriteTimeout_0_double(Conversion.ToHandle((IObject)this), value).ThrowIfError();
        }

        /// <summary>
        /// Takes a uint, so a negative value cannot be passed at all, and values above
        /// uint.MaxValue do not fit this signature.
        /// </summary>
        public void SetIntegerFeature(string node, uint value)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetIntegerFeature_0_const_std_string_ref__1_uint32_t(Conversion.ToHandle((IObject)this), node, value).ThrowIfError();
        }

        /// <summary>
        /// Sends the address and mask together in one native call. Afterwards the
        /// PersistentIPAddress and PersistentSubnetMask getters read through their own exports.
        /// </summary>
        public void SetPersistentIPConfiguration(string iPAddress, string subnetMask)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetPersistentIPConfiguration_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle((IObject)this), iPAddress, subnetMask).ThrowIfError();
        }

        /// <summary>
        /// Same two UTF-8 string arguments as the persistent variant, but sent to a separate
        /// export. Neither method parses or checks the address format in managed code.
        /// </summary>
        public void SetTemporaryIPConfiguration(string iPAddress, string subnetMask)
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetTemporaryIPConfiguration_0_const_std_string_ref__1_const_std_string_ref_(Conversion.ToHandle((IObject)this), iPAddress, subnetMask).ThrowIfError();
        }

        /// <summary>
        /// Replaces object.ToString with text produced on the native side. Unlike the default
        /// implementation, it throws ObjectDisposedException when the handle is null.
        /// </summary>
        public override string ToString()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // String results use the same pattern as the property getters: a pointer out value, a
            // status check, then Conversion.GetString.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ToString_(Conversion.ToHandle((IObject)this), out IntPtr result);
            status.ThrowIfError();
            return Conversion.GetString(result);
        }

        //IObject
        public object GetOwner()
        {
            if ((object)_interopHandle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            // The owner comes back as an InteropVariant, not as typed instance data, so its
            // managed type is decided by Conversion.GetObject.
            InstanceData status = InteropSupport.MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetOwner_const_(Conversion.ToHandle((IObject)this), out InteropVariant result);
            status.ThrowIfError();
            return Conversion.GetObject(result);
        }

        /// <summary>
        /// Hashes the native address, so every wrapper around the same native instance yields the
        /// same hash and fits the address-based Equals.
        /// </summary>
        public override int GetHashCode()
        {
            // Reads the Handle property rather than the field. It returns the same object, so the
            // disposed behavior matches the other members.
            if ((object)Handle == null)
            {
                throw new ObjectDisposedException("Handle");
            }
            return Handle.Address.GetHashCode();
        }

        /// <summary>
        /// Two wrappers are equal only when both are GigEAccessGigE and they share a native
        /// address. A null or a different type returns false before any handle is read.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (!(obj is GigEAccessGigE other))
            {
                return false;
            }
            // The hash comparison comes first as a cheap mismatch test. The Address comparison
            // then decides the result, because different addresses can still share a hash.
            return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
        }

        /// <summary>
        /// Handles null on the left without dereferencing it: both sides null gives true, and left
        /// null with right set gives false.
        /// </summary>
        public static bool operator ==(GigEAccessGigE left, GigEAccessGigE right)
        {
            if ((object)left == null)
            {
                return (object)right == null;
            }
            // If left is set and right is null, Equals fails its type test and returns false, so a
            // null comparison never touches the missing handle.
            return left.Equals((object)right);
        }

        /// <summary>
        /// Defined as the exact negation of ==, so the null cases stay consistent: for example, two
        /// nulls give false here.
        /// </summary>
        public static bool operator !=(GigEAccessGigE left, GigEAccessGigE right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Holds the P/Invoke declarations for the native library. Each export returns an
        /// InstanceData status, and any result is written through an out parameter.
        /// </summary>
        private sealed class InteropSupport
        {
            /// <summary>
            /// The only export with no instance argument, because it creates the native object and
            /// returns it through the out parameter.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Construct_([Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_CurrentIPAddress([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_CurrentSubnetMask([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_HostIPAddress([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_HostSubnetMask([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            /// <summary>
            /// MarshalAs I1 marshals the bool as a single byte. The other boolean exports below use
            /// the same attribute.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_IsDHCPEnabled([In] IntPtr instance, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_MACAddress([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PersistentIPAddress([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PersistentSubnetMask([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_TimeStampCounter([In] IntPtr instance, [Out] out System.UInt64 _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_TimeStampFrequency([In] IntPtr instance, [Out] out System.UInt64 _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Get_PacketDelay([In] IntPtr instance, [Out] out System.UInt32 _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_Set_PacketDelay([In] IntPtr instance, [In] System.UInt32 delay);

            /// <summary>
            /// LPUTF8Str converts the managed string into a UTF-8 native string for the duration of
            /// the call. Every string argument in this class is marshalled this way.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ExecuteCommand_0_const_std_string_ref_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node);

            /// <summary>
            /// Returns the collection as InstanceData through an out parameter, so the managed side
            /// receives a native object to wrap instead of a raw pointer.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetAvailableFeatures_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String category, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetComment_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetDoubleFeature_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [Out] out System.Double _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeature_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureReadTimeout_const_([In] IntPtr instance, [Out] out System.Double _OutResult_);

            /// <summary>
            /// The enum is declared as the out type, so the native side writes its value straight
            /// into the CustomPropertyTypeConstants.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureType_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out] out MivaNix.Acquisition.CustomPropertyTypeConstants _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetFeatureWriteTimeout_const_([In] IntPtr instance, [Out] out System.Double _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetIntegerFeature_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [Out] out System.UInt32 _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetValidEnumValues_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out] out InstanceData _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetXMLFromCamera_const_([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsReadable_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsReserved_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_IsWriteable_0_const_std_string_ref_const_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String feature, [Out, MarshalAs(UnmanagedType.I1)] out bool _OutResult_);

            /// <summary>
            /// Takes only the instance and has no out value. The returned status is the whole
            /// result of the call.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ResetTimeStamp_([In] IntPtr instance);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetDoubleFeature_0_const_std_string_ref__1_double([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [In] System.Double value);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeature_0_const_std_string_ref__1_const_std_string_ref_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String value);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeatureReadTimeout_0_double([In] IntPtr instance, [In] System.Double value);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetFeatureWriteTimeout_0_double([In] IntPtr instance, [In] System.Double value);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetIntegerFeature_0_const_std_string_ref__1_uint32_t([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String node, [In] System.UInt32 value);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetPersistentIPConfiguration_0_const_std_string_ref__1_const_std_string_ref_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String iPAddress, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String subnetMask);

            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_SetTemporaryIPConfiguration_0_const_std_string_ref__1_const_std_string_ref_([In] IntPtr instance, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String iPAddress, [In, MarshalAs(UnmanagedType.LPUTF8Str)] System.String subnetMask);

            /// <summary>
            /// Returns the text through a pointer out parameter, which the managed ToString
            /// converts after checking the status.
            /// </summary>
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_ToString_([In] IntPtr instance, [Out] out System.IntPtr _OutResult_);

            //IObject
            [DllImport("MivaNix.Acquisition.ffi.dll")]
            public static extern InstanceData MivaNix_Acquisition_GigE_Implementation_Internal_GigEAccessGigE_GetOwner_const_([In] IntPtr instance, [Out] out InteropVariant _OutResult_);
        }
    }

    #pragma warning restore 1591
}
