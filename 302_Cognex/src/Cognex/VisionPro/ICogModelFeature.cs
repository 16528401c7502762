/*
 * Declares the contract for a model feature that has its own weight and polarity and may sit under
 * a parent feature, so that features form a chain up to a root. ParentFeature is read-only, while
 * Weight and Polarity can be read and set. According to the attached summaries, GetEffectiveWeight
 * and GetEffectivePolarity multiply a feature's own value by its parent's effective value, walking
 * up the ParentFeature chain until a feature with no parent returns its own value unchanged.
 * Through ICogChangedEvent, every implementation also takes on that interface's
 * change-notification members.
 */
using System.Runtime.CompilerServices;
using Cognex.VisionPro;
using Cognex.VisionPro.Implementation.Internal;

namespace Cognex.VisionPro
{
	/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/SUMMARY' />
	/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/REMARKS' />
	[CogDocSummary("A model feature (CogModelFeature) has the model properties Weight and Polarity.")]
	[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/CONTENT' />")]
	public interface ICogModelFeature : ICogChangedEvent
	{
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="ParentFeature"]/SUMMARY' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="ParentFeature"]/parameter[@retval="1"]' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="ParentFeature"]/CONTENT' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="ParentFeature"]/ERROR_HRESULTS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="ParentFeature"]/EVENTS' />
		[CogDocSummary("If this feature has a ParentFeature, then Weight and Polarity are defined with respect to the parent. The effective weight (or polarity) of this feature is its Weight (or Polarity) times the parent's effective weight (or polarity).")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"ParentFeature\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"ParentFeature\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"ParentFeature\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"ParentFeature\"]/EVENTS' />")]
		ICogModelFeature ParentFeature
		{
			// Only a getter is declared, so this interface gives no way to attach or detach a
			// parent; that has to happen through the implementing type. A feature with no parent
			// ends the chain that the effective-value methods walk, and its effective weight and
			// polarity are just its own Weight and Polarity. Moving a feature under a different
			// parent can change both effective values without touching its own properties.
			get;
		}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Weight"]/SUMMARY' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Weight"]/parameter[@retval="1"]' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Weight"]/CONTENT' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Weight"]/ERROR_HRESULTS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Weight"]/EVENTS' />
		[CogDocSummary("Returns/sets the weight of this feature. The weight of a feature determines its relative importance compared to other features of the model. The weight defaults to 1.0.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Weight\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Weight\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Weight\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Weight\"]/EVENTS' />")]
		double Weight
		{
			// Returns only this feature's own factor relative to its parent, not the weight
			// actually applied; use GetEffectiveWeight for that. Under the summary rule, Weight
			// 0.5 under a root parent whose Weight is 2.0 gives an effective weight of 0.5 × 2.0 =
			// 1.0. With one more level, where the root has Weight 3.0 and the middle feature has
			// 2.0, the same leaf gets 0.5 × 2.0 × 3.0 = 3.0.
			get;
			// The summary gives a default of 1.0, which leaves a child's effective weight equal to
			// its parent's. The double signature sets no range. Because each feature multiplies in
			// its parent's effective weight, setting a parent's Weight scales the effective weight
			// of every feature below it. Setting 0 gives 0 for this feature and for all its
			// descendants.
			set;
		}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Polarity"]/SUMMARY' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Polarity"]/parameter[@retval="1"]' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Polarity"]/CONTENT' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Polarity"]/ERROR_HRESULTS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="Polarity"]/EVENTS' />
		[CogDocSummary("Returns/sets the polarity of this feature. The polarity of a given feature may be -1, 0(undefined), or +1. Polarities of +1 or -1 define where to find brighter pixels relative to the feature geometry, and 0 means undefined.")]
		[CogDocValue("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Polarity\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Polarity\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Polarity\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"Polarity\"]/EVENTS' />")]
		CogShapeModelPolarityConstants Polarity
		{
			// Holds a CogShapeModelPolarityConstants value, which the summary describes as -1, 0
			// (undefined) or +1. The sign of a nonzero value tells on which side of the feature
			// geometry the brighter pixels lie. This is the feature's own setting, relative to its
			// parent; the polarity that actually applies comes from GetEffectivePolarity.
			get;
			// Under the summary rule, polarities multiply down the chain. A feature set to -1
			// under a parent whose effective polarity is -1 ends up at +1. Flipping a parent's
			// sign flips the effective polarity of every descendant. A 0 anywhere above a feature
			// makes that feature's effective polarity 0, whatever its own setting.
			set;
		}

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/SUMMARY' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/PARAMETERS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/parameter[@retval="1"]' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/CONTENT' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/ERROR_HRESULTS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectiveWeight"]/EVENTS' />
		[CogDocSummary("If this feature has no ParentFeature, then its effective weight is the value of the Weight property. If this feature has a ParentFeature, then the effective weight is the Weight times the effective weight of the ParentFeature.")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectiveWeight\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectiveWeight\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectiveWeight\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectiveWeight\"]/EVENTS' />")]
		double GetEffectiveWeight();

		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/SUMMARY' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/PARAMETERS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/parameter[@retval="1"]' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/CONTENT' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/ERROR_HRESULTS' />
		/// <include file='CognexCore.merged.xml' path='//interface[@name="ICogModelFeature"]/function[@vbname="GetEffectivePolarity"]/EVENTS' />
		[CogDocSummary("If this feature has no ParentFeature, then its effective polarity is the value of the Polarity property. If this feature has a ParentFeature, then the effective polarity is the Polarity times the effective polarity of the ParentFeature.")]
		[CogDocReturns("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectivePolarity\"]/parameter[@retval=\"1\"]/CONTENT' />")]
		[CogDocRemarks("<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectivePolarity\"]/CONTENT' />")]
		[CogDocException("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectivePolarity\"]/ERROR_HRESULTS' />")]
		[CogDocEvent("Txmog", "<include file='CognexCore.merged.xml' path='//interface[@name=\"ICogModelFeature\"]/function[@vbname=\"GetEffectivePolarity\"]/EVENTS' />")]
		CogShapeModelPolarityConstants GetEffectivePolarity();
	}
}
