using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using Cognex.VisionPro.QuickBuild.IO;
using Cognex.VisionPro.QuickBuild.IO.Resources;

namespace Cognex.VisionPro.QuickBuild.Implementation.Internal
{
    // This class exists to assist in deserializing from VPP 2.0 to (only) VPP 2.0.  The default
    // is to deserialize any assembly and any version.  However, we want older VPP versions
    // to load only VPP 2.0 tools or applications.
    internal sealed class CogIOMCBSerializationBinder : System.Runtime.Serialization.SerializationBinder
    {
        /// <summary>
        /// Holds the full display name of this assembly, including its version, so every bound type
        /// resolves only against the currently executing assembly.
        /// </summary>
        private String assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().FullName;
        /// <summary>
        /// Maps the old Internal namespace names of the four serialized types onto their current IO
        /// namespace names; any other type name passes through unchanged.
        /// </summary>
        public override Type BindToType(string assemblyName, string typeName) 
        {
            if (typeName == "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOMCB")
            {
                typeName = "Cognex.VisionPro.QuickBuild.IO.CogIOMCB";
            }
            else if (typeName == "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOMCBPortDirectionConstants")
            {
                typeName = "Cognex.VisionPro.QuickBuild.IO.CogIOMCBPortDirectionConstants";
            }
            else if (typeName == "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOMCBPortNumberConstants")
            {
                typeName = "Cognex.VisionPro.QuickBuild.IO.CogIOMCBPortNumberConstants";
            }
            else if (typeName == "Cognex.VisionPro.QuickBuild.Implementation.Internal.CogIOLinePolarity")
            {
                typeName = "Cognex.VisionPro.QuickBuild.IO.CogIOLinePolarity";
            }

            // The type is always qualified with this assembly's full name, whatever assemblyName
            // the stream recorded. A name not found here makes Type.GetType return null rather
            // than throw.
            return Type.GetType(String.Format("{0}, {1}", typeName, assemblyVersion));
        }
    }

    /// <summary>
    /// CogMCBAPIBase is the abstract class inherited by both the "real" API to or
    /// hardware and the "fake" API that is used to provide dummy operation on machines which
    /// have no hardware present.
    /// </summary>
    public abstract class CogMCBAPIBase
    {
        public abstract void Init(int index);
        public abstract short DataIn(CogIOMCBPortNumberConstants portNum);
        public abstract Boolean BitIn(int line);
        public abstract void BitOut(int line, Boolean bValue);
        public abstract void ConfigPort(long port, long direction);
        public abstract void Reset();
        public abstract Boolean IsOpen { get; }
    }

    // This class wraps all the API calls that involve the GALSAREN board.
    // Reflection is used to get those methods as the required version may not be present
    // even if the hardware is.
	
    /// <summary>
    /// CogMCBAPI is the class that holds the private data of the API
    /// to the GALSAREN board.
    /// </summary>
    internal class CogMCBAPI : CogMCBAPIBase
    {
        // These are class variables that cache the type names. They need not be
        // thread safe as multiple threads will end up with the same values when they set them in 
        // the unlikely event of multiple threads trying to Open the MCB at the same time. 
        private static Assembly _galsarenAssembly = null;
        /// <summary>
        /// Set before Assembly.Load so that a failed load is not retried on every later call. An
        /// empty INI value returns before this is set, so the file is read again on the next call.
        /// </summary>
        private static bool _galsarenAttemptedToLoadAssembly = false;

        private object _galsarenBoard = null; // GalsarenDaq.GalsarenBoard
        private Type _galsarenDirectionType = null; // GalsarenDaq.DigitalPortDirection
        private Type _galsarenPortType = null; // GalsarenDaq.DigitalPortType
        private object _galsarenPortBase = null; // GalsarenDaq.DigitalPortType value
        private object _galsarenLogicStateHigh = null; // GalsarenDaq.DigitalLogicState.High
        private object _galsarenLogicStateLow = null; // GalsarenDaq.DigitalLogicState.Low
        private PropertyInfo _galsarenErrorValuePropertyInfo = null; // To get the ErrorInfo.Value property
        private PropertyInfo _galsarenErrorMessagePropertyInfo = null; // To get the ErrorInfo.Message property
        private MethodInfo _galsarenConfigPortMethodInfo = null; // To execute the GalsarenBoard.DConfigPort method
        private MethodInfo _galsarenBitOutMethodInfo = null; // To execute the GalsarenBoard.DBitOut method
        private MethodInfo _galsarenBitInMethodInfo = null; // To execute the GalsarenBoard.DBitin method
        private MethodInfo _galsarenDInMethodInfo = null; // To execute the GalsarenBoard.DIn method


