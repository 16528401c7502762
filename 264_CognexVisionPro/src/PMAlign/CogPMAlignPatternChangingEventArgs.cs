/*
 * Carries an old pattern, a new pattern and an integer ID to handlers of a pattern-changing event;
 * all three are fixed at construction and exposed through read-only properties.
 */
using System;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro.PMAlign
{
	[CogDocSummary("Internal Cognex use only.")]
public class CogPMAlignPatternChangingEventArgs : EventArgs
{
	private CogPMAlignPattern mPatternOld;

	private CogPMAlignPattern mPatternNew;

	private int mUniqueID;

	[CogDocSummary("Internal Cognex use only.")]
	public CogPMAlignPattern OldPattern => mPatternOld;

	[CogDocSummary("Internal Cognex use only.")]
	public CogPMAlignPattern NewPattern => mPatternNew;

	[CogDocSummary("Internal Cognex use only.")]
	public int UniqueID => mUniqueID;

	[CogDocSummary("Internal Cognex use only.")]
	public CogPMAlignPatternChangingEventArgs(CogPMAlignPattern patternOld, CogPMAlignPattern patternNew, int uniqueID)
	{
		mPatternOld = patternOld;
		mPatternNew = patternNew;
		mUniqueID = uniqueID;
	}
}
}
