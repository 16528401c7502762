namespace Cognex.Designer.Devices
{
	/// <summary>
	/// Obsolete. Use <see cref="T:Cognex.Designer.Devices.ISubscribableObject"/> instead.
	/// Defines an addressable object. An AddressableObject is something that you can use
	/// to read from and write to by means of item addresses. This is used for example when
	/// subscribing to items.
	///
	/// Refer to the section Development of Automation Tools, Adding Device Support in your
	/// online help or the Designer SDK for additional information.
	/// </summary>
	public interface IAddressableObject : Cognex.Designer.Core.IApplicationComponent
	{
		object SyncObject { get; }

		/// <summary>
		/// A class implementing both this and IDevice can satisfy both IsConnected members with one
		/// public property.
		/// </summary>
		bool IsConnected { get; }

		object Read(ReadParameter readParameter);

		ReadWriteResult[] GroupRead(ReadParameter[] readParameters);

		/// <summary>
		/// Group writes return ReadWriteResult entries, while a single Write returns nothing.
		/// </summary>
		ReadWriteResult[] GroupWrite(WriteParameter[] writeParameters);

		void Write(WriteParameter writeParameter);
	}
}