        // Imports code from Win32, to read strings from the ini file.
        [DllImport ("kernel32")]
        private static extern int GetPrivateProfileString (String section, String key, 
            String def, StringBuilder retVal, int size, String filePath);

        static CogMCBAPI()
        {
        }

        /// <summary>
        /// Returns null instead of throwing when the INI key is empty, the assembly fails to load,
        /// or an earlier load attempt failed. Callers must handle a null board.
        /// </summary>
        internal static object CreateGalsarenBoardSilently(int brdNum)
        {
            if (_galsarenAssembly == null && !_galsarenAttemptedToLoadAssembly)
            {
                // Read the correct section of the VPP.ini file to get the assembly name to use.
                StringBuilder retAssemblyVal = new StringBuilder(100);
                // The file name has no directory part, so Windows looks for it in its own
                // directory, not the application folder. An empty default makes a missing section
                // or key show up as an empty string. Values longer than the 100-character buffer
                // are cut short.
                GetPrivateProfileString("Measurement Computing", "AssemblyName", "", 
                    retAssemblyVal, retAssemblyVal.Capacity, "VisionPro.ini");

                string assemblyFilename = retAssemblyVal.ToString();

                if (assemblyFilename == "")
                {
                    // Don't attempt to use MCB - unspecified assembly
                    // Just return the base object
                    return null;
                }
                else
                {
                    try
                    {
                        _galsarenAttemptedToLoadAssembly = true;
                        _galsarenAssembly = Assembly.Load(assemblyFilename);
                    }
                    catch
                    {
                        // Couldn't load the DLL, return the base object.
                        return null;
                    }
                }
            }

            // We weren't able to load the DLL, return the base object.
            if (_galsarenAssembly == null)
                return null;

            // CreateInstance with ignoreCase false returns null if the loaded assembly has no
            // public GalsarenDaq.GalsarenBoard type.
            object retVal = _galsarenAssembly.CreateInstance(
                "GalsarenDaq.GalsarenBoard",
                false,
                BindingFlags.CreateInstance,
                null,
                new Object[] {brdNum},
                System.Globalization.CultureInfo.CurrentCulture,
                null);

            return retVal;
        }

        /// <summary>
        /// Unlike CreateGalsarenBoardSilently, every failure here throws. If a previous load attempt
        /// failed, _galsarenAssembly is still null, so the INI file is read and the load is tried again.
        /// </summary>
        internal static object CreateGalsarenBoard(int brdNum)
        {
            if (_galsarenAssembly == null)
            {
                // Read the correct section of the VPP.ini file to get the assembly name to use.
                StringBuilder retAssemblyVal = new StringBuilder(100);
                GetPrivateProfileString("Measurement Computing", "AssemblyName", "", 
                    retAssemblyVal, retAssemblyVal.Capacity, "VisionPro.ini");

                if (retAssemblyVal.ToString() == "")
                    throw new Exception(CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBSectionError"));

                _galsarenAttemptedToLoadAssembly = true;
                // If this throws, the flag is already set, and CreateGalsarenBoardSilently will then
                // return null without trying again.
                _galsarenAssembly = Assembly.Load(retAssemblyVal.ToString());
            }

            object retVal = _galsarenAssembly.CreateInstance(
                "GalsarenDaq.GalsarenBoard",
                false,
                BindingFlags.CreateInstance,
                null,
                new Object[] {brdNum},
                System.Globalization.CultureInfo.CurrentCulture,
                null);

            // To Test if the data from the dll was retrieved propely.
            if (!CogIOMCB.IsGalsarenBoardValid(retVal))
                throw new Exception(
                    string.Format(
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBCreateBoardNumError"), 
                    brdNum.ToString()));

            return retVal;
        }

