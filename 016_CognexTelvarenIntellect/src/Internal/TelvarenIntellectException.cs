namespace Cognex.Telvaren.Intellect.Internal
{
	/// <summary>
	/// exceptions thrown by HmiCommunication
	/// </summary>
	internal enum TelvarenIntellectException
	{
		/// <summary>
		/// invalid logon string has been sent
		/// </summary>
  		InvalidLogon,
		/// <summary>
		/// system is frozen
		/// </summary>
  		Operation_Frozen,
		/// <summary>
		/// app has lost focus
		/// </summary>
  		Operation_Focus,
		/// <summary>
		/// comm error
		/// </summary>
  		Operation_Connect,
		/// <summary>
		/// index of queue is out-of-range
		/// </summary>
  		Range_QueueIndex,
		/// <summary>
		/// problem with memory allocation
		/// </summary>
  		Comm_Memory,
		/// <summary>
		/// problem with connecting
		/// </summary>
  		Comm_Connect,
  		/// <summary>
		/// problem with receive/send data
		/// </summary>
  		Comm_Timeout,
		/// <summary>
		/// received bad tag from sending smartlink command packet
		/// </summary>
  		Comm_SmartLink,
		/// <summary>
		/// received command packet from unknown command type
		/// </summary>
  		Comm_Tools
  	}
}
