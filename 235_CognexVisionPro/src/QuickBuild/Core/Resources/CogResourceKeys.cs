using System;

namespace Cognex.VisionPro.QuickBuild.Core.Resources
{
	/// <summary>
	/// Resource keys used by the Core Quick Build project.
	/// </summary>
	public class CogResourceKeys
	{
		/// <summary>
		/// Help file
		/// </summary>
		public const string RkHelpFile = "RkHelpFile";

		// Base classes

		/// <summary>
		/// Key for Base.GetObjectData(): Error
		/// </summary>
		public const string RkGetObjectDataJob1 = "RkGetObjectDataJob1";
		/// <summary>
		/// Key for Base.GetObjectData(): Error
		/// </summary>
		public const string RkGetObjectDataJob3 = "RkGetObjectDataJob3";


		/// <summary>
		/// Key for Base.SetManager(): Error
		/// </summary>
		public const string RkManagerGet = "RkManagerGet";
		/// <summary>
		/// Key for Base.SetManager(): Error
		/// </summary>
		public const string RkManagerSet = "RkManagerSet";

		/// <summary>
		/// Key for Base.SetName(): Error
		/// </summary>
		public const string RkNameSet1 = "RkNameSet1";
		/// <summary>
		/// Key for Base.SetName(): Error
		/// </summary>
		public const string RkNameSet2 = "RkNameSet2";
		/// <summary>
		/// Key for Base.SetName(): Error
		/// </summary>
		public const string RkNameSet3 = "RkNameSet3";


		// CogJob

		/// <summary>
		/// Key for CogJob.Run(): Error
		/// </summary>
		public const string RkRun1 = "RkRun1";
		/// <summary>
		/// Key for all Job classes implementing ICogJobRun(): Error
		/// </summary>
		public const string RkJobRunNotRunnable = "RkJobRunNotRunnable";
		/// <summary>
		/// Key for CogJob.Run(): Error
		/// </summary>
		public const string RkRun3 = "RkRun3";
		/// <summary>
		/// Key for CogJob.Run(): Error
		/// </summary>
		public const string RkRun4 = "RkRun4";
		/// <summary>
		/// Key for CogJob.Run(): Error
		/// </summary>
		public const string RkRun6 = "RkRun6";
		/// <summary>
		/// Key for CogJob.Run(): Error
		/// </summary>
		public const string RkRun8 = "RkRun8";


		/// <summary>
		/// Key for CogJob.RunContinuous(): Error
		/// </summary>
		public const string RkRunContinuous1 = "RkRunContinuous1";
		/// <summary>
		/// Key for CogJob.RunContinuous(): Error
		/// </summary>
		public const string RkRunContinuous3 = "RkRunContinuous3";
		/// <summary>
		/// Key for CogJob.RunContinuous(): Error
		/// </summary>
		public const string RkRunContinuous4 = "RkRunContinuous4";


		/// <summary>
		/// Key for CogJob.RunCount(): Error
		/// </summary>
		public const string RkRunCount = "RkRunCount";
		/// <summary>
		/// Key for CogJob.RunCountEnable(): Error
		/// </summary>
		public const string RkRunCountEnable = "RkRunCountEnable";
		/// <summary>
		/// Key for CogJob.RunContinuous(): Error
		/// </summary>
		public const string RkRunContinuous6 = "RkRunContinuous6";
		/// <summary>
		/// Key for CogJob.RunContinuous(): Error
		/// </summary>
		public const string RkRunContinuous8 = "RkRunContinuous8";


		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify1 = "RkRunVerify1";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify4 = "RkRunVerify4";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify7 = "RkRunVerify7";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify9 = "RkRunVerify9";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify10 = "RkRunVerify10";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify11 = "RkRunVerify11";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify14 = "RkRunVerify14";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify17 = "RkRunVerify17";
		/// <summary>
		/// Key for CogJob.RunVerify(): Error
		/// </summary>
		public const string RkRunVerify18 = "RkRunVerify18";


		/// <summary>
		/// Key for CogJob.RunMode(): Error
		/// </summary>
		public const string RkRunMode = "RkRunMode";


