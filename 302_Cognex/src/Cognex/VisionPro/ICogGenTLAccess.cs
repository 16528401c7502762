namespace Cognex.VisionPro
{
	using Cognex.VisionPro.Implementation.Internal;
	using System;
    using System.Runtime.InteropServices;

	/// <summary>
	///		Interface for accessing features and GenTL hardware info.
	/// </summary>
	[CogDocSummary("Interface for accessing features and GenTL hardware info.")]
	[CogDocRemarks("<include file='CognexGenTL.merged.xml' path='//interface[@name=\"ICogFeatureAccessGenTL\"]/CONTENT' />")]
	public interface ICogGenTLAccess
	{
		/// <summary>Read the feature identified by <paramref name="node"/>. Works with any data type.</summary>
		/// <param name="node">The name of the feature node to be processed.</param>
		/// <remarks>
		///		The contents of the returned string will vary depending upon the data type of the feature node.  
		///		An Enum node will return one of the valid enum values.  A Boolean node will return either '1' (True), or '0' (False).
		///		<para>You should not attempt to call the <see cref="ICogGenTLAccess.GetFeature"/> method on a Command node.  It is an error to set or get the value of a Command node.</para>
		/// </remarks>
		[CogDocSummary("Read the feature identified by <paramref name=\"node\"/>. Works with any data type.")]
		[CogDocRemarks("The contents of the returned string will vary depending upon the data type of the feature node.  An Enum node will return one of the valid enum values.  A Boolean node will return either '1' (True), or '0' (False).<para>You should not attempt to call the <see cref=\"M:Cognex.VisionPro.ICogGenTLAccess.GetFeature\"/> method on a Command node.  It is an error to set or get the value of a Command node.</para>")]
		[CogDocParam("node", "The name of the feature node to be processed.")]
		string GetFeature(string node);

		/// <summary>Write the feature identified by <paramref name="node"/>. Works with any data type.</summary>
		/// <param name="node">The name of the feature node to be processed.</param>
		/// <param name="value">
		/// The value to be written to the feature node. This string must contain data that matches the data type of the feature node.</param>
		/// <remarks>
		///		You must set the contents of the <paramref name="value"/> string to match the data type of the feature node.  
		///		For an Enum node <paramref name="value"/> must be one of the valid enum values.  For a Boolean node <paramref name="value"/> must be either '1' (True), or '0' (False).  
		///		For an Integer node <paramref name="value"/> must be a properly formatted integer, and for a Float node it must be a properly formatted floating point number.
		///		<para>You should not attempt to call the <see cref="ICogGenTLAccess.SetFeature"/> method on a Command node.  It is an error to set or get the value of a Command node.</para>
		/// </remarks>
		[CogDocSummary("Write the feature identified by <paramref name=\"node\"/>. Works with any data type.")]
		[CogDocRemarks("You must set the contents of the <paramref name=\"value\"/> string to match the data type of the feature node.  For an Enum node <paramref name=\"value\"/> must be one of the valid enum values.  For a Boolean node <paramref name=\"value\"/> must be either '1' (True), or '0' (False).  For an Integer node <paramref name=\"value\"/> must be a properly formatted integer, and for a Float node it must be a properly formatted floating point number. <para>You should not attempt to call the <see cref=\"M:Cognex.VisionPro.ICogGenTLAccess.SetFeature\"/> method on a Command node.  It is an error to set or get the value of a Command node.</para>")]
		[CogDocParam("node", "The name of the feature node to be processed.")]
		[CogDocParam("value", "The value to be written to the feature node. This string must contain data that matches the data type of the feature node.")]
		void SetFeature(string node, string value);

		/// <summary>Execute the command identified by <paramref name="node"/>.</summary>
		/// <param name="node">The name of the feature node to be executed. It must be a command.</param>
		[CogDocSummary("Execute the command identified by <paramref name=\"node\"/>.")]
		[CogDocParam("node", "The name of the feature node to be executed. It must be a command.")]
		void ExecuteCommand(string node);

		/// <summary>Read the integer feature identified by <paramref name="node"/>.</summary>
		/// <param name="node">The name of the feature node to be read. It must be an integer feature.</param>
		[CogDocSummary("Read the integer feature identified by <paramref name=\"node\"/>.")]
		[CogDocParam("node", "The name of the feature node to be read. It must be an integer feature.")]
		uint GetIntegerFeature(string node);

		/// <summary>Write the integer feature identified by <paramref name="node"/>.</summary>
		/// <param name="node">The name of the feature node to be written. It must be an integer feature.</param>
		/// <param name="value">The integer value to be written to the feature node.</param>
		[CogDocSummary("Write the integer feature identified by <paramref name=\"node\"/>.")]
		[CogDocParam("node", "The name of the feature node to be written. It must be an integer feature.")]
		[CogDocParam("value", "The integer value to be written to the feature node.")]
		void SetIntegerFeature(string node, uint value);

		/// <summary>Read the double feature identified by <paramref name="node"/>.</summary>
		/// <param name="node">The name of the feature node to be read. It must be a floating point feature.</param>
		[CogDocSummary("Read the double feature identified by <paramref name=\"node\"/>.")]
		[CogDocParam("node", "The name of the feature node to be read. It must be a floating point feature.")]
		double GetDoubleFeature(string node);

		/// <summary>Write the double feature identified by <paramref name="node"/>.</summary>
		/// <param name="node">The name of the feature node to be written. It must be a floating point feature.</param>
		/// <param name="value">The floating point value to be written to the feature node.</param>
		[CogDocSummary("Write the double feature identified by <paramref name=\"node\"/>.")]
		[CogDocParam("node", "The name of the feature node to be written. It must be a floating point feature.")]
		[CogDocParam("value", "The floating point value to be written to the feature node.")]
		void SetDoubleFeature(string node, double value);

		/// <summary>Get the child features of the specified <paramref name="category" /> node. Use the "Root" category to get the top level features.</summary>
		/// <param name="category">The name of the feature node to be processed. It should be a category node.</param>
		/// <remarks>
		///		If the given node is not a category node the returned collection will contain zero strings.
		/// 
		///		<para>The "Root" node of a GenTL frame grabber may contain features within the following sub-categories:
		///		<list type="bullet">
		///			<item>Cognex meta-features: Cognex-specific features that are interpreted directly by VisionPro software.</item>
		///			<item>GenTL System features: Standard GenICam features that control the GenTL System module.  These features are prefixed with the three letters "SY_", and are organized under the "SY_Root" category node.</item>
		///			<item>GenTL Interface features: Standard GenICam features that control the GenTL Interface module.  These features are prefixed with the three letters "IF_", and are organized under the "IF_Root" category node.</item>
		///			<item>GenTL Local Port features: Standard GenICam features that control the GenTL Local Port module.  These features are prefixed with the three letters "LP_", and are organized under the "LP_Root" category node.</item>
		///			<item>GenTL Remote Device features: Standard GenICam features that control the remote device.  These features are the features of the camera itself, and are not specified by the GenTL standard.  
		///				These features are all prefixed with the three letters "RD_", and are organized under the "RD_Root" category node.
		///			 	<para>The "RD_" features are the ones that you will use most of the time.  For example, if you want to read the current value of the "BalanceWhiteAuto" feature from your camera, you should read the "RD_BalanceWhiteAuto" feature in VisionPro.</para>
		///			</item>
		///			<item>GenTL Data Stream features: Standard GenICam features that control the GenTL Data Stream module.  These features are prefixed with the three letters "DS_", and are organized under the "DS_Root" category node.</item>
		///		</list>
		/// 	</para>
		/// </remarks>
		[CogDocSummary("Get the child features of the specified <paramref name=\"category\"/> node. Use the \"Root\" category to get the top level features.")]
		[CogDocParam("category", "The name of the feature node to be processed. It should be a category node.")]
		[CogDocRemarks("If the given node is not a category node the returned collection will contain zero strings.<para>The \"Root\" node of a GenTL frame grabber may contain features within the following sub-categories: <list type=\"bullet\"><item>Cognex meta-features: Cognex-specific features that are interpreted directly by VisionPro software.</item><item>GenTL System features: Standard GenICam features that control the GenTL System module.  These features are prefixed with the three letters \"SY_\", and are organized under the \"SY_Root\" category node.</item><item>GenTL Interface features: Standard GenICam features that control the GenTL Interface module.  These features are prefixed with the three letters \"IF_\", and are organized under the \"IF_Root\" category node.</item><item>GenTL Local Port features: Standard GenICam features that control the GenTL Local Port module.  These features are prefixed with the three letters \"LP_\", and are organized under the \"LP_Root\" category node.</item><item>GenTL Remote Device features: Standard GenICam features that control the remote device.  These features are the features of the camera itself, and are not specified by the GenTL standard. These features are all prefixed with the three letters \"RD_\", and are organized under the \"RD_Root\" category node. <para>The \"RD_\" features are the ones that you will use most of the time.  For example, if you want to read the current value of the \"BalanceWhiteAuto\" feature from your camera, you should read the \"RD_BalanceWhiteAuto\" feature in VisionPro.</para></item><item>GenTL Data Stream features: Standard GenICam features that control the GenTL Data Stream module.  These features are prefixed with the three letters \"DS_\", and are organized under the \"DS_Root\" category node.</item></list></para>")]
		CogStringCollection GetAvailableFeatures(string category);

		/// <summary>Get the type of this feature.</summary>
		/// <param name="feature">The name of the feature node to be processed.</param>
		/// <returns>If the returned value is Unknown, access via the VisionPro API will not be possible.</returns>
		[CogDocSummary("Get the type of this feature.")]
		[CogDocParam("feature", "The name of the feature node to be processed.")]
		CogCustomPropertyTypeConstants GetFeatureType(string feature);

		/// <summary>Get the valid settings for an enum feature.</summary>
		/// <param name="feature">The name of the feature node to be processed. It should be an enumeration node.</param>
		/// <remarks>If the given node is not an enumeration node the returned collection will contain zero strings.</remarks>
		[CogDocSummary("Get the valid settings for an enum feature.")]
		[CogDocParam("feature", "The name of the feature node to be processed. It should be an enumeration node.")]
		[CogDocRemarks("If the given node is not an enumeration node the returned collection will contain zero strings.")]
		CogStringCollection GetValidEnumValues(string feature);

		/// <summary>Get a helpful comment describing the feature.</summary>
		/// <param name="feature">The name of the feature node to be processed.</param>
		[CogDocSummary("Get a helpful comment describing the feature.")]
		[CogDocParam("feature", "The name of the feature node to be processed.")]
		string GetComment(string feature);

		/// <summary>Returns true if the feature is readable. Otherwise, returns false.</summary>
		/// <param name="feature">The name of the feature node to be processed.</param>
		[CogDocSummary("Returns true if the feature is readable. Otherwise, returns false.")]
		[CogDocParam("feature", "The name of the feature node to be processed.")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsReadable(string feature);

		/// <summary>Returns true if the feature is writable. Otherwise, returns false.</summary>
		/// <param name="feature">The name of the feature node to be processed.</param>
		[CogDocSummary("Returns true if the feature is writable. Otherwise, returns false.")]
		[CogDocParam("feature", "The name of the feature node to be processed.")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsWriteable(string feature);

		/// <summary>Returns true if the feature is reserved. Otherwise, returns false.</summary>
		/// <param name="feature">The name of the feature node to be processed.</param>
		/// <remarks>Reserved features should be controlled exclusively by VisionPro software.  
		/// You should not set the value of a reserved feature, or execute a reserved command.  
		/// Doing so will almost-certainly not have the effect you desire, and may interfere with the normal operation of VisionPro image acquisition.</remarks>
		[CogDocSummary("Returns true if the feature is reserved. Otherwise, returns false.")]
		[CogDocParam("feature", "The name of the feature node to be processed.")]
		[CogDocRemarks("Reserved features should be controlled exclusively by VisionPro software.  You should not set the value of a reserved feature, or execute a reserved command. Doing so will almost-certainly not have the effect you desire, and may interfere with the normal operation of VisionPro image acquisition.")]
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsReserved(string feature);

		/// <summary>Returns a string containing the GenTL producer name.</summary>
		[CogDocSummary("Returns a string containing the GenTL producer name.")]
		string FindProducer();

		/// <summary>Returns the Feature Snapshot data for this camera.  A Feature Snapshot is a text description of all the features available, including their name, type, categorization, and current value.</summary>
		[CogDocSummary("Returns the Feature Snapshot data for this camera.  A Feature Snapshot is a text description of all the features available, including their name, type, categorization, and current value.")]
		string GetFSFromCamera();

		/// <summary>Returns the GenTL transport layer type from the camera.</summary>
		[CogDocSummary("Returns the GenTL transport layer type from the camera.")]
		string TLType { get; }
	}
}
