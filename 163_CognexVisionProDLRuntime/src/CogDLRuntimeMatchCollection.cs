/*
 * Read-only collection of matches typed as ICogDLRuntimeMatch and stored in the base class's
 * mInnerList. The internal constructor picks a concrete wrapper for each IMatch by testing
 * interfaces in a fixed order: layout, node, string, regex, then read. The first interface that
 * fits decides the wrapper. A match that fits none is reported on the error console and left out,
 * so Count can be smaller than the source count. The copy constructor requires every stored match
 * to implement ICloneable and clones each one.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Cognex.VisionPro.Implementation;
using System.Collections.ObjectModel;
using ViDi2;
using ViDi2.VisionPro;

namespace Cognex.VisionPro.DLRuntime
{
	/// <summary>
	/// Serializable collection of zero or more matches found by a <see cref="CogDLRuntimeToolModel"/>.
	/// </summary>
	[Serializable()]
	public class CogDLRuntimeMatchCollection : CogReadOnlyCollection<ICogDLRuntimeMatch>
	{
		/// <summary>
		/// Copy constructor.
		/// </summary>
		public CogDLRuntimeMatchCollection(CogDLRuntimeMatchCollection other)
		{
			if (other == null) throw new ArgumentNullException("other");

			// Clone inner items
			var list = new List<ICogDLRuntimeMatch>();
			foreach (ICogDLRuntimeMatch match in other)
			{
				// A match that does not implement ICloneable stops the copy with
				// InvalidOperationException; it is never shared between the two collections.
				var cloneable = match as ICloneable;
				if (cloneable == null)
					throw new InvalidOperationException("Could not clone match.");
				// Clone on each match type here calls its own copy constructor, so a
				// CogDLRuntimeNodeMatch stays a node match in the copy.
				list.Add(cloneable.Clone() as ICogDLRuntimeMatch);
			}

			mInnerList = new ReadOnlyCollection<ICogDLRuntimeMatch>(list);
		}

		/// <summary>
		/// Constructor for serialization
		/// </summary>
		protected CogDLRuntimeMatchCollection(SerializationInfo info, StreamingContext ctxt)
			: base(info, ctxt)
		{
		}

        internal CogDLRuntimeMatchCollection()
            : base()
        {
        }

        internal CogDLRuntimeMatchCollection(ReadOnlyCollection<IMatch> vmatches)
        {
            if (vmatches == null)
                throw new ArgumentNullException("vmatchess");

            var list = new List<ICogDLRuntimeMatch>();
            foreach (var vmatch in vmatches)
            {
                // Layout Results
                var vlmm = vmatch as ILayoutModelMatch;
                // The order of the tests matters: a match implementing several of these interfaces
                // gets the wrapper of the first test it passes, and continue skips the remaining
                // tests.
                if (vlmm != null)
                {
                    var match = new CogDLRuntimeLayoutMatch(vlmm);
                    list.Add(match);
                    continue;
                }

                // String Models
                var vnmm = vmatch as INodeModelMatch;
                if (vnmm != null)
                {
                    var node = new CogDLRuntimeNodeMatch(vnmm);
                    list.Add(node);
                    continue;
                }

                var vsmm = vmatch as IStringModelMatch;
                if (vsmm != null)
                {
                    var str = new CogDLRuntimeStringMatch(vsmm);
                    list.Add(str);
                    continue;
                }

                var vrmm = vmatch as IRegexModelMatch;
                if (vrmm != null)
                {
                    var regex = new CogDLRuntimeRegexMatch(vrmm);
                    list.Add(regex);
                    continue;
                }

                // Read is tested last, so it only catches read matches that are not node, string
                // or regex matches.
                var vrgmm = vmatch as IReadModelMatch;
                if (vrgmm != null)
                {
                    var read = new CogDLRuntimeReadMatch(vrgmm);
                    list.Add(read);
                    continue;
                }

                // An unsupported type is only logged with its runtime type name; nothing is
                // thrown, and the match is dropped from the list.
                Console.Error.WriteLine(CogLocalizer.FormatString(typeof(Cognex.VisionPro.DLRuntime.Resources.CogResourceKeys), "RkDLRuntimeMatchTypeNotSupported", vmatch.GetType().ToString()));
            }

            mInnerList = new System.Collections.ObjectModel.ReadOnlyCollection<ICogDLRuntimeMatch>(list);
        }
    }
}
