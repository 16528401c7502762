/*
 * Keeps a movable bend point on a sequence link, storing a serializable X/Y offset and raising
 * change events. Setting OffsetX also raises OffsetXChanged, and Remove asks the owning link to
 * drop the point.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Cognex.Designer.Core.Internal.Attributes;

namespace Cognex.Designer.Sequences.Internal
{
[DataContract(Name = "BendPoint")]
[Managed]
public class BendPoint : ITaskPoint, IPositionAdjustable
{
	private double offsetX;

	private double offsetY;

	public event PropertyChangedEventHandler PropertyChanged;

	public event EventHandler OffsetXChanged;

	[DataMember]
	public double OffsetX
	{
		get
		{
			return offsetX;
		}
		set
		{
			offsetX = value;
			OnPropertyChanged("OffsetX");
			// Copying the handler to a local first means a listener that unsubscribes between the
			// null check and the call cannot cause a null call.
			EventHandler offsetXChanged = this.OffsetXChanged;
			if (offsetXChanged != null)
			{
				offsetXChanged(this, EventArgs.Empty);
			}
		}
	}

	[DataMember]
	public double OffsetY
	{
		get
		{
			return offsetY;
		}
		set
		{
			offsetY = value;
			OnPropertyChanged("OffsetY");
		}
	}

	public SequenceLink Parent { get; internal set; }

	public void Remove()
	{
		// A point with no owning link is left as is.
		Parent?.RemoveBendPoint(this);
	}

	protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
	{
		this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}

	public void AdjustPosition(double adjustmentX, double adjustmentY)
	{
		offsetX += adjustmentX;
		offsetY += adjustmentY;
		// The fields are written directly, so OffsetXChanged is not raised here. The empty name
		// tells listeners that every property may have changed.
		OnPropertyChanged(string.Empty);
	}
}
}