		/// <summary>
		/// Key for CogJob.Reset(): Error
		/// </summary>
		public const string RkReset = "RkReset";


		/// <summary>
		/// Key for CogJob.AcqFifo: Error
		/// </summary>
		public const string RkAcqFifo = "RkAcqFifo";


		/// <summary>
		/// Key for CogJob.StartMode: Error
		/// </summary>
		public const string RkStartMode = "RkStartMode";


		/// <summary>
		/// Key for CogJob.StartCount: Error
		/// </summary>
		public const string RkStartCount = "RkStartCount";


		/// <summary>
		/// Key for CogJob.StartTriggerRate: Error
		/// </summary>
		public const string RkStartTriggerRate1 = "RkStartTriggerRate1";
		/// <summary>
		/// Key for CogJob.StartTriggerRate: Error
		/// </summary>
		public const string RkStartTriggerRate2 = "RkStartTriggerRate2";


		/// <summary>
		/// Key for CogJob.VisionTool: Error
		/// </summary>
		public const string RkVisionTool = "RkVisionTool";


		/// <summary>
		/// Key for CogJobManager.ImageQueueFlush: Error
		/// </summary>
		public const string RkImageQueueFlush = "RkImageQueueFlush";


		/// <summary>
		/// Key for CogJob.DiscreteQueueCapacity: Error
		/// </summary>
		public const string RkDiscreteQueueCapacity1 = "RkDiscreteQueueCapacity1";


		/// <summary>
		/// Key for CogJob.ImageQueueCapacity: Error
		/// </summary>
		public const string RkImageQueueCapacity1 = "RkImageQueueCapacity1";
		/// <summary>
		/// Key for CogJob.ImageQueueCapacity: Error
		/// </summary>
		public const string RkImageQueueCapacity2 = "RkImageQueueCapacity2";


		/// <summary>
		/// Key for CogJob Collection Editor: Text
		/// </summary>
		public const string RkOwnedIndependent = "RkOwnedIndependent";


		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkAdd1 = "RkVisionToolLinkAdd1";
		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkAdd2 = "RkVisionToolLinkAdd2";


		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkRemove1 = "RkVisionToolLinkRemove1";
		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkRemove2 = "RkVisionToolLinkRemove2";
		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkRemoveLinkName1 = "RkVisionToolLinkRemoveLinkName1";
		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLinkRemoveLinkName2 = "RkVisionToolLinkRemoveLinkName2";


		/// <summary>
		/// Key for CogJob.VTLink.AddLink(): Error
		/// </summary>
		public const string RkVisionToolLink1 = "RkVisionToolLink1";


		/// <summary>
		/// Key for CogJob.RealTimeQueueFlush(): Error
		/// </summary>
		public const string RkRealTimeQueueFlushInternal = "RkRealTimeQueueFlushInternal";


		/// <summary>
		/// Key for CogJob.RealTimeQueueCapacity: Error
		/// </summary>
		public const string RkRealTimeQueueCapacityInternal = "RkRealTimeQueueCapacityInternal";


		// CogJobManager


		/// <summary>
		/// Key for CogJobManager.GetObjectData(): Error
		/// </summary>
		public const string RkJobManagerGetObjectData1 = "RkJobManagerGetObjectData1";
		/// <summary>
		/// Key for CogJobManager.GetObjectData(): Error
		/// </summary>
		public const string RkJobManagerGetObjectData3 = "RkJobManagerGetObjectData3";


