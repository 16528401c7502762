/*
 * Defines the classes that XmlSerializer maps device replies onto. NativeModeStatusResponse and
 * each class derived from it carry the root element name Response, so one reply document can be
 * deserialized into whichever subclass the caller picks, and Status is read the same way every
 * time. Nested classes such as TuneParams, TuneLimit, NativeModeTuneStep and
 * NativeModeWaferSummaryInfo mirror the child elements of those replies; where a member name
 * differs from its XML name, the attribute decides what is read. A few members compute values
 * instead of only storing them: TuneLimit turns integer fields into flags with bit masks,
 * TuneLightMode expands a comma list into a bool array, and Region converts to and from
 * SolmetorGraphicRegion. ExceptionEventArgs is an event argument holder with no XML mapping.
 */
using System;
using System.Xml.Serialization;


namespace Cognex.InSight.WaferID.WaferIDControl.Communication
{
	///<summary>
	/// Encapsulates a native mode XML response that contains a status.
    /// buildmode(external)
	///</summary>
	[XmlRoot(ElementName = "Response")]
    public class NativeModeStatusResponse
	{
		/// <summary>
		/// Same text as the XmlRoot name on this class and on each derived reply class, so this
		/// constant names the root element of any of these reply documents.
		/// </summary>
		public const string ResponseElementName = "Response";

        // the status element.
        private int status = 0;
        ///<summary>
        /// Status to communicate back to host program.
        ///</summary>
        public int Status
        {
            get { return status; }
            set { status = value; }
        }
	}

