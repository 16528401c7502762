namespace Cognex.Designer.Communications.Properties
{
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
	[global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
	public class Resources
	{
		private static global::System.Resources.ResourceManager resourceMan;

		private static global::System.Globalization.CultureInfo resourceCulture;

		internal Resources()
		{
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((Resources.resourceMan == null))
				{
					Resources.resourceMan = new global::System.Resources.ResourceManager("Cognex.Designer.Communications.Properties.Resources", typeof(Resources).Assembly);
				}
				return Resources.resourceMan;
			}
		}

		[global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public static System.Globalization.CultureInfo Culture
		{
			get
			{
				return Resources.resourceCulture;
			}
			set
			{
				Resources.resourceCulture = value;
			}
		}

		public static string AllBuffers
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("AllBuffers", Resources.resourceCulture)));
			}
		}

		public static string BigEndian
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("BigEndian", Resources.resourceCulture)));
			}
		}

		public static string CombiningASetOfVariablesIntoAByteArray
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("CombiningASetOfVariablesIntoAByteArray", Resources.resourceCulture)));
			}
		}

		public static string Common
		{
			get
			{
				return Resources.ResourceManager.GetString("Common", Resources.resourceCulture);
			}
		}

		public static string CommunicationFactoryProtocol
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("CommunicationFactoryProtocol", Resources.resourceCulture)));
			}
		}

		public static string ConsumeMode
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("ConsumeMode", Resources.resourceCulture)));
			}
		}

		public static string CustomProtocolName
		{
			get
			{
				return Resources.ResourceManager.GetString("CustomProtocolName", Resources.resourceCulture);
			}
		}

		public static string Data
		{
			get
			{
				return Resources.ResourceManager.GetString("Data", Resources.resourceCulture);
			}
		}

		public static string DataFormat
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("DataFormat", Resources.resourceCulture)));
			}
		}

		public static string DataType
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("DataType", Resources.resourceCulture)));
			}
		}

		public static string DontWait
		{
			get
			{
				return Resources.ResourceManager.GetString("DontWait", Resources.resourceCulture);
			}
		}

		public static string EtherNet_IP
		{
			get
			{
				return Resources.ResourceManager.GetString("EtherNet_IP", Resources.resourceCulture);
			}
		}

		public static string ExtractingValuesFromAByteArray
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("ExtractingValuesFromAByteArray", Resources.resourceCulture)));
			}
		}

		public static string FormatPLCInputData
		{
			get
			{
				return Resources.ResourceManager.GetString("FormatPLCInputData", Resources.resourceCulture);
			}
		}

		public static string FormatPLCOutputData
		{
			get
			{
				return Resources.ResourceManager.GetString("FormatPLCOutputData", Resources.resourceCulture);
			}
		}

		public static string LittleEndian
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("LittleEndian", Resources.resourceCulture)));
			}
		}

		public static string OneBuffer
		{
			get
			{
				return ((string)(Resources.ResourceManager.GetString("OneBuffer", Resources.resourceCulture)));
			}
		}

		public static string PROFINET
		{
			get
			{
				return Resources.ResourceManager.GetString("PROFINET", Resources.resourceCulture);
			}
		}

		public static string RunMode
		{
			get
			{
				return Resources.ResourceManager.GetString("RunMode", Resources.resourceCulture);
			}
		}

		public static string SelectedDevice
		{
			get
			{
				return Resources.ResourceManager.GetString("SelectedDevice", Resources.resourceCulture);
			}
		}

		public static string SLMP
		{
			get
			{
				return Resources.ResourceManager.GetString("SLMP", Resources.resourceCulture);
			}
		}

		public static string Timeoutms
		{
			get
			{
				return Resources.ResourceManager.GetString("Timeoutms", Resources.resourceCulture);
			}
		}

		public static string WaitUntilDataReceived
		{
			get
			{
				return Resources.ResourceManager.GetString("WaitUntilDataReceived", Resources.resourceCulture);
			}
		}

		// Messages the input buffer block throws and no resource table of the part holds: no
		// received data, and a field (named by {0}) that runs past the received bytes.
		public static string NoBytesSpecified => "No bytes were received.";

		public static string OffsetOrSizeGreaterThanReceiveDataSize => "The offset or size of '{0}' is greater than the received data size.";

		// Messages the output buffer block throws for a field (named by {0}) whose value has the wrong type or is longer
		// than the field.
		public static string InvalidTypeFormat => "The value of '{0}' has a type that the field does not take.";

		public static string InvalidInputLengthFormat => "The value of '{0}' is longer than the field.";
	}
}