		/// <summary>
		/// Key for CogJobManager.ControllerName(): Error
		/// </summary>
		public const string RkJobManagerName = "RkJobManagerName";


		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerCheckJobsStopped1 = "RkJobManagerCheckJobsStopped1";
		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerCheckJobsStopped3 = "RkJobManagerCheckJobsStopped3";

		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerCheckForAcqFifoTool = "RkJobManagerCheckForAcqFifoTool";


		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd1 = "RkJobManagerJobAdd1";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd3 = "RkJobManagerJobAdd3";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd5 = "RkJobManagerJobAdd5";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd7 = "RkJobManagerJobAdd7";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd9 = "RkJobManagerJobAdd9";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd10 = "RkJobManagerJobAdd10";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd12 = "RkJobManagerJobAdd12";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd14 = "RkJobManagerJobAdd14";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd15 = "RkJobManagerJobAdd15";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAdd17 = "RkJobManagerJobAdd17";
		/// <summary>
		/// Key for CogJobManager.JobAdd(): Error
		/// </summary>
		public const string RkJobManagerJobAddOnline = "RkJobManagerJobAddOnline";


		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemoveOnline = "RkJobManagerJobRemoveOnline";
		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemove1 = "RkJobManagerJobRemove1";
		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemove3 = "RkJobManagerJobRemove3";
		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemove5 = "RkJobManagerJobRemove5";
		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemove6 = "RkJobManagerJobRemove6";
		/// <summary>
		/// Key for CogJobManager.JobRemove(): Error
		/// </summary>
		public const string RkJobManagerJobRemove8 = "RkJobManagerJobRemove8";
		/// <summary>
		/// Key for CogJobManager.JobRemove(String): Error
		/// </summary>
		public const string RkJobManagerJobRemoveName1 = "RkJobManagerJobRemoveName1";
		/// <summary>
		/// Key for CogJobManager.JobRemove(String): Error
		/// </summary>
		public const string RkJobManagerJobRemoveName3 = "RkJobManagerJobRemoveName3";
		/// <summary>
		/// Key for CogJobManager.JobRemove(String): Error
		/// </summary>
		public const string RkJobManagerJobRemoveName4 = "RkJobManagerJobRemoveName4";
		/// <summary>
		/// Key for CogJobManager.JobRemoveCommon(): Error
		/// </summary>
		public const string RkJobManagerJobRemoveCommon1 = "RkJobManagerJobRemoveCommon1";
		/// <summary>
		/// Key for CogJobManager.JobRemoveCommon(): Error
		/// </summary>
		public const string RkJobManagerJobRemoveCommon3 = "RkJobManagerJobRemoveCommon3";


		/// <summary>
		/// Key for CogJobManager.Job(): Error
		/// </summary>
		public const string RkJobManagerJob1 = "RkJobManagerJob1";


		/// <summary>
		/// Key for CogJobManager.OperatingMode: Error
		/// </summary>
		public const string RkJobManagerOperatingMode1 = "RkJobManagerOperatingMode1";
		/// <summary>
		/// Key for CogJobManager.OperatingMode: Error
		/// </summary>
		public const string RkJobManagerOperatingMode3 = "RkJobManagerOperatingMode3";


		/// <summary>
		/// Key for CogJobManager.Run(): Error
		/// </summary>
		public const string RkJobManagerRun1 = "RkJobManagerRun1";
		/// <summary>
		/// Key for CogJobManager.Run(): Error
		/// </summary>
		public const string RkJobManagerRunNotRunnable = "RkJobManagerRunNotRunnable";
		/// <summary>
		/// Key for CogJobManager.Run(): Error
		/// </summary>
		public const string RkJobManagerNoOnline = "RkJobManagerNoOnline";


		/// <summary>
		/// Key for CogJobManager.RunContinuous(): Error
		/// </summary>
		public const string RkJobManagerRunContinuous1 = "RkJobManagerRunContinuous1";


		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerRunCommon1 = "RkJobManagerRunCommon1";
		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerRunCommon3 = "RkJobManagerRunCommon3";
		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerRunCommon5 = "RkJobManagerRunCommon5";
		/// <summary>
		/// Key for CogJobManager.CheckJobsStopped(): Error
		/// </summary>
		public const string RkJobManagerRunCommon6 = "RkJobManagerRunCommon6";


		/// <summary>
		/// Key for CogJobManager.Reset(): Error
		/// </summary>
		public const string RkJobManagerReset1 = "RkJobManagerReset1";
		/// <summary>
		/// Key for CogJobManager.Reset(): Error
		/// </summary>
		public const string RkJobManagerReset2 = "RkJobManagerReset2";
		/// <summary>
		/// Key for CogJobManager.Reset(): Error
		/// </summary>
		public const string RkJobManagerReset3 = "RkJobManagerReset3";