    /// <summary>
    /// Get configuration tune
    /// </summary>
    [XmlRoot(ElementName = "Response")]
    public class GetConfigTuneResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Null after deserialization when the reply has no TuneParams element; the nested Light,
        /// Size and Filter groups are likewise null when their elements are missing.
        /// </summary>
        [XmlElement("TuneParams")]
        public TuneParams Params;
    }

    public class TuneParams
    {
        [XmlElement("UseLimits")]
        public bool UseLimits;

        [XmlElement("Light")]
        public LightTuneParams Light;

        [XmlElement("Size")]
        public SizeTuneParams Size;

        [XmlElement("Filter")]
        public FilterTuneParams Filter;
    }

    public class LightTuneParams
    {
        [XmlElement("Enable")]
        public bool Enable;

        [XmlElement("Mode")]
        public ModeTuneParams Mode;

        [XmlElement("Power")]
        public PowerTuneParams Power;
    }

    public class ModeTuneParams
    {
        [XmlElement("Enable")]
        public bool Enable;

        [XmlElement("Mode1")]
        public bool Mode1;

        [XmlElement("Mode2")]
        public bool Mode2;

        [XmlElement("Mode3")]
        public bool Mode3;

        [XmlElement("Mode4")]
        public bool Mode4;

        [XmlElement("Mode5")]
        public bool Mode5;

        [XmlElement("Mode6")]
        public bool Mode6;

        [XmlElement("Mode7")]
        public bool Mode7;

        [XmlElement("Mode8")]
        public bool Mode8;

        [XmlElement("Mode9")]
        public bool Mode9;

        [XmlElement("Mode10")]
        public bool Mode10;

        [XmlElement("Mode11")]
        public bool Mode11;

        [XmlElement("Custom")]
        public bool Custom;

        [XmlElement("External")]
        public bool External;

        /// <summary>
        /// Filled from the Expansion element, not from an element named Auxiliary; the attribute,
        /// not the field name, decides the mapping.
        /// </summary>
        [XmlElement("Expansion")]
        public bool Auxiliary;
    }

    /// <summary>
    /// The Min, Max and Step values are floats taken as sent, with no check that Min is below Max;
    /// Step is filled from the StepSize element.
    /// </summary>
    public class PowerTuneParams
    {
        [XmlElement("Enable")]
        public bool Enable;

        [XmlElement("Auto")]
        public bool Auto;

        [XmlElement("Min")]
        public float Min;

        [XmlElement("Max")]
        public float Max;

        [XmlElement("StepSize")]
        public float Step;
    }

    public class SizeTuneParams
    {
        [XmlElement("Enable")]
        public bool Enable;

        /// <summary>
        /// Taken as a plain integer from the PlusMinus element and not range-checked here.
        /// </summary>
        [XmlElement("PlusMinus")]
        public int PlusMinus;
    }

    public class FilterTuneParams
    {
        [XmlElement("Enable")]
        public bool Enable;

        /// <summary>
        /// Depth is filled from MaxOperations and Method from TuningMethod; both integers pass
        /// through unchecked, and the remaining bools each map to an element of the same name.
        /// </summary>
        [XmlElement("MaxOperations")]
        public int Depth;

        [XmlElement("TuningMethod")]
        public int Method;

        [XmlElement("Erode")]
        public bool Erode;

        [XmlElement("Dilate")]
        public bool Dilate;

        [XmlElement("LowPass")]
        public bool LowPass;

        [XmlElement("HighPass")]
        public bool HighPass;

        [XmlElement("Open")]
        public bool Open;

        [XmlElement("Close")]
        public bool Close;

        [XmlElement("TopHat")]
        public bool TopHat;

        [XmlElement("BotHat")]
        public bool BotHat;

        [XmlElement("Clip")]
        public bool Clip;

        [XmlElement("Equalize")]
        public bool Equalize;
    }

    /// <summary>
    /// Event arguments for Wafer Configuration exceptions.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used, so handlers reading Exception
        /// must allow for null.
        /// </summary>
        private Exception exception;

        public ExceptionEventArgs()
		{ }

        /// <summary>
        /// Initialize a new instance of exception.
        /// </summary>
        /// <param name="exception"></param>
        public ExceptionEventArgs(Exception exception)
        {
            this.exception = exception;
        }

        public Exception Exception
        {
            get { return this.exception; }
        }
    }

    /// <summary>
    ///  A central fixture for wafer rotation.
    /// </summary>
    /// <remarks>
    /// Maintains a central fixture to generate offsets for locating the wafer mark.
    /// </remarks>
    public class Fixture
    {
        /// <summary>
        /// These three whole-number values are serialized as Row, Col and Theta elements when a
        /// Fixture appears inside a wafer summary.
        /// </summary>
        private int row;    // center row position
        private int col;    // center column position
        private int theta;  // the angle of the camera

        /// <summary>
        /// The center row position.
        /// </summary>
        public int Row
        {
            get { return this.row; }
            set { this.row = value; }
        }

        /// <summary>
        /// The center column position.
        /// </summary>
        public int Col
        {
            get { return this.col; }
            set { this.col = value; }
        }

        /// <summary>
        /// The angle of the camera in degrees (down)
        /// </summary>
        public int Theta
        {
            get { return this.theta; }
            set { this.theta = value; }
        }
    }

    /// <summary>
    /// Native Log (reading stats)- pass, fail, score, etc.  Used for NativeModeConfigLogInfo.
    /// </summary>
    public class NativeModeConfigLogInfo
    {
        private int id;
        private int passed;           // 1 for pass, 0 for fail
        private string str;           /// data returned from the OCR recognition       
        private int score;
        private int tryLog;
        private int tuneLog;
        private int numberPassed;
        private int numberFailed;
        private int numberTunePassed;
        private int numberTuneFailed;
        private float averageScore;

        /// <summary>
        /// Id is read from an attribute of the log element; Passed, String, Score, TryLog and
        /// TuneLog have no attributes, so each maps to a child element named after the property.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Passed
        {
            get { return this.passed; }
            set { this.passed = value; }
        }

        public string String
        {
            get { return this.str; }
            set { this.str = value; }
        }

        public int Score
        {
            get { return this.score; }
            set { this.score = value; }
        }

        public int TryLog
        {
            get { return this.tryLog; }
            set { this.tryLog = value; }
        }

        public int TuneLog
        {
            get { return this.tuneLog; }
            set { this.tuneLog = value; }
        }

        /// <summary>
        /// The counters and the average use shortened element names (NumPassed, NumFailed,
        /// NumTunePassed, NumTuneFailed, AvgScore); the reply must use these names, not the
        /// property names.
        /// </summary>
        [XmlElement("NumPassed")]
        public int NumberPassed
        {
            get { return this.numberPassed; }
            set { this.numberPassed = value; }
        }

        [XmlElement("NumFailed")]
        public int NumberFailed
        {
            get { return this.numberFailed; }
            set { this.numberFailed = value; }
        }

        [XmlElement("NumTunePassed")]
        public int NumberTunePassed
        {
            get { return this.numberTunePassed; }
            set { this.numberTunePassed = value; }
        }

        [XmlElement("NumTuneFailed")]
        public int NumberTuneFailed
        {
            get { return this.numberTuneFailed; }
            set { this.numberTuneFailed = value; }
        }

        [XmlElement("AvgScore")]
        public float AverageScore
        {
            get { return this.averageScore; }
            set { this.averageScore = value; }
        }
    }

    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
    public class NativeModeFilterResponse : NativeModeStatusResponse
	{
		/// <summary>
		/// Null when the reply has no CustomFilters element.
		/// </summary>
		[XmlElement("CustomFilters")]
        public CustomFilters Filters;

	}

    public class CustomFilters
    {
        /// <summary>
        /// Because the array carries XmlElement, each entry is a bare Name element inside
        /// CustomFilters with no extra wrapper; two Name elements give a two-item array.
        /// </summary>
        [XmlElement("Name")]
        public string[] Name;
    }

    /// <summary>
	/// Extends a response element to provide for responses containing a floating point value.
	/// 
	/// The string contained in the data block is first converted to a floating point value.  
	/// </summary>
    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
    public class NativeModeFloatResponse : NativeModeStatusResponse
	{
        /// <summary>
        /// Filled from the Float element as a single-precision value.
        /// </summary>
        private float f;
        /// <summary>
        /// Floating point value returned from the device.
        /// </summary>
        public float Float
        {
            get { return f; }
            set { f = value; }
        }
	}

    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
    public class NativeModeOperationResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Each CustomFilter element directly under Response becomes one array entry; the array is
        /// null when none appear.
        /// </summary>
        [XmlElement("CustomFilter")]
        public CustomFilter[] Operation;
    }

    public class CustomFilter 
    {
        /// <summary>
        /// Id and Count keep the raw attribute text as strings; only Enable is parsed, as an XML
        /// boolean (true, false, 1 or 0).
        /// </summary>
        [XmlAttribute("Id")]
        public string Id;

        [XmlAttribute("Name")]
        public string Name;

        [XmlAttribute("Count")]
        public string Count;

        [XmlAttribute("Enable")]
        public bool Enable;

        [XmlElement("ImageFilter")]
        public ImageFilter[] ImgFilter; 

        /// <summary>
        /// ImageFilter and FilterOperation elements both land in the same ImgFilter array, so
        /// whichever name the reply uses fills it; on serialization the same entries are written
        /// under both names.
        /// </summary>
        [XmlElement("FilterOperation")]
        public ImageFilter[] FilterOperation
        {
            get { return ImgFilter; }
            set
            {
                // Ignoring null keeps an array that was already set from being replaced by null.
                if (value != null)
                {
                    ImgFilter = value;
                }
            }
        }
    }

    public class ImageFilter
    {
         [XmlAttribute("Name")]
        public string Name;

        [XmlAttribute("Type")]
        public string Type;

        /// <summary>
        /// AutoTuned is parsed as an XML boolean, and Param gives one float per repeated Param
        /// element, in document order.
        /// </summary>
        [XmlAttribute("AutoTuned")]
        public bool IsAutoTuned;

        [XmlElement("Param")]
        public float[] Param;
    }

    /// <summary>
	/// Encapsulates responses containing the results of reading configurations.
	/// </summary>
	/// <remarks>
	///     <para>
    /// Some configurations can return tools that run.  For example reading the OCR configurations can 
    /// return zero or more Strings.  When the tool is run, zero or more strings can be returned.
	///     </para>
	///  </remarks> 
    //buildmode(external)
	[XmlRoot(ElementName="Response")]
	public class NativeModeReadConfigResponses : NativeModeStatusResponse
	{
        /// <summary>
        /// Each result is a repeated Result element directly under Response; the field starts null
        /// and stays null when no Result element is present.
        /// </summary>
        [XmlElement]
        public NativeModeReadConfigResponse[] Result = null;
	}

    /// <summary>
    /// Encapsulates responses containing the results of reading a configuration
    /// </summary>
    public class NativeModeReadConfigResponse : NativeModeConfigLogInfo
    {
        /// <summary>
        /// Adds a normalized score and execution time to the log fields inherited from
        /// NativeModeConfigLogInfo, so one Result element carries both sets of child elements.
        /// </summary>
        [XmlElement]
        public float ScoreNormalized;
        [XmlElement]
        public float ExecutionSeconds;

        /// <summary>
        /// One entry per repeated Orc element inside the Result; null when there are none.
        /// </summary>
        [XmlElement]
        public NativeModeOrcResponse[] Orc;
    }

    public class NativeModeOrcResponse
    {
        private int id;
        private int c;
        private int val;
        private int row;
        private int col;

        /// <summary>
        /// Id is an attribute of the Orc element, while Char, Value, Row and Col are child
        /// elements, all parsed as integers.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        public int Char
        {
            get { return c; }
            set { c = value; }
        }

        public int Value
        {
            get { return val; }
            set { val = value; }
        }

        public int Row
        {
            get { return row; }
            set { row = value; }
        }

        public int Col
        {
            get { return col; }
            set { col = value; }
        }
    }

    /// <summary>
    /// Startup job response.
    /// </summary>
    //buildmode(external)
    [XmlRoot(ElementName="Response")]
    public class NativeModeStartupJobResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Null when the reply has no Startup element.
        /// </summary>
        private NativeModeJobInfo startup;

        public NativeModeJobInfo Startup
        {
            get { return startup; }
            set { startup = value; }
        }
    }

    /// <summary>
    /// Information about the job that will run the next time the reader boots.
    /// </summary>
    public class NativeModeJobInfo
    {
        private string jobName;
        /// <summary>
        /// Online is kept as raw element text; nothing here parses or validates it.
        /// </summary>
        private string online;

        /// <summary>
        /// Name of the job.
        /// </summary>
        [XmlElement("JobName")]
        public string JobName
        {
            get { return jobName; }
            set { jobName = value; }
        }

        /// <summary>
        /// "False" if offline, "True" if online.
        /// </summary>
        [XmlElement("Online")]
        public string Online
        {
            get { return online; }
            set { online = value; }
        }
    }

    ///<summary>
    /// Encapsulates a response with string content.
    ///</summary>
    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
    public class NativeModeStringResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Filled from the String element; null when that element is missing.
        /// </summary>
        private string s;

        /// <summary>
        /// The string encapsulated by the response object.
        /// </summary>
        public string String
        {
            get { return s; }
            set { s = value; }
        }
    }

    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
    public class NativeModeTuneConfigResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Null when the reply has no TuneStep element.
        /// </summary>
        private NativeModeTuneStep tuneStep;

        public NativeModeTuneStep TuneStep
        {
            get { return tuneStep; }
            set { tuneStep = value; }
        }
    }

    public class NativeModeTuneStep
    {
        private int id;

        private int percent;

        private int numberRead;

        private NativeModeTuneConfigResult current;

        private NativeModeTuneConfigResult best;

        /// <summary>
        /// Id and Percent are attributes of the TuneStep element, while NumRead, Current and Best
        /// are child elements.
        /// </summary>
        [XmlAttribute]
        public int Id
        {
            get { return id; }
            set { id = value; }
        }

        [XmlAttribute]
       public int Percent
         {
             get { return percent; }
             set { percent = value; }
         }

        [XmlElement("NumRead")]
        public int NumberRead
        {
            get { return numberRead; }
            set { numberRead = value; }
        }

        /// <summary>
        /// Current and Best are two separate results of the same shape, each with its own Passed,
        /// String and Score; either is null when its element is missing.
        /// </summary>
        public NativeModeTuneConfigResult Current
        {
            get { return current; }
            set { current = value; }
        }

        public NativeModeTuneConfigResult Best
        {
            get { return best; }
            set { best = value; }
        }

    }

    public class NativeModeTuneConfigResult
    {
        private int passed;
        private string str;
        private int score;

        public int Passed
        {
            get { return this.passed; }
            set { this.passed = value; }
        }

        public string String
        {
            get { return this.str; }
            set { this.str = value; }
        }

        public int Score
        {
            get { return this.score; }
            set { this.score = value; }
        }
    }

    //buildmode(external)
    [XmlRoot(ElementName = "Response")]
   public class NativeModeTuneLimitResponse : NativeModeStatusResponse
   {

       /// <summary>
       /// Null when the reply has no TuneLimit element.
       /// </summary>
       [XmlElement("TuneLimit")]
       public TuneLimit Limit;
   }

    public class TuneLimit
    {
        /// <summary>
        /// Raw integer from the Enable element; the Enable property counts any positive value as
        /// enabled, so 0 or a negative number reads as false.
        /// </summary>
        [XmlElement("Enable")]
        public int enable;

        /// <summary>
        /// Read-only, so XmlSerializer skips it; only the enable field takes part in the XML, and
        /// the same holds for the other computed flags below.
        /// </summary>
        public bool Enable
        {
            get { return enable > 0; }
        }

        /// <summary>
        /// Bit field read by TuneMark (32), TuneSize (12), TuneFilter (16), LightMode (2) and
        /// LightPower (1); for example 37 gives TuneMark (37&amp;32=32), TuneSize (37&amp;12=4) and
        /// LightPower (37&amp;1=1), but not LightMode or TuneFilter.
        /// </summary>
        [XmlElement("OfflineItem")]
        public int OfflineItem;

        public bool TuneMark
        {
            get { return !((OfflineItem & 32) == 0); }
        }

        public bool TuneSize
        {
            // True when either bit 4 or bit 8 is set, not only when both are.
            get { return !((OfflineItem & 12) == 0); }
        }

        [XmlElement("OnlineItem")]
        public int OnlineItem;

        /// <summary>
        /// MarkBlack tests bit 1 and MarkWhite tests bit 2, so Color 3 makes both true and 0 makes
        /// both false.
        /// </summary>
        [XmlElement("Color")]
        public int Color;

        public bool MarkBlack
        {
            get { return !((Color & 1) == 0); }
        }

        public bool MarkWhite
        {
            get { return !((Color & 2) == 0); }
        }

        /// <summary>
        /// The settings objects LightModeSettings and LightPowerSettings are null when their
        /// elements are missing; the LightMode and LightPower bools come from OfflineItem, not from
        /// these.
        /// </summary>
        [XmlElement("LightMode")]
        public TuneLightMode LightModeSettings;

        [XmlElement("LightPower")]
        public TuneLightPower LightPowerSettings;

        public bool LightPower
        {
            get { return !((OfflineItem & 1) == 0); }
        }

        public bool LightMode
        {
            get { return !((OfflineItem & 2) == 0); }
        }

        /// <summary>
        /// SizeCoarse and SizeFine are null when CoarseSize or FineSize is missing from the reply.
        /// </summary>
        [XmlElement("CoarseSize")]
        public CoarseSize SizeCoarse;

        [XmlElement("FineSize")]
        public FineSize SizeFine;


        public bool TuneFilter
        {
            get { return !((OfflineItem & 16) == 0); }
        }

        [XmlElement("TimeoutMs")]
        public int TimeoutMs;
    }

    public class TuneLightMode
    {
        private string _lightModesSelected;

        [XmlElement("Values")]
        public string LightModesSelected
        {
            get
            {
                return _lightModesSelected;
            }

            set
            {
                // The raw text is stored first and every flag is then cleared, so a new list
                // replaces the earlier selections instead of adding to them.
                _lightModesSelected = value;
                for (int i = 0; i < this.LightModeSelections.Length; i++)
                {
                    LightModeSelections[i] = false;
                }

                // Empty entries are dropped, so "1,,3," marks only indices 1 and 3; each entry
                // must parse as an integer from 0 to 14, the bounds of LightModeSelections, or the
                // assignment throws.
                string[] modes = _lightModesSelected.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string mode in modes)
                {
                    LightModeSelections[Convert.ToInt32(mode)]=true;
                }
            }
        }
        /// <summary>
        /// Fifteen flags indexed by mode number; as a public field it is also serialized under its
        /// own element name alongside Values.
        /// </summary>
        public bool[] LightModeSelections = new bool[15];
    }

    public class TuneLightPower
    {
        [XmlElement("Auto")]
        public bool Auto;

        [XmlElement("Min")]
        public float Min;

        [XmlElement("Max")]
        public float Max;

        [XmlElement("NumSteps")]
        public int NumSteps;

        /// <summary>
        /// Kept as text; unlike TuneLightMode, nothing here splits or parses it.
        /// </summary>
        [XmlElement("Values")]
        public string Values;
    }

    public class CoarseSize
    {
        [XmlElement("Min")]
        public int Min;

        [XmlElement("Max")]
        public int Max;

        [XmlElement("Increment")]
        public int Increment;

    }

    public class FineSize
    {
        [XmlElement("Min")]
        public int Min;

        [XmlElement("Max")]
        public int Max;

    }

    /// <summary>
	/// Logging XML for configuration status
	/// </summary>
    public class NativeModeWaferSummaryInfo
    {
        /// <summary>
        /// One entry per repeated ConfigLog element; BestConfig holds an index, and nothing here
        /// checks that it falls within this array.
        /// </summary>
        [XmlElement("ConfigLog")]
        public NativeModeConfigLogInfo[] ConfigurationLog;

        /// <summary>
        /// Null when the summary has no Fixture element.
        /// </summary>
        private Fixture fixture;

        public Fixture Fixture
        {
            get { return this.fixture; }
            set { this.fixture = value; }
        }

        private int bestConfig; // index of the best configuration 

        [XmlElement("BestConfig")]
        public int BestConfiguration
        {
            get { return bestConfig; }
            set { bestConfig = value; }
        }

        private int passed; // 1 for pass, 0 for fail
        public int Passed
        {
            get { return this.passed; }
            set { this.passed = value; }
        }

        private string str;             /// data returned from the OCR recognition
        public string String
        {
            get { return this.str; }
            set { this.str = value; }
        }

        private int score;
        public int Score
        {
            get { return this.score; }
            set { this.score = value; }
        }

        //	Return the region of the run- if neccessary.
        private Region region;

        /// <summary>
        /// Null unless the summary has a Region element; Region's parameterless constructor is what
        /// lets XmlSerializer create it.
        /// </summary>
        public Region Region
        {
            get { return this.region; }
            set { this.region = value; }
        }

        /// <summary>
        /// The number successfully read.
        /// </summary>
        private int numberPassed;

        [XmlElement("NumPassed")]
        public int NumberPassed
        {
            get { return this.numberPassed; }
            set { this.numberPassed = value; }    
        }

        /// <summary>
        /// The number which failed.
        /// </summary>
        private int numberFailed;

        [XmlElement("NumFailed")]   
        public int NumberFailed
        {
            get { return this.numberFailed; }
            set { this.numberFailed = value; }      
        }
        /// <summary>
        /// Average score.
        /// </summary>
        private float averageScore;

        [XmlElement("AvgScore")]
        public float AverageScore
        {
            get { return this.averageScore; }
            set { this.averageScore = value; }
        }

        /// <summary>
        /// Kept as raw text from the ReadLog element.
        /// </summary>
        private string readLog;

        //	Read log 
        public string ReadLog
        {
            get { return this.readLog; }
            set { this.readLog = value; }
        }
    }


    [XmlRoot(ElementName = "Response")]
    //buildmode(external)
    public class NativeModeWaferSummaryResponse : NativeModeStatusResponse
    {
        /// <summary>
        /// Null when the reply has no WaferSummary element.
        /// </summary>
        private NativeModeWaferSummaryInfo waferSummary;

        public NativeModeWaferSummaryInfo WaferSummary
        {
            get { return waferSummary; }
            set { waferSummary = value; }
        }
    }

    public class Region
    {
        /// <summary>
        /// Stores the six values as given, with no range checks.
        /// </summary>
        public Region(float row, float col, float high, float wide, float theta, float phi)
        {
            this.row   = row;
            this.col   = col;
            this.high  = high;
            this.wide  = wide;
            this.theta = theta;
            this.phi   = phi;
        }

        // unit regions- serializable
        public Region()
        {}

        public float Row { get { return row; } set { row = value; } }
        private float row;

        public float Col { get { return col; } set { col = value; } }
        private float col;

        public float High { get { return high; } set { high = value; } }
        private float high;

        public float Wide { get { return wide; } set { wide = value; } }
        private float wide;

        public float Theta { get { return theta; } set { theta = value; } }
        private float theta;

        public float Phi { get { return phi; } set { phi = value; } }
        private float phi;

        /// <summary>
        /// Sets the given InSight graphic region to this Region's value
        /// </summary>
        /// <param name="graphicRegion">InSight graphic region</param>
        public void SetRegion(Cognex.InSight.Graphic.SolmetorGraphicRegion graphicRegion)
        {
            // Overwrites the passed region's location, size, angle and curve in place; Row and Col
            // together become the location.
            graphicRegion.Location = new Cognex.InSight.SolmetorImageLocation(Row, Col);
            graphicRegion.Height = High;
            graphicRegion.Width = Wide;
            graphicRegion.Angle = Theta;
            graphicRegion.Curve = Phi; // note that this is "Phi", not "Curve"
        }

        /// <summary>
        /// Gets whatever data makes a region from an InSight region.
        /// </summary>
        /// <param name="graphicRegion">InSight graphic region</param>
        public static Region GetRegion(Cognex.InSight.Graphic.SolmetorGraphicRegion graphicRegion)
        {
            // Reads back the same properties SetRegion writes, splitting Location into Row and Col
            // and returning Curve into Phi.
            return new Region
            {
                Row   = graphicRegion.Location.Row,
                Col   = graphicRegion.Location.Column,
                High  = graphicRegion.Height,
                Wide  = graphicRegion.Width,
                Theta = graphicRegion.Angle,
                Phi   = graphicRegion.Curve,
            };
        }

        public static Cognex.InSight.Graphic.SolmetorGraphicRegion GetRegion(Region graphicRegion) 
        {
            Cognex.InSight.Graphic.SolmetorGraphicRegion region = new Cognex.InSight.Graphic.SolmetorGraphicRegion();
            // A null argument still yields a new graphic region, left uninitialized, rather than
            // null.
            if (graphicRegion != null)
            {
                // The label passed is the new region's own current Label, so no label comes from
                // the Region; the two leading integers are fixed and not taken from the Region.
                region.Initialize(1,
                                  4,
                                  graphicRegion.Row,
                                  graphicRegion.Col,
                                  graphicRegion.High,
                                  graphicRegion.Wide,
                                  graphicRegion.Theta,
                                  graphicRegion.Phi,
                                  region.Label);
            }
            return region;
        }
    }
}
