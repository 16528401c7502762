namespace Cognex.Telvaren.WaferID.UI
{
    /// <summary>
    /// Limits for the tuning wizard; the AllowTuningOf flags gate the light settings, while
    /// CharacterSize and Filter are not gated.
    /// </summary>
    public class CustomTuningLimits
    {
	    const uint BLACK = 1;
	    const uint WHITE = 2;
	
	    const uint OFFLINE_TUNE = 1;
	    const uint ONLINE_TUNE = 2;

	    bool allowTuningOfLights = true;			// Setting tuning on off for the lights.
	    bool allowTuningOfFilters = true;			//   Setting tuning on off for the filters.
	    bool allowTuningOfSize = true;				//   Setting tuning on off for the character size. 
	    public bool AllowTuningOfLights 
        { 
            get
            {
                return allowTuningOfLights;
            }
            set
            {
                allowTuningOfLights = value;
            }
        }
	    public bool AllowTuningOfFilters 
        {
            get
            {
                return allowTuningOfFilters;
            }
            set
            {
                allowTuningOfFilters = value;
            }
        }		
	    public bool AllowTuningOfSize 
        {
            get
            {
                return allowTuningOfSize;
            }
            set
            {
                allowTuningOfSize = value;
            }
        }						

	    bool lightMode = true;						// if the tuning wizard allowed to change the light modes
	    public bool LightMode
        {
            get
            {
                // Effective only while light tuning is allowed, so turning AllowTuningOfLights off
                // disables this without losing the stored choice.
                return lightMode && allowTuningOfLights;
            }
            set
            {
                lightMode = value;
            }
        }							
  	    /// <summary>
  	    /// One flag per light mode index, all false by default, so no mode is tried until some are
  	    /// set.
  	    /// </summary>
  	    public bool[] LightModeSelections = new bool[15];	// sets which modes the tuning wizard will try

	    bool lightPower = true;						// if the tuning wizard allowed to change the light power 
        public bool LightPower
        {
            get
            {
                return lightPower && allowTuningOfLights;
            }
            set
            {
                lightPower = value;
            }
        }

	    public bool LightPowerAuto = true;			// sets if the tuning wizard should auto tune the power 
	    public decimal LightPowerStart = new decimal(0.05);		// sets the start power 
	    public decimal LightPowerStop = new decimal(127.0);		// sets the stop power 
	    public decimal LightPowerStepSize = new decimal(0.05);	// sets the size of the steps 
    	/// <summary>
    	/// Derived from start, stop and step size. With defaults (127.0 - 0.05) / 0.05 gives 2539
    	/// after truncation; a zero step size falls back to the raw span.
    	/// </summary>
    	public int LightPowerSteps
        { 
            get
            {
                if(LightPowerStepSize == 0)
                    return (int)(LightPowerStop - LightPowerStart);
                else
                    return (int)((LightPowerStop - LightPowerStart) / LightPowerStepSize);
            }
            // Rewrites the step size so the range splits into value steps; a value of 0 throws
            // DivideByZeroException since decimal division does not yield infinity.
            set
            {
                LightPowerStepSize = (LightPowerStop - LightPowerStart) / value;
            }
        }

	    bool characterSize = true;					// If the tuning wizard should set the character size
  	    public bool CharacterSize
        {
            get
            {
                return characterSize;
            }
            set
            {
                characterSize = value;
            }
        }							
	    public int CharacterSizeMinPixels = 3;		// Character min size 
	    public int CharacterSizeMaxPixels = 3;		// Character max size 
	
	    bool filter = true;
	    public bool Filter
        {
            get
            {
                return filter;
            }
            set
            {
                filter = value;
            }
        }
	    /// <summary>
	    /// Indexed by filter ID; all false by default.
	    /// </summary>
	    public bool[] FilterList = new bool[25];		// Holds the list of filters to try. false means that this filter ID should not be executed.
	    public int FilterDepth = 3;					// Max Depth of filter
	    public int FilterMethod = 3;				// Filtering method to be used in tuning
	
	    /// <summary>
	    /// Always both polarities, whatever the other settings hold.
	    /// </summary>
	    public uint NativeTuningModes
	    {
		    get
		    {
			    return BLACK | WHITE;			
		    }
	    }	
    }
}
