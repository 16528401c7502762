namespace Cognex.Designer.Communications.Properties
{

    // 
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    // 

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    var temp = new global::System.Resources.ResourceManager("Cognex.Designer.Communications.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   重写当前线程的 CurrentUICulture 属性，对
        ///   使用此强类型资源类的所有资源查找执行重写。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get => resourceCulture;
            set => resourceCulture = value;
        }

        /// <summary>
        ///   查找类似 All Buffers 的本地化字符串。
        /// </summary>
        public static string AllBuffers => ResourceManager.GetString(nameof(AllBuffers), resourceCulture);

        /// <summary>
        ///   查找类似 Big Endian 的本地化字符串。
        /// </summary>
        public static string BigEndian => ResourceManager.GetString(nameof(BigEndian), resourceCulture);

        /// <summary>
        ///   查找类似 Combining a set of variables into a byte array 的本地化字符串。
        /// </summary>
        public static string CombiningASetOfVariablesIntoAByteArray => ResourceManager.GetString(nameof(CombiningASetOfVariablesIntoAByteArray), resourceCulture);
        
        /// <summary>
        ///   查找类似 Common 的本地化字符串。
        /// </summary>
        public static string Common => ResourceManager.GetString(nameof(Common), resourceCulture);

        /// <summary>
        ///   查找类似 Communication Factory Protocol 的本地化字符串。
        /// </summary>
        public static string CommunicationFactoryProtocol => ResourceManager.GetString(nameof(CommunicationFactoryProtocol), resourceCulture);

        /// <summary>
        ///   查找类似 Consume Mode 的本地化字符串。
        /// </summary>
        public static string ConsumeMode => ResourceManager.GetString(nameof(ConsumeMode), resourceCulture);

        /// <summary>
        ///   查找类似 Custom Protocol 的本地化字符串。
        /// </summary>
        public static string CustomProtocolName => ResourceManager.GetString(nameof(CustomProtocolName), resourceCulture);

        /// <summary>
        ///   查找类似 Data 的本地化字符串。
        /// </summary>
        public static string Data => ResourceManager.GetString(nameof(Data), resourceCulture);

        /// <summary>
        ///   查找类似 Data Format 的本地化字符串。
        /// </summary>
        public static string DataFormat => ResourceManager.GetString(nameof(DataFormat), resourceCulture);

        /// <summary>
        ///   查找类似 Data Type 的本地化字符串。
        /// </summary>
        public static string DataType => ResourceManager.GetString(nameof(DataType), resourceCulture);

        /// <summary>
        ///   查找类似 Do Not Wait 的本地化字符串。
        /// </summary>
        public static string DontWait => ResourceManager.GetString(nameof(DontWait), resourceCulture);

        /// <summary>
        ///   查找类似 EtherNet/IP 的本地化字符串。
        /// </summary>
        public static string EtherNet_IP => ResourceManager.GetString(nameof(EtherNet_IP), resourceCulture);

        /// <summary>
        ///   查找类似 Extracting values from a byte array 的本地化字符串。
        /// </summary>
        public static string ExtractingValuesFromAByteArray => ResourceManager.GetString(nameof(ExtractingValuesFromAByteArray), resourceCulture);

        /// <summary>
        ///   查找类似 Format PLC Input Data 的本地化字符串。
        /// </summary>
        public static string FormatPLCInputData => ResourceManager.GetString(nameof(FormatPLCInputData), resourceCulture);

        /// <summary>
        ///   查找类似 Format PLC Output Data 的本地化字符串。
        /// </summary>
        public static string FormatPLCOutputData => ResourceManager.GetString(nameof(FormatPLCOutputData), resourceCulture);

        /// <summary>
        ///   查找类似 Little Endian 的本地化字符串。
        /// </summary>
        public static string LittleEndian => ResourceManager.GetString(nameof(LittleEndian), resourceCulture);

        /// <summary>
        ///   查找类似 One Buffer 的本地化字符串。
        /// </summary>
        public static string OneBuffer => ResourceManager.GetString(nameof(OneBuffer), resourceCulture);

        /// <summary>
        ///   查找类似 PROFINET 的本地化字符串。
        /// </summary>
        public static string PROFINET => ResourceManager.GetString(nameof(PROFINET), resourceCulture);

        /// <summary>
        ///   查找类似 Run Mode 的本地化字符串。
        /// </summary>
        public static string RunMode => ResourceManager.GetString(nameof(RunMode), resourceCulture);

        /// <summary>
        ///   查找类似 Selected Device 的本地化字符串。
        /// </summary>
        public static string SelectedDevice => ResourceManager.GetString(nameof(SelectedDevice), resourceCulture);

        /// <summary>
        ///   查找类似 SLMP 的本地化字符串。
        /// </summary>
        public static string SLMP => ResourceManager.GetString(nameof(SLMP), resourceCulture);

        /// <summary>
        ///   查找类似 Timeout (ms) 的本地化字符串。
        /// </summary>
        public static string Timeoutms => ResourceManager.GetString(nameof(Timeoutms), resourceCulture);

        /// <summary>
        ///   查找类似 Wait Until Data Received 的本地化字符串。
        /// </summary>
        public static string WaitUntilDataReceived => ResourceManager.GetString(nameof(WaitUntilDataReceived), resourceCulture);
    }
}