        internal CogMCBAPI()
        {
            // Leaves every field null, so IsOpen is false until Init succeeds.
            Reset();
        }

        public override void Reset()
        {
            _galsarenBoard = null;
            _galsarenDirectionType = null;
            _galsarenPortType = null;
            _galsarenPortBase = null;
            _galsarenLogicStateHigh = null;
            _galsarenLogicStateLow = null;
            _galsarenErrorValuePropertyInfo = null;
            _galsarenErrorMessagePropertyInfo = null;
            _galsarenConfigPortMethodInfo = null;
            _galsarenBitOutMethodInfo = null;
            _galsarenBitInMethodInfo = null;
            _galsarenDInMethodInfo = null;
        }

        /// <summary>
        /// Must run before DataIn, BitIn, BitOut or ConfigPort, because those calls use the
        /// reflected members set here. If any lookup throws partway through, _galsarenBoard is already
        /// set, so IsOpen reports true even though some members are still null.
        /// </summary>
        public override void Init(Int32 index)
        {
            _galsarenBoard = CreateGalsarenBoard(index);

            if (_galsarenBoard == null)
            {
                throw new System.InvalidOperationException(
                    string.Format(
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBOpenFailed"), 
                    index.ToString()));
            }

            // Load the type info for the DigitalPortDirection and DigitalPortType classes.
            Type galsarenBoardType = _galsarenBoard.GetType();
            Assembly galsarenAssembly = galsarenBoardType.Assembly;

            _galsarenDirectionType = galsarenAssembly.GetType("GalsarenDaq.DigitalPortDirection", true, true);
            _galsarenPortType = galsarenAssembly.GetType("GalsarenDaq.DigitalPortType", true, true);
            // Every BitIn and BitOut call addresses lines through this single port value, so the
            // line argument is an offset from this base port.
            _galsarenPortBase = Enum.ToObject(_galsarenPortType, 10ul);

            // Also load the DigitalLogicState up. We could declare a difference object
            // for each value, but this is marginally quicker
            Type _galsarenLogicState = galsarenAssembly.GetType("GalsarenDaq.DigitalLogicState", true, true);
            // Boxed once here so BitOut can pass the right enum type without converting on every
            // call.
            _galsarenLogicStateHigh = Enum.ToObject(_galsarenLogicState, 1); // High = 1
            _galsarenLogicStateLow = Enum.ToObject(_galsarenLogicState, 0);  // Low  = 0

            // Set up the argument types for the GetValue property
            Type galsarenErrorInfoType = galsarenAssembly.GetType("GalsarenDaq.ErrorInfo", true, true);
            _galsarenErrorValuePropertyInfo = galsarenErrorInfoType.GetProperty("Value");
            _galsarenErrorMessagePropertyInfo = galsarenErrorInfoType.GetProperty("Message");

            _galsarenConfigPortMethodInfo = galsarenBoardType.GetMethod("DConfigPort");
            _galsarenBitOutMethodInfo = galsarenBoardType.GetMethod("DBitOut");
            _galsarenBitInMethodInfo = galsarenBoardType.GetMethod("DBitIn");

            // Note if you have a parameter to a method that is a ref or out parameter then the type has
            // an & suffix as in "System.Int16&".
            Type[] paraTypes = 
            {
                _galsarenPortType, 
                Type.GetType("System.Int16&", true)
            };

            // DIn is looked up by its exact signature, a port type plus a ref Int16. The other
            // methods are found by name alone, and GetMethod throws AmbiguousMatchException if the
            // board type has more than one overload with that name.
            _galsarenDInMethodInfo = galsarenBoardType.GetMethod("DIn", paraTypes);
        }

        /// <summary>
        /// True only while a board object is held. Reset makes this false again.
        /// </summary>
        public override Boolean IsOpen { get { return _galsarenBoard != null; } } 

