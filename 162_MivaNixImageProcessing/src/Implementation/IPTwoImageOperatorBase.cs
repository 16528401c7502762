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
	/// Base for operators that combine two images. Each input image has its own region mode and
	/// alignment offsets. The Sf constants are distinct single bits, so they combine with OR:
	/// SfRegionModeA | SfRegionModeB = 3.
	/// </summary>
	public abstract class IPTwoImageOperatorBase : ChangedEventShareableBase
	{
		// Summary:
		//     Sentinel value for the RegionModeA parameter.
		//
		// Returns:
		//     1
		public const long SfRegionModeA = 1L;

		//
		// Summary:
		//     Sentinel value for the RegionModeB parameter.
		//
		// Returns:
		//     2
		public const long SfRegionModeB = 2L;

		//
		// Summary:
		//     Sentinel value for the ImageAlignmentEnabled parameter.
		//
		// Returns:
		//     4
		public const long SfImageAlignmentEnabled = 4L;

		//
		// Summary:
		//     Sentinel value for the ImageAAlignmentX parameter.
		//
		// Returns:
		//     8
		public const long SfImageAAlignmentX = 8L;

		//
		// Summary:
		//     Sentinel value for the ImageAAlignmentY parameter.
		//
		// Returns:
		//     16
		public const long SfImageAAlignmentY = 16L;

		//
		// Summary:
		//     Sentinel value for the ImageBAlignmentX parameter.
		//
		// Returns:
		//     32
		public const long SfImageBAlignmentX = 32L;

		//
		// Summary:
		//     Sentinel value for the ImageBAlignmentY parameter.
		//
		// Returns:
		//     64
		public const long SfImageBAlignmentY = 64L;

		//
		// Summary:
		//     Sentinel value for the SpaceTreeMode parameter.
		//
		// Returns:
		//     128
		public const long SfSpaceTreeMode = 128L;

		//
		// Summary:
		//     Sentinel value for the MergedSpaceTreeName parameter.
		//
		// Returns:
		//     256
		public const long SfMergedSpaceTreeName = 256L;

		/// <summary>
		/// Identity of this wrapper. GetHashCode and Equals are both built on this handle's
		/// address.
		/// </summary>
		public abstract override Cognex.Rbbt.Interop.IInteropHandle Handle
		{
			get;
		}

		public abstract double ImageAAlignmentX
		{
			get;
			set;
		}

		public abstract double ImageAAlignmentY
		{
			get;
			set;
		}

		/// <summary>
		/// Switches alignment on or off. The four alignment coordinates below are separate
		/// settings.
		/// </summary>
		public abstract bool ImageAlignmentEnabled
		{
			get;
			set;
		}

		public abstract double ImageBAlignmentX
		{
			get;
			set;
		}

		public abstract double ImageBAlignmentY
		{
			get;
			set;
		}

		/// <summary>
		/// Name used for the merged space tree. SpaceTreeMode selects the tree behaviour.
		/// </summary>
		public abstract string MergedSpaceTreeName
		{
			get;
			set;
		}

		public abstract RegionModeConstants RegionModeA
		{
			get;
			set;
		}

		public abstract RegionModeConstants RegionModeB
		{
			get;
			set;
		}

		public abstract IPTwoImageSpaceTreeModeConstants SpaceTreeMode
		{
			get;
			set;
		}

		/// <summary>
		/// Combines image A inside regionA with image B inside regionB and returns the resulting
		/// image.
		/// </summary>
		public abstract IImage Execute(IImage inputImageA, IImage inputImageB, IRegion regionA, IRegion regionB);

		/// <summary>
		/// The hash is the native address, so two wrappers over the same native object hash alike.
		/// With no handle this throws ObjectDisposedException instead of returning a value.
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
		/// Equality is decided by comparing native addresses. Null is
		/// never equal. The other object's GetHashCode runs first, so its own handle check applies
		/// to it.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (!(obj is IPTwoImageOperatorBase other))
			{
				return false;
			}
			return other.GetHashCode() == GetHashCode() && other.Handle.Address.Equals(Handle.Address);
		}

		/// <summary>
		/// Casting to object avoids calling this operator again. Two nulls are equal, and null
		/// against non-null is not.
		/// </summary>
		public static bool operator ==(IPTwoImageOperatorBase a, IPTwoImageOperatorBase b)
		{
			if ((object)a == null)
			{
				return (object)b == null;
			}
			return a.Equals(b);
		}

		/// <summary>
		/// Defined as the negation of ==, so the two operators can never disagree.
		/// </summary>
		public static bool operator !=(IPTwoImageOperatorBase a, IPTwoImageOperatorBase b)
		{
			return !(a == b);
		}
	}
}
