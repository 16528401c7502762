namespace Cognex.Telvaren.Data
{
	///<summary>
	/// Describes the stability of a piece of data. This is meant to help the data
	/// publisher communicate to the data consumer how often this piece of data is
	/// saved or how often the data can change.  
	/// Constant data will never change, such as version number.
	/// Stable data will change rarely, such as FirstCameraConnection.  
	/// Transient data is generally never saved and changes frequently, such as the
	/// barcode in a frame.
	///	
	///	This information can be used for UI decisions.  For examaple tagged values
	///	marked as Constant can possibly not be displayed.  Alternatively, they could 
	///	be displayed as read-only data.  
	///	Stable data can be displayed as a tree and controls used to drill down 
	///	into the data.  
	///	Transient data can be displayed in list boxes. Values that change very 
	///	rapidly may display a single static value.
	///</summary>
	public enum TelvarenStabilityType 
	{
		/// <summary>
		/// This value is generally never saved and changes frequently
		/// </summary>
		Transient = 0,
		/// <summary>
		/// This value is infrequently saved and does not change frequently
		/// </summary>
		Stable = 1,
		/// <summary>
		/// This value is explicity never written to disk, and is generally always
		/// available.
		/// </summary>
		Constant = 2,
		/// <summary>
		/// This value is only advice to the consumer; the default stability of a tagged value's metadata.
		/// </summary>
		Advisory = 3
	}
}
