/*
 * Defines what each color tool request supplies to
 * SolmetorColorToolEditorBase.SendColorToolCommand: whether to wait for a data reply, a request
 * code, a payload size and a payload writer. RequestDataLength must equal the bytes
 * WriteRequestData writes, because that size goes into the message header.
 */
namespace Cognex.InSight.Internal
{
	internal abstract class SolmetorColorToolCustomProtocolCommand
	{
		public abstract bool WaitForColorDataMsg
		{ get; }

		public abstract SolmetorColorToolCustomProtocolCommand.CustomProtocolRequest RequestID
		{ get; }

		public abstract int RequestDataLength
		{ get; }

		public abstract void WriteRequestData(IspWriter bw);

		internal enum CustomProtocolRequest
		{
			ExtractorGetGroupList,
			ExtractorGetGroupData,
			ExtractorGetModelData,
			ExtractorSortModelList,
			ExtractorMarkGroups,
			ExtractorMarkModels,
			ExtractorBeginTrainingSession,
			ExtractorSetTrainingRegion,
			ExtractorTrain,
			ExtractorEndTrainingSession,
			ExtractorGetColorSamples,
			ExtractorGetEnabledGroups,
			ExtractorGetLibraryName,
			/// <summary>
			/// Match codes start at 100, which keeps them apart from the Extractor codes. The code
			/// is sent as a uint.
			/// </summary>
			MatchGetModelList=100,
			MatchGetModelData,
			MatchGetEnabledModelList,
			MatchGetColorSamples,
			MatchSetTrainingPolygon,
			MatchGetLibraryName
		}
	}
}