		/// <summary>
		/// Key for CogJobManager.UserQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerUserQueueFlush1 = "RkJobManagerUserQueueFlush1";
		/// <summary>
		/// Key for CogJobManager.UserQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerUserQueueFlush2 = "RkJobManagerUserQueueFlush2";
		/// <summary>
		/// Key for CogJobManager.UserQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerUserQueueFlush3 = "RkJobManagerUserQueueFlush3";


		/// <summary>
		/// Key for CogJobManager.FailureLogModes(): Error
		/// </summary>
		public const string RkJobManagerFailureLogModes1 = "RkJobManagerFailureLogModes1";
		/// <summary>
		/// Key for CogJobManager.FailureLogModes(): Error
		/// </summary>
		public const string RkJobManagerFailureLogModes2 = "RkJobManagerFailureLogModes2";
		/// <summary>
		/// Key for CogJobManager.FailureLogMode(): Error
		/// </summary>
		public const string RkJobManagerFailureLogModes3 = "RkJobManagerFailureLogModes3";


		/// <summary>
		/// Key for CogJobManager.FailureQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerFailureQueueFlush1 = "RkJobManagerFailureQueueFlush1";
		/// <summary>
		/// Key for CogJobManager.FailureQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerFailureQueueFlush2 = "RkJobManagerFailureQueueFlush2";
		/// <summary>
		/// Key for CogJobManager.FailureQueueFlush(): Error
		/// </summary>
		public const string RkJobManagerFailureQueueFlush3 = "RkJobManagerFailureQueueFlush3";


		/// <summary>
		/// Key for CogJobManager.ProcessingModelInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessingModelInternal1 = "RkJobManagerProcessingModelInternal1";
		/// <summary>
		/// Key for CogJobManager.ProcessingModelInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessingModelInternal2 = "RkJobManagerProcessingModelInternal2";
		/// <summary>
		/// Key for CogJobManager.ProcessingModelInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessingModelInternal3 = "RkJobManagerProcessingModelInternal3";


		/// <summary>
		/// Key for CogJobManager.ProcessorCountInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessorCountInternal1 = "RkJobManagerProcessorCountInternal1";
		/// <summary>
		/// Key for CogJobManager.ProcessorCountInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessorCountInternal2 = "RkJobManagerProcessorCountInternal2";
		/// <summary>
		/// Key for CogJobManager.ProcessorCountInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessorCountInternal3 = "RkJobManagerProcessorCountInternal3";
		/// <summary>
		/// Key for CogJobManager.ProcessorCountInternal(): Error
		/// </summary>
		public const string RkJobManagerProcessorCountInternal4 = "RkJobManagerProcessorCountInternal4";


		/// <summary>
		/// Key for CogJobManager: Text
		/// </summary>
		public const string RkJobManagerOwnedIndependent = "RkJobManagerOwnedIndependent";
		/// <summary>
		/// Key for CogJobManager: Text
		/// </summary>
		public const string RkJobManagerOwnedDependent = "RkJobManagerOwnedDependent";


		/// <summary>
		/// Key for CogJobManager.VisionToolLinkAddInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkAddInternal1 = "RkJobManagerVisionToolLinkAddInternal1";
		/// <summary>
		/// Key for CogJobManager.VisionToolLinkAddInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkAddInternal2 = "RkJobManagerVisionToolLinkAddInternal2";

		/// <summary>
		/// Key for CogJobManager.VisionToolLinkRemoveInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkRemoveInternal = "RkJobManagerVisionToolLinkRemoveInternal";
		/// <summary>
		/// Key for CogJobManager.VisionToolLinkRemoveInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkRemoveInterna2 = "RkJobManagerVisionToolLinkRemoveInterna2";


		/// <summary>
		/// Key for CogJobManager.VisionToolLinkRemoveInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkRemoveInternal1 = "RkJobManagerVisionToolLinkRemoveInternal1";
		/// <summary>
		/// Key for CogJobManager.VisionToolLinkRemoveInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkRemoveInternal2 = "RkJobManagerVisionToolLinkRemoveInternal2";

		/// <summary>
		/// Key for CogJobManager.VisionToolLinkInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolLinkInternal1 = "RkJobManagerVisionToolLinkInternal1";

