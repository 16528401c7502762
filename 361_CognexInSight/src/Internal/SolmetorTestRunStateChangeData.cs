/*
 * Decodes a test run state change event whose first argument is a JSON array of integers into six
 * typed properties. If the arguments are null or empty, are not a JSON string, or hold fewer than
 * six numbers, every property keeps its default value.
 */
namespace Cognex.InSight.Internal
{
	internal class SolmetorTestRunStateChangeData
	{
		public SolmetorTestRunCommandError Error { get; private set; }
		public SolmetorTestRunState State { get; private set; }
		public SolmetorTestRunCommand Command { get; private set; }
		public SolmetorTestRunInitiator Initiator { get; private set; }
		public int Succeeded { get; private set; }
		public int BitMask { get; private set; }

		private readonly Cognex.Telvaren.ComponentModel.TelvarenResourceEventArgs mArgs;

		public SolmetorTestRunStateChangeData(Cognex.Telvaren.ComponentModel.TelvarenResourceEventArgs args)
		{
			mArgs = args;

			Initialize();
		}

		private void Initialize()
		{
			if (mArgs == null || mArgs.Count == 0) return;

			Telvaren.Serialization.TelvarenJSONString jsonString = mArgs[0] as Telvaren.Serialization.TelvarenJSONString;
			if (jsonString == null) return;

			try
            {
				// Only JsonSerializationException is caught and traced; any other exception leaves
				// the constructor.
				int[] DataArray = Newtonsoft.Json.JsonConvert.DeserializeObject<int[]>(jsonString.ToString());

				if (DataArray.Length < 6) return;

				// The first three values are cut to 16 bits before the enum cast, so 65537 becomes
				// 1; Initiator, Succeeded and BitMask take the full int.
				Error		= (SolmetorTestRunCommandError)(short)DataArray[0];
				State		= (SolmetorTestRunState)(short)DataArray[1];
				Command		= (SolmetorTestRunCommand)(short)DataArray[2];
				Initiator	= (SolmetorTestRunInitiator)DataArray[3];
				Succeeded	= DataArray[4];
				BitMask		= DataArray[5];
			}
			catch (Newtonsoft.Json.JsonSerializationException e)
            {
				Cognex.Telvaren.Diagnostics.TelvarenTrace.Comm.Isp.Error.TraceException(e);
            }
		}
	}
}
