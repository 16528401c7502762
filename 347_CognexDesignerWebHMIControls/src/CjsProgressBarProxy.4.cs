using System;
using Cognex.Designer.Core;
using Cognex.Diagnostics;
using Cognex.Designer.Core.Tags;

namespace Cognex.Designer.WebHMI.Controls
{
    /// <summary>
    /// Proxy for CjsProgressBar
    /// </summary>
    [Description(typeof(ControlResources), "CjsProgressBarProxy_Description"), Category("Controls"), TypeName("CjsProgressBar"), DisplayName("ProgressBar"), DefaultComponentName("ProgressBar") ]
    public class CjsProgressBarProxy : CjsControlBaseProxy
    {
	   #region Fields

	   private CjsColor barColor;
	   /// <summary>
	   /// The radius text and its unit are stored and saved apart; changing one raises no change
	   /// notification for the other.
	   /// </summary>
	   private string barCornerRadius;
	   private CjsCornerRadiusUnit barCornerRadiusUnit;
	   /// <summary>
	   /// No setter checks Min, Max and Value against each other, so Min may exceed Max and Value
	   /// may fall outside them.
	   /// </summary>
	   private int min;
	   private int max;
	   private int val;

	   #endregion //Fields
	
	   #region Properties
	
	   /// <summary>
	   /// Gets or sets the color of the bar.
	   /// </summary>
	   /// <value>
	   /// The color of the bar.
	   /// </value>
	   [Category("Bar"), Bindable, Editable(), DisplayName("Bar Color"), Saved()]
	   public CjsColor BarColor
	   {
		  get
		  {
			 return this.barColor;
		  }
		  set
		  {
			 // Setting an equal value raises no notification, so bound views hear only real
			 // changes.
			 if (!object.Equals(value, this.barColor))
			 {
				this.barColor = value;
				NotifyChange("BarColor");
			 }
		  }
	   }

	   /// <summary>
	   /// Gets or sets the bar corner radius.
	   /// </summary>
	   /// <value>
	   /// The bar corner radius.
	   /// </value>
	   [Category("Bar"), Bindable, Editable(), DisplayName("Bar Corner Radius"), Saved()]
	   public string BarCornerRadius
	   {
		  get
		  {
			 return this.barCornerRadius;
		  }
		  set
		  {
			 // Strings compare by content; assigning null when already null counts as no change.
			 if (!object.Equals(value, this.barCornerRadius))
			 {
				this.barCornerRadius = value;
				NotifyChange("BarCornerRadius");
			 }
		  }
	   }

	   /// <summary>
	   /// Gets or sets the corner radius unit.
	   /// </summary>
	   /// <value>
	   /// The corner radius unit.
	   /// </value>
	   [Category("Bar"), Editable(), DisplayName("Bar Corner Radius Unit"), Saved()]
	   public CjsCornerRadiusUnit BarCornerRadiusUnit
	   {
		  get
		  {
			 return this.barCornerRadiusUnit;
		  }
		  set
		  {
			 if (!object.Equals(value, this.barCornerRadiusUnit))
			 {
				this.barCornerRadiusUnit = value;
				NotifyChange("BarCornerRadiusUnit");
			 }
		  }
	   }

	   /// <summary>
	   /// Gets or sets the progress bar minimum value.
	   /// </summary>
	   /// <value>
	   /// The progress bar minimum value.
	   /// </value>
	   [Category("Frequently Used"), Bindable, Editable(), DisplayName("Min"), Saved()]
	   public int Min
	   {
		  get
		  {
			 return this.min;
		  }
		  set
		  {
			 if (!object.Equals(value, this.min))
			 {
				this.min = value;
				NotifyChange("Min");
			 }
		  }
	   }

	   /// <summary>
	   /// Gets or sets the progress bar maximum value.
	   /// </summary>
	   /// <value>
	   /// The progress bar maximum value.
	   /// </value>
	   [Category("Frequently Used"), Bindable, Editable(), DisplayName("Max"), Saved()]
	   public int Max
	   {
		  get
		  {
			 return this.max;
		  }
		  set
		  {
			 if (!object.Equals(value, this.max))
			 {
				this.max = value;
				NotifyChange("Max");
			 }
		  }
	   }

	   /// <summary>
	   /// Gets or sets the value.
	   /// </summary>
	   /// <value>
	   /// The value.
	   /// </value>
	   [Category("Frequently Used"), Bindable, Saved(), Editable(), DisplayName("Value"), Published]
	   public int Value
	   {
		  get
		  {
			 return this.val;
		  }
		  set
		  {
			 if (!object.Equals(value, this.val))
			 {
				this.val = value;
				NotifyChange("Value");
			 }
		  }
	   }
	   #endregion //Properties
	
	   #region Constructor

	   /// <summary>
	   /// Fields start at their defaults: min, max and val are 0 and the radius text is null until
	   /// set or loaded.
	   /// </summary>
	   public CjsProgressBarProxy() : base()
	   {
	   }
	   
	   #endregion //Constructor
	}
}