		/// <summary>
		/// Key for CogJobManager.RealTimeQueueFlushInternal(): Error
		/// </summary>
		public const string RkJobManagerRealTimeQueueFlushInternal1 = "RkJobManagerRealTimeQueueFlushInternal1";
		/// <summary>
		/// Key for CogJobManager.RealTimeQueueFlushInternal(): Error
		/// </summary>
		public const string RkJobManagerRealTimeQueueFlushInternal2 = "RkJobManagerRealTimeQueueFlushInternal2";
		/// <summary>
		/// Key for CogJobManager.RealTimeQueueFlushInternal(): Error
		/// </summary>
		public const string RkJobManagerRealTimeQueueFlushInternal3 = "RkJobManagerRealTimeQueueFlushInternal3";

		/// <summary>
		/// Key for CogJobManager.VisionToolInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolInternal1 = "RkJobManagerVisionToolInternal1";
		/// <summary>
		/// Key for CogJobManager.VisionToolInternal(): Error
		/// </summary>
		public const string RkJobManagerVisionToolInternal2 = "RkJobManagerVisionToolInternal2";


		/// <summary>
		/// Key for CogJobManager.GarbageCollection(): Error
		/// </summary>
		public const string RkJobManagerGarbageCollection1 = "RkJobManagerGarbageCollection1";
		/// <summary>
		/// Key for CogJobManager.GarbageCollection(): Error
		/// </summary>
		public const string RkJobManagerGarbageCollection2 = "RkJobManagerGarbageCollection2";
		/// <summary>
		/// Key for CogJobManager.GarbageCollection(): Error
		/// </summary>
		public const string RkJobManagerGarbageCollection3 = "RkJobManagerGarbageCollection3";


		/// <summary>
		/// Key for  CogJobManagerOffline.GarbageCollectionInterval: Error
		/// </summary>
		public const string RkJobManagerGarbageCollectionInterval1 = "RkJobManagerGarbageCollectionInterval1";
		/// <summary>
		/// Key for  CogJobManagerOffline.GarbageCollectionInterval: Error
		/// </summary>
		public const string RkJobManagerGarbageCollectionInterval2 = "RkJobManagerGarbageCollectionInterval2";
		/// <summary>
		/// Key for  CogJobManagerOffline.GarbageCollectionInterval: Error
		/// </summary>
		public const string RkJobManagerGarbageCollectionInterval3 = "RkJobManagerGarbageCollectionInterval3";


        /// <summary>
        /// Key for property CogJobManager.HandleImageQueueOverflow
        /// </summary>
		public const string RkJobManagerHandleImageQueueOverflow = "RkJobManagerHandleImageQueueOverflow";

        /// <summary>
        /// Key for property CogJobManager.HandleIOHandlerError
        /// </summary>
        public const string RkJobManagerHandleIOError = "RkJobManagerHandleIOError";

        /// <summary>
        /// Key for property CogJobManager.ClearIOQueueWhenStop
        /// </summary>
        public const string RkJobManagerClearIOQueueWhenStop = "RkJobManagerClearIOQueueWhenStop";

        /// <summary>
        /// Key for property CogJobManager.EnableIO
        /// </summary>
        public const string RkJobManagerEnableIO = "RkJobManagerEnableIO";

		/// <summary>
		/// Key for property CogJobManagerOffLine.Queue
		/// </summary>
		public const string RkRAQueueDequeue = "RkRAQueueDequeue";

		/// <summary>
		/// Key for property CogJobManagerOffLine.Queue
		/// </summary>
		public const string RkRAQueueDequeueIndex1 = "RkRAQueueDequeueIndex1";

		/// <summary>
		/// Key for property CogJobManagerOffLine.Queue
		/// </summary>
		public const string RkRAQueueDequeueIndex2 = "RkRAQueueDequeueIndex2";

		/// <summary>
		/// Key for property CogJobManagerOffLine.Queue
		/// </summary>
		public const string RkRAQueuePeek1 = "RkRAQueuePeek1";

		/// <summary>
		/// Key for property CogJobManagerOffLine.Queue
		/// </summary>
		public const string RkRAQueuePeek2 = "RkRAQueuePeek2";