        /*
          New routine added to do error checking on each of the Applet functions.
        */
        private void Invoke(System.Reflection.MethodInfo mi, object[] aa)
        {
            // Make the call to the DLL 
            object retVal = mi.Invoke(_galsarenBoard, aa);

            // This will take the return value of the DLL call and look at the
            // ErrorInfo value property.  If its equal to anything besides zero,
            // an error occured.
            if (GalsarenError(retVal))
                GalsarenErrorThrow(retVal, "RkMCBGetValueError");
        }


        /// <summary>
        // DataIn Function
        // Reads the Digital I/O in real time and returns the value of the 
        // corresponding port.  You specify the port in the portnum
        // parameter
        /// </summary>
        public override Int16 DataIn(CogIOMCBPortNumberConstants portNum)
        {
            // Build an array of arguments to use.
            object[] aa = new object[2] ;
            // The second slot stays null going in. Reflection writes the ref result back into this
            // array, which is why it is checked afterwards.
            aa[0] = Enum.ToObject(_galsarenPortType, portNum);
            aa[1] = null;
            
            Invoke(_galsarenDInMethodInfo, aa);

            // The second element contains the output;
            if (aa[1] == null)
                throw new InvalidOperationException(
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBFaileReadInputLine"));

            // The value of aa[1] is the resulting input from the given port
            return (Int16) aa[1];
        }

        /// <summary>
        /// BitIn Function
        /// Reads the value of an individual I/O line and returns its state.
        /// </summary>
        public override Boolean BitIn(int line)
        {
            // Three slots are needed because the third is an out parameter; its value is read back
            // from aa[2] after Invoke.
            object[] aa = new object[3]; 
            aa[0] = _galsarenPortBase;
            aa[1] = line;
            aa[2] = null; // Out parameter

            Invoke(_galsarenBitInMethodInfo, aa);

            // aa[2] contains the result.
            if (aa[2] == null)
                throw new InvalidOperationException(
                    CogLocalizer.GetString(typeof(CogResourceKeys), "RkMCBFaileReadInputLine"));

            // Since the value of aa[2] is the resulting input from the GALSAREN board.  
            return (Convert.ToInt32(aa[2]) != 0); 
        }

        /// <summary>
        /// BitOut Function
        /// Sets the value of an individual output line
        /// </summary>
        public override void BitOut(int line, Boolean bValue)
        {
            object[] aa = new object[3]; // Holds the arguments for the method
            aa[0] = _galsarenPortBase;
            aa[1] = line;
            aa[2] = bValue ? _galsarenLogicStateHigh : _galsarenLogicStateLow;

            Invoke(_galsarenBitOutMethodInfo, aa);
        }
        /// <summary>
        /// ConfigPort Function
        /// Used to configure the port passed in with the port type passed in.
        /// </summary>
        public override void ConfigPort(Int64 port, Int64 direction)
        {
            Object[] aa = new Object[2] ;
            aa[0] = Enum.ToObject(_galsarenPortType, port);
            aa[1] = Enum.ToObject(_galsarenDirectionType, direction);
            Invoke(_galsarenConfigPortMethodInfo, aa);
        }

        /// <summary>
        /// Method to test for an error in the applet call.
        /// If the ErrorInfo.Value Property is not 0, then an error occured.
        /// </summary>
        private Boolean GalsarenError(object galsarenErrInfoObj) 
        {
            // The DLL method returns an ErrorInfo object. A Value of 0 means success, and any
            // other value is treated as failure.
            Int32 val = (Int32) _galsarenErrorValuePropertyInfo.GetValue(galsarenErrInfoObj, null);

            // 0 means no error occured.
            if (val != 0)
                return true; // Die
            else
                return false; // Normal
        }

        /// <summary>
        /// Method to extract the Message string property of the ErrorInfo and throw appropriately
        /// </summary>
        private void GalsarenErrorThrow(object galsarenErrInfoObj, String msgKey) 
        {
            String Msg1 = CogLocalizer.GetString(typeof(CogResourceKeys), msgKey);

            // This uses Messages property of the handle class created
            String Msg2 = (String) _galsarenErrorMessagePropertyInfo.GetValue(galsarenErrInfoObj, null);

            // The localized text and the DLL's own message are joined with a newline, so both
            // appear in the exception.
            throw new System.InvalidOperationException(Msg1 + "\n" + Msg2);
        }
    }
}
