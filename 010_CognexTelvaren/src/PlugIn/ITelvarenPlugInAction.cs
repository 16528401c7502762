/*
 * One plug-in command with display properties, enablement, a usage hint and an optional setup
 * step. It links back to its owner through PlugIn and PlugInIndex.
 */
using System;
using Cognex.Telvaren.Imaging;
using Cognex.Telvaren.UserInterface;
using Cognex.Telvaren.Drawing;

namespace Cognex.Telvaren.PlugIn
{
	public interface ITelvarenPlugInAction
	{
		string Name {get;}
		string Label {get;}
		string Description {get;}
		ITelvarenImage Icon {get;}
		bool Enabled {get;}
		bool Visible {get;}
		TelvarenPlugInUsage UsageHint {get;}

		TelvarenColor ForeColor {get;}
		TelvarenColor BackColor {get;}
		bool Latched {get;}
		string AccessCredential {get;}
		bool Show { get; set; }
		ITelvarenPlugIn PlugIn{get;set;}
		int PlugInIndex{get;set;}
		bool SupportsSetup {get;}
		void Setup(ITelvarenScreenContainer container);
		void SetContext(TelvarenPlugInContext context);

		/// <summary>
		/// This overload takes no arguments, so any context must come from an earlier SetContext
		/// call or from state the action already holds.
		/// </summary>
		void PerformAction();

		event EventHandler ActionCompleted;
		event EventHandler VisibleStateChanged;
	}
}