		// CogVTLinks

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkInputImage1 = "RkVTLinksCogVTLinkInputImage1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkInputImage2 = "RkVTLinksCogVTLinkInputImage2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkInputImage3 = "RkVTLinksCogVTLinkInputImage3";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkResult1 = "RkVTLinksCogVTLinkResult1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkResult2 = "RkVTLinksCogVTLinkResult2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkResult3 = "RkVTLinksCogVTLinkResult3";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkResult4 = "RkVTLinksCogVTLinkResult4";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecords1 = "RkVTLinksCogVTLinkLastRunRecords1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecords2 = "RkVTLinksCogVTLinkLastRunRecords2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecords3 = "RkVTLinksCogVTLinkLastRunRecords3";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecordsFromJob1 = "RkVTLinksCogVTLinkLastRunRecordsFromJob1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecordsFromJob2 = "RkVTLinksCogVTLinkLastRunRecordsFromJob2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkLastRunRecordsFromJob3 = "RkVTLinksCogVTLinkLastRunRecordsFromJob3";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkProcessedImage1 = "RkVTLinksCogVTLinkProcessedImage1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkProcessedImage2 = "RkVTLinksCogVTLinkProcessedImage2";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkProcessedImageFromJob1 = "RkVTLinksCogVTLinkProcessedImageFromJob1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkProcessedImageFromJob2 = "RkVTLinksCogVTLinkProcessedImageFromJob2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkProcessedImageFromJob3 = "RkVTLinksCogVTLinkProcessedImageFromJob3";

		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkToolsTogether1 = "RkVTLinksCogVTLinkToolsTogether1";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkToolsTogether2 = "RkVTLinksCogVTLinkToolsTogether2";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkToolsTogether3 = "RkVTLinksCogVTLinkToolsTogether3";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkToolsTogether4 = "RkVTLinksCogVTLinkToolsTogether4";
		/// <summary>
		/// Key for CogVTLinks.CogVTLink(CogVTLink)
		/// </summary>
		public const string RkVTLinksCogVTLinkToolsTogether5 = "RkVTLinksCogVTLinkToolsTogether5";


		// CogIOHandler

		/// <summary>
		/// Key for CogIOHandler.DataReady signal threading error message format
		/// </summary>
		public const string RkDataReadySignalException = "RkDataReadySignalException";

		/// <summary>
		/// Key for CogIOHandler when line is shared but NoWait is true error message format
		/// </summary>
		public const string RkIOHandlerLineSharedException = "RkIOHandlerLineSharedException";

        /// <summary>
        /// Key for CogIOHandler.DiscreteItemOverflow error message
        /// </summary>
		public const string RkIOHandlerDiscreteQueueOverflow = "RkIOHandlerDiscreteQueueOverflow";

        /// <summary>
        /// Key for CogIOHandler.RecordProcessingError error message
        /// </summary>
		public const string RkIOHandlerRecordProcessingError = "RkIOHandlerRecordProcessingError";

        /// <summary>
        /// Key for CogIOHandler.DiscreteItemQueuesEmpty error message
        /// </summary>
		public const string RkIOHandlerDiscreteQueueEmpty = "RkIOHandlerDiscreteQueueEmpty";

        /// <summary>
        /// Key for CogIOHandler.SendOutputError error message
        /// </summary>
		public const string RkIOHandlerSendOutputError = "RkIOHandlerSendOutputError";

        /// <summary>
        /// Key for CogIOHandler.AcqCompleteError error message
        /// </summary>
		public const string RkIOHandlerAcqCompleteError = "RkIOHandlerAcqCompleteError";

        /// <summary>
        /// Key for CogIOHandler.MoveError error message
        /// </summary>
		public const string RkIOHandlerMovePartError = "RkIOHandlerMovePartError";

        /// <summary>
        /// Key for CogIOHandler.StreamItemOverflow error message
        /// </summary>
		public const string RkIOHandlerIOQueueOverflowError = "RkIOHandlerIOQueueOverflowError";

		/// <summary>
		/// Key for CogIOErrorOccurredEventArgs.Message
		/// </summary>
		public const string RkIOHandlerIOInputLineError = "RkIOHandlerIOInputLineError";

