/*
 * Wraps a VisionPro 3D acquisition device as a Designer camera whose output pins depend on a
 * selectable acquisition mode. Changing the mode rebuilds the outputs once a handle exists and
 * writes the mode's display name into the acquisition's custom "AcquisitionMode" property while
 * connected. Connecting applies the mode again. Each acquire completes under the base lock and
 * publishes the timestamp and ticket. The returned data is then routed by mode to an update method
 * that fills the matching pins, and the OnAcquisitionComplete script runs with the raw data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Cognex.Designer.Core;
using Cognex.Designer.Core.Functions;
using Cognex.Designer.Imaging;
using Cognex.Designer.Scripting;
using Cognex.Designer.Sequences;
using Cognex.Designer.VisionPro.Properties;
using Cognex.VisionPro;
using Cognex.VisionPro.Exceptions;
using Cognex.VisionPro3D;
using Cognex.Diagnostics.Logging;

namespace Cognex.Designer.VisionPro;
using Resources = Cognex.Designer.VisionPro.Properties.Resources;

[TypeName("A5000Camera")]
[Parameter(typeof(Resources), 3f, "AcquisitionMode", "AcquisitionMode", typeof(A5000AcquistionMode), A5000AcquistionMode.PointCloud)]
public partial class A5000Camera : VisionProCamera
{
	private static readonly ILogger Log = LogManager.GetLogger(typeof(A5000Camera));

	/// <summary>
	/// Backing field for AcquisitionMode; the parameter attribute on the class declares PointCloud
	/// as its default.
	/// </summary>
	private A5000AcquistionMode acquisitionMode;

	/// <summary>
	/// Version of the assembly that holds Cog3DPointCloudMesh, compared with rootSupportVersion to
	/// choose how the mesh root is read.
	/// </summary>
	private static readonly Version meshAssemblyVersion;

	private static readonly Version rootSupportVersion;

	[Published]
	[Saved]
	public A5000AcquistionMode AcquisitionMode
	{
		get
		{
			return acquisitionMode;
		}
		private set
		{
			// The rest runs only when SetBackingField returns true, so re-assigning the current
			// mode neither rebuilds pins nor touches the device.
			if (SetBackingField(ref acquisitionMode, value, "AcquisitionMode"))
			{
				if (base.Handle != null)
				{
					// Outputs are rebuilt only when a handle exists.
					SetUpOutputs();
				}
				// Does nothing while disconnected, because InternalConnect applies the stored mode
				// after connecting.
				ApplyAcquisitionMode(value);
			}
		}
	}

	public A5000Camera(IVisionProHardware hardware)
		: base(hardware)
	{
	}

	public void ChangeAcquisitionMode(A5000AcquistionMode mode)
	{
		AcquisitionMode = mode;
	}

	protected override void CompleteAcquire(int requestedTicket = -1)
	{
		// Both values start at -1, so a failed acquire publishes -1 for TimeStamp and TicketNumber
		// from the finally block.
		long num = -1L;
		if (Log.IsTraceEnabled)
		{
			Log.Trace("{0} Starting CompleteAcquire", new object[1] { base.Handle.Name });
		}
		int ticketNumber = -1;
		IPellaRioData scriptData = null;
		try
		{
			Monitor.Enter(base.Lock);
			CogAcqInfo cogAcqInfo = new CogAcqInfo();
			cogAcqInfo.RequestedTicket = requestedTicket;
			CogAcqInfo cogAcqInfo2 = cogAcqInfo;
			// Only the device call and reading its info are under the lock; distributing data and
			// running the script happen after release.
			scriptData = Acq.CompleteAcquireVisionDataEx(cogAcqInfo2);
			num = cogAcqInfo2.TimeStamp;
			ticketNumber = cogAcqInfo2.TriggerNumber;
		}
		catch (Exception ex)
		{
			if (ex is CogAcqTimeoutException)
			{
				// On a timeout, pending acquisitions are flushed before the exception is rethrown.
				Acq.Flush();
			}
			Log.ErrorException(" Exception thrown during CompleteAcquire" + base.Handle.Name, ex);
			// Clears every output so values from an earlier acquire do not survive a failure.
			base.Outputs.ResetAllValues();
			throw;
		}
		finally
		{
			Monitor.Exit(base.Lock);
			// Runs on success and failure alike, after the lock is released.
			base.Outputs.Update("TimeStamp", num);
			base.Outputs.Update("TicketNumber", ticketNumber);
		}
		// Reached only when the acquire succeeded; an exception from an update method stops the
		// script from running.
		DistributeAcquiredData(scriptData);
		RunScript("OnAcquisitionComplete", new object[1] { scriptData });
		if (Log.IsTraceEnabled)
		{
			Log.Trace("{0} Completed acquire", new object[1] { base.Handle.Name });
		}
	}

	protected override ScriptablePoint[] GetScriptPoints()
	{
		List<ScriptablePoint> list = base.GetScriptPoints().ToList();
		// Single throws unless the base list holds exactly one OnAcquisitionComplete point. It is
		// replaced by one that declares an IPellaRioData argument.
		list.Remove(list.Single((ScriptablePoint p) => (string)p.Id == "OnAcquisitionComplete"));
		list.Add(new ScriptablePoint("OnAcquisitionComplete", Resources.OnImageAcquisitionComplete, Resources.ScriptThatRunsOnAcquisitionComplete, new ArgumentDescriptor[1]
		{
			new ArgumentDescriptor("scriptData", typeof(IPellaRioData))
		}, typeof(void), false));
		return list.ToArray();
	}

	protected override void InternalConnect()
	{
		base.InternalConnect();
		ApplyAcquisitionMode(AcquisitionMode);
	}

	protected override void SetUpOutputs()
	{
		// Pins are rebuilt from scratch, and their names must match the strings the update methods
		// pass to Update. For example, PointCloudWithRange yields six pins: PointCloud,
		// RangeImage, RangeImageMask, GreyImage, TimeStamp and TicketNumber.
		base.Outputs.Clear();
		switch (AcquisitionMode)
		{
		case A5000AcquistionMode.PointCloud:
			base.Outputs.Add("PointCloud", "PointCloud", typeof(Cog3DPointCloudMesh), OutputType.All);
			break;
		case A5000AcquistionMode.PointCloudWithGrey:
			base.Outputs.Add("PointCloud", "PointCloud", typeof(Cog3DPointCloudMesh), OutputType.All);
			base.Outputs.Add("Data", "Data", typeof(ICogImage), OutputType.All);
			// GreyImage is 8-bit here but 16-bit in PointCloudWithRange, so its pin type changes
			// with the mode.
			base.Outputs.Add("GreyImage", "GreyImage", typeof(CogImage8Grey), OutputType.All);
			break;
		case A5000AcquistionMode.PointCloudWithRange:
			base.Outputs.Add("PointCloud", "PointCloud", typeof(Cog3DPointCloudMesh), OutputType.All);
			base.Outputs.Add("RangeImage", "RangeImage", typeof(CogImage16Range), OutputType.All);
			base.Outputs.Add("RangeImageMask", "RangeImageMask", typeof(CogImage8Grey), OutputType.All);
			base.Outputs.Add("GreyImage", "GreyImage", typeof(CogImage16Grey), OutputType.All);
			break;
		case A5000AcquistionMode.RangeImage:
			base.Outputs.Add("RangeImage", "RangeImage", typeof(CogImage16Range), OutputType.All);
			base.Outputs.Add("RangeImageMask", "RangeImageMask", typeof(CogImage8Grey), OutputType.All);
			break;
		case A5000AcquistionMode.RangeImageWithGrey:
			base.Outputs.Add("RangeImage", "RangeImage", typeof(CogImage16Range), OutputType.All);
			break;
		case A5000AcquistionMode.GreyImagePrimary:
			base.Outputs.Add("GreyImage", "GreyImage", typeof(CogImage8Grey), OutputType.All);
			break;
		case A5000AcquistionMode.GreyImageSecondary:
			base.Outputs.Add("GreyImageSecondary", "GreyImageSecondary", typeof(CogImage8Grey), OutputType.All);
			break;
		}
		// TimeStamp and TicketNumber are added for every mode, after the mode-specific pins.
		base.Outputs.Add("TimeStamp", "TimeStamp", typeof(long), OutputType.ReadOnly);
		base.Outputs.Add("TicketNumber", "TicketNumber", typeof(int), OutputType.ReadOnly);
		base.OutputPins.NotifyPinOrderChanged();
	}

	private string GetAcquisitionModeName(A5000AcquistionMode mode)
	{
		// Maps each mode to its localized resource name, which is the value written to the device;
		// an unlisted value throws.
		return AcquisitionMode switch
		{
			A5000AcquistionMode.PointCloud => Resources.PointCloud, 
			A5000AcquistionMode.PointCloudWithGrey => Resources.PointCloudWithGreyImage, 
			A5000AcquistionMode.PointCloudWithRange => Resources.PointCloudWithRangeImage, 
			A5000AcquistionMode.RangeImage => Resources.RangeImage, 
			A5000AcquistionMode.RangeImageWithGrey => Resources.RangeImageWithGreyImage, 
			A5000AcquistionMode.GreyImagePrimary => Resources.GreyImagePrimary, 
			A5000AcquistionMode.GreyImageSecondary => Resources.GreyImageSecondary, 
			_ => throw new Exception(Resources.InvalidAcquistionMode + mode.ToString()), 
		};
	}

	private Cog3DPointCloudMesh ExtractPointCloud(IPellaRioData data, out PellaRioDataContainer e)
	{
		// The container is handed back through e so callers can read further entries; input that
		// is not a container throws before any output changes.
		e = data as PellaRioDataContainer;
		if (e == null)
		{
			throw new NullReferenceException(Resources.ScriptThatRunsOnAcquisitionComplete);
		}
		// The container must hold one or two entries. For example, PointCloudWithRange needs
		// PointCloud plus PellaRioDataContainer0.
		if (e.Count < 1 || e.Count > 2)
		{
			throw new ArgumentException(Resources.TooManyPointCloudCogAcqInfo);
		}
		// The "PointCloud" entry must be a Cog3DPointCloudMesh, otherwise an exception is thrown.
		return (e["PointCloud"] as Cog3DPointCloudMesh) ?? throw new Exception(Resources.PointCloudElementNotCog3DPointCloudMesh);
	}

	private void UpdateGreyImagePrimary(IPellaRioData data)
	{
		// The as cast yields null for any other type, so the pin is cleared instead of throwing.
		CogImage8Grey cogImage8Grey = data as CogImage8Grey;
		base.Outputs.Update("GreyImage", cogImage8Grey);
	}

	private void UpdateGreyImageSecondary(IPellaRioData data)
	{
		CogImage8Grey val = data as CogImage8Grey;
		base.Outputs.Update("GreyImageSecondary", val);
	}

	private void UpdatePointCloud(IPellaRioData data)
	{
		Cog3DPointCloudMesh cog3DPointCloudMesh = ExtractPointCloud(data, out var _);
		base.Outputs.Update("PointCloud", cog3DPointCloudMesh);
	}

	private void UpdatePointCloudWithGrey(IPellaRioData data)
	{
		Cog3DPointCloudMesh cog3DPointCloudMesh = ExtractPointCloud(data, out var _);
		base.Outputs.Update("PointCloud", cog3DPointCloudMesh);
		string message = "Cannot retreive GreyImage";
		object root;
		// Below rootSupportVersion, the root is taken through reflection: VertexDimension must
		// equal 1, and get_Item(0) returns the root. From that version on, the Root property is
		// read directly. Members are reached by name, so a missing one fails only at run time.
		if (!(meshAssemblyVersion >= rootSupportVersion))
		{
			if ((int)cog3DPointCloudMesh.GetType().GetProperty("VertexDimension").GetValue(cog3DPointCloudMesh) != 1)
			{
				throw new Exception(message);
			}
			root = cog3DPointCloudMesh.GetType().GetMethod("get_Item").Invoke(cog3DPointCloudMesh, new object[1] { 0 });
		}
		else
		{
			root = cog3DPointCloudMesh.Root;
			if (root == null)
			{
				throw new Exception(message);
			}
		}
		// GetValidVertex fills the Data pin and GetGreyImage fills the GreyImage pin; both are
		// invoked on the root with no arguments.
		MethodInfo dataMethod = root.GetType().GetMethod("GetValidVertex");
		MethodInfo greyMethod = root.GetType().GetMethod("GetGreyImage");
		object dataImage = dataMethod.Invoke(root, null);
		object greyImage = greyMethod.Invoke(root, null);
		base.Outputs.Update("Data", dataImage);
		base.Outputs.Update("GreyImage", greyImage);
	}

	private void UpdatePointCloudWithRange(IPellaRioData data)
	{
		Cog3DPointCloudMesh cog3DPointCloudMesh = ExtractPointCloud(data, out var e);
		base.Outputs.Update("PointCloud", cog3DPointCloudMesh);
		// Range and grey images sit in a nested container under the key PellaRioDataContainer0,
		// which the outer container must hold.
		if (!e.Contains("PellaRioDataContainer0"))
		{
			throw new Exception("Receive SigonCard CogCamera Data not findf PellaRioDataContainer0");
		}
		PellaRioDataContainer pellaRioDataContainer = e["PellaRioDataContainer0"] as PellaRioDataContainer;
		if (pellaRioDataContainer == null)
		{
			throw new Exception("PellaRioDataContainer0 is not a PellaRioDataContainer");
		}
		CogImage16Range rangeImage = pellaRioDataContainer["RangeImage"] as CogImage16Range;
		// The mask is null when RangeImage is absent or not a CogImage16Range, so all three pins
		// can end up null without an exception.
		CogImage8Grey maskData = rangeImage?.GetMaskData();
		CogImage16Grey cogImage16Grey = pellaRioDataContainer["GreyImage"] as CogImage16Grey;
		base.Outputs.Update("RangeImage", rangeImage);
		base.Outputs.Update("RangeImageMask", maskData);
		base.Outputs.Update("GreyImage", cogImage16Grey);
	}

	private void UpdateRangeImageWithGrey(IPellaRioData data)
	{
		// A null result from the cast sets RangeImage to null.
		CogImage16Range cogImage16Range = data as CogImage16Range;
		base.Outputs.Update("RangeImage", cogImage16Range);
	}

	private void ApplyAcquisitionMode(A5000AcquistionMode mode)
	{
		// Returns while disconnected; InternalConnect calls this again once connected.
		if (!base.IsConnected)
		{
			return;
		}
		List<CogAcqCustomProperty> customProps = Acq.OwnedCustomPropertiesParams.CustomProps;
		// An existing property named AcquisitionMode is updated in place; otherwise one is
		// appended, so repeated calls never add a duplicate.
		CogAcqCustomProperty cogAcqCustomProperty = customProps.FirstOrDefault((CogAcqCustomProperty cp) => cp.Name == "AcquisitionMode");
		if (cogAcqCustomProperty == null)
		{
			cogAcqCustomProperty = new CogAcqCustomProperty("AcquisitionMode", GetAcquisitionModeName(AcquisitionMode), default(CogCustomPropertyTypeConstants));
			customProps.Add(cogAcqCustomProperty);
		}
		else
		{
			cogAcqCustomProperty.Value = GetAcquisitionModeName(AcquisitionMode);
		}
		// The edited list is assigned back, so the change goes through the CustomProps setter and
		// not only through the list it returned.
		Acq.OwnedCustomPropertiesParams.CustomProps = customProps;
	}

	private void DistributeAcquiredData(IPellaRioData data)
	{
		// A mode without a case here leaves the data pins untouched.
		switch (AcquisitionMode)
		{
		case A5000AcquistionMode.PointCloudWithRange:
			UpdatePointCloudWithRange(data);
			break;
		case A5000AcquistionMode.GreyImagePrimary:
			UpdateGreyImagePrimary(data);
			break;
		case A5000AcquistionMode.RangeImageWithGrey:
			UpdateRangeImageWithGrey(data);
			break;
		case A5000AcquistionMode.PointCloudWithGrey:
			UpdatePointCloudWithGrey(data);
			break;
		case A5000AcquistionMode.PointCloud:
			UpdatePointCloud(data);
			break;
		case A5000AcquistionMode.RangeImage:
			UpdateRangeImage(data);
			break;
		case A5000AcquistionMode.GreyImageSecondary:
			UpdateGreyImageSecondary(data);
			break;
		}
	}

	static A5000Camera()
	{
		// Runs once per type, before first use, reading the version of the loaded assembly.
		meshAssemblyVersion = typeof(Cog3DPointCloudMesh).Assembly.GetName().Version;
		rootSupportVersion = new Version(9, 26);
	}
}
