/*
 * View-model contract for a block: position, tab order, status and timing, the underlying IBlock,
 * and input and output pin collections, with operations for pin previews and highlighting.
 */
using Cognex.Designer.IDE.Explorer;
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Runtime.Versioning;

namespace Cognex.Designer.Sequences.IDE.Internal.Views.ViewModel;

public interface IBlockViewModel : IBaseNode, IComparable<IBaseNode>, INotifyPropertyChanged
{
	BlockStatus BlockStatus { get; set; }

	/// <summary>
	/// Nullable, so a block can have no elapsed time to show.
	/// </summary>
	double? ElapsedTime { get; }

	bool Highlighted { get; set; }

	/// <summary>
	/// ObservableCollection, so bound views see input pins as they are added or removed.
	/// </summary>
	ObservableCollection<BlockPinViewModel> InputPinCollection { get; }

	bool IsBlockNameBelowTheBlock { get; }

	bool IsProtected { get; }

	IBlock Model { get; set; }

	ObservableCollection<BlockPinViewModel> OutputPinCollection { get; }

	double PositionX { get; set; }

	double PositionY { get; set; }

	int TabIndex { get; set; }

	BlockResultStatus Status { get; }

	void DisablePinPreviews();

	/// <summary>
	/// Every parameter has a default, so a bare call means no source pin type, zero distance and
	/// excludeOutputPins false.
	/// </summary>
	void EnablePinPreviews(Type sourcePinType = null, double distance = 0.0, bool excludeOutputPins = false);

	void HighlightCompatibleInputPin(Type type);

	void RemoveHighlightFromPin();

	void ShowUnconnectablePinsAsNonCompatible(Pin sourcePin);
}