		/// <summary>
		/// Key for CogIOHandler.CTSHandshakeRequired error message
		/// </summary>
		public const string RkIOHandlerNoClearToSend = "RkIOHandlerNoClearToSend";

		/// <summary>
		/// Key for CogIOHandler Missing error message
		/// </summary>
		public const string RKIOHandlerMissing = "RKIOHandlerMissing";

		/// <summary>
		/// Key for CogIOHandler Disable error message
		/// </summary>
		public const string RKIOHandlerDisabled = "RKIOHandlerDisabled";

		/// <summary>
		/// Key for CogIOHandler.StreamItemOverflow error message
		/// </summary>
		public const string RkIOHandlerStreamQueueOverflow = "RkIOHandlerStreamQueueOverflow";


		// CogDiscreteDevice structure

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceOnLine = "RkIOConfigDiscreteDeviceOnLine";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceOffLine = "RkIOConfigDiscreteDeviceOffLine";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceEStop = "RkIOConfigDiscreteDeviceEStop";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceClearToSend = "RkIOConfigDiscreteDeviceClearToSend";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceRunContinuously = "RkIOConfigDiscreteDeviceRunContinuously";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkIOConfigDiscreteDeviceRunOnce = "RkIOConfigDiscreteDeviceRunOnce";

		/// <summary>
		/// Key for CogIOHandler.OnLineValue error message
		/// </summary>
		public const string RkInvalidLineNumber = "RkInvalidLineNumber";


		// CogHelperApplication

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMApplication = "RKJMApplication";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMCannotOfflineError = "RKJMCannotOfflineError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMOfflineError = "RKJMOfflineError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJobRunningError = "RKJobRunningError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMStopError = "RKJMStopError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMRunOnceAllJobsError = "RKJMRunOnceAllJobsError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMStopAllJobsError = "RKJMStopAllJobsError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMStop = "RKJMStop";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMOnlineError = "RKJMOnlineError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKJMOnlineJMRunningError = "RKJMOnlineJMRunningError";

		/// <summary>
		/// Key for CogJobManager OnlineExceptionMessage error message
		/// </summary>
		public const string RKInputDeviceFailure = "RKInputDeviceFailure";

		/// <summary>
		/// Key for CogScriptable.UnauthorizedScriptingAccess error message
		/// </summary>
		public const string RkUnauthorizedScriptMsg = "RkUnauthorizedScriptMsg";


		// CogSyntheticAcq

		/// <summary>
		/// Key for a CogSyntheticAcq error message
		/// </summary>
		public const string RkSyntheticAcqDirectoryDoesNotExist = "RkSyntheticAcqDirectoryDoesNotExist";

		/// <summary>
		/// Key for a CogSyntheticAcq error message
		/// </summary>
		public const string RkSyntheticAcqFileOrDirectoryDoesNotExist = "RkSyntheticAcqFileOrDirectoryDoesNotExist";

		/// <summary>
		/// Key for a CogSyntheticAcq error message
		/// </summary>
		public const string RkSyntheticAcqDirectoryEmpty = "RkSyntheticAcqDirectoryEmpty";

		/// <summary>
		/// Key for a CogSyntheticAcq error message
		/// </summary>
		public const string RkSyntheticAcqFilenameNotSet = "RkSyntheticAcqFilenameNotSet";


		// CogJobResultHistory

		/// <summary>
		/// Key for a CogJobResultHistory error message
		/// </summary>
		public const string RkJobResultHistoryInterfaceNotImplemented = "RkJobResultHistoryInterfaceNotImplemented";

		/// <summary>
		/// Key for a CogJobResultHistory error message
		/// </summary>
		public const string RkJobResultHistoryQueueBounds = "RkJobResultHistoryQueueBounds";

		/// <summary>
		/// Key for a CogJobResultHistory error message
		/// </summary>
		public const string RkJobResultHistoryQueueEnumeratorInvalid = "RkJobResultHistoryQueueEnumeratorInvalid";


		// FileDialog

		/// <summary>
		/// Resource key for the filter text for all files.
		/// </summary>
		public const string RkImageFilterTextAllFiles = "RkImageFilterTextAllFiles";
	}
}
