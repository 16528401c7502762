using System;
using System.Diagnostics.CodeAnalysis;
using Cognex.Rbbt;
using MivaNix.Implementation;
using MivaNix.Meta;
using MivaNix.ImageProcessing.Implementation;
using MivaNix.ImageProcessing;

namespace MivaNix.ImageProcessing.Implementation
{
	/// <summary>
	/// Base for tools that take two input images and two regions. Its Sf bits start at 256, so 1
	/// through 128 are not used here. For example, SfRegionA | SfRegionB = 12288.
	/// </summary>
	public abstract class IPTwoImageToolBase : ToolBase
	{
		//
		// Summary:
		//     Sentinel value for the InputImageA parameter.
		//
		// Returns:
		//     256
		public const long SfInputImageA = 256L;

		//
		// Summary:
		//     Sentinel value for the InputImageB parameter.
		//
		// Returns:
		//     512
		public const long SfInputImageB = 512L;

		//
		// Summary:
		//     Sentinel value for the OutputImage parameter.
		//
		// Returns:
		//     1024
		public const long SfOutputImage = 1024L;

		//
		// Summary:
		//     Sentinel value for the RunParams parameter.
		//
		// Returns:
		//     2048
		public const long SfRunParams = 2048L;

		//
		// Summary:
		//     Sentinel value for the RegionA parameter.
		//
		// Returns:
		//     4096
		public const long SfRegionA = 4096L;

		//
		// Summary:
		//     Sentinel value for the RegionB parameter.
		//
		// Returns:
		//     8192
		public const long SfRegionB = 8192L;

		/// <summary>
		/// Identity of this wrapper. Hashing and equality below depend on this handle's address.
		/// </summary>
		public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract IImage InputImageA
		{
			get;
			set;
		}

		public abstract IImage InputImageB
		{
			get;
			set;
		}

		/// <summary>
		/// Read-only, so this base provides no setter for the result.
		/// </summary>
		public abstract IImage OutputImage
		{
			get;
		}

		public abstract IRegion RegionA
		{
			get;
			set;
		}

		public abstract IRegion RegionB
		{
			get;
			set;
		}

		/// <summary>
		/// Hash is the native address. With no handle this throws ObjectDisposedException.
		/// </summary>
		public override int GetHashCode()
		{
			if (Handle == null)
			{
				throw new ObjectDisposedException("Handle");
			}
			return Handle.Address.GetHashCode();
		}

		/// <summary>
		/// Equality compares hash codes, and therefore native addresses. Null is never equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is IPTwoImageToolBase other))
			{
				return false;
			}
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// The object casts stop this operator from recursing. Two nulls compare equal.
		/// </summary>
		public static bool operator ==(IPTwoImageToolBase a, IPTwoImageToolBase b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			return a.Equals(b);
		}

		/// <summary>
		/// Always the negation of ==.
		/// </summary>
		public static bool operator !=(IPTwoImageToolBase a, IPTwoImageToolBase b)
		{
			return !(a == b);
		}
	}
}
