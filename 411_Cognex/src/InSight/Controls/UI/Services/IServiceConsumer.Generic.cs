namespace Cognex.InSight.Controls.UI.Services
{
	/// <summary>
	/// Services are objects that can provide common cross-cutting behavior.
	/// ServiceConsumers are objects that need to make use of a Service.
	/// For each service that an object wants to consume, it must implement a new
	/// version of this interface, because method overloading requires it.
	/// </summary>
	/// <typeparam name="T1">The type of the 1st service.</typeparam>
	public interface IServiceConsumer<in T1> : IServiceConsumer where T1 : IService
	{
		/// <summary>
		/// Sets the services.
		/// </summary>
		/// <param name="service1">The 1st service.</param>
		void SetServices(T1 service1);
	}
	/// <summary>
	/// Services are objects that can provide common cross-cutting behavior.
	/// ServiceConsumers are objects that need to make use of a Service.
	/// For each service that an object wants to consume, it must implement a new
	/// version of this interface, because method overloading requires it.
	/// </summary>
	/// <typeparam name="T1">The type of the 1st service.</typeparam>
	/// <typeparam name="T2">The type of the 2nd service.</typeparam>
	public interface IServiceConsumer<in T1, in T2> : IServiceConsumer where T1 : IService where T2 : IService
	{
		/// <summary>
		/// Sets the services.
		/// </summary>
		/// <param name="service1">The 1st service.</param>
		/// <param name="service2">The 2nd service.</param>
		void SetServices(T1 service1, T2 service2);
	}
	/// <summary>
	/// Services are objects that can provide common cross-cutting behavior.
	/// ServiceConsumers are objects that need to make use of a Service.
	/// For each service that an object wants to consume, it must implement a new
	/// version of this interface, because method overloading requires it.
	/// </summary>
	/// <typeparam name="T1">The type of the 1st service.</typeparam>
	/// <typeparam name="T2">The type of the 2nd service.</typeparam>
	/// <typeparam name="T3">The type of the 3rd service.</typeparam>
	public interface IServiceConsumer<in T1, in T2, in T3> : IServiceConsumer
		where T1 : IService where T2 : IService where T3 : IService
	{
		/// <summary>
		/// Sets the services.
		/// </summary>
		/// <param name="service1">The 1st service.</param>
		/// <param name="service2">The 2nd service.</param>
		/// <param name="service3">The 3rd service.</param>
		void SetServices(T1 service1, T2 service2, T3 service3);
	}
	/// <summary>
	/// Services are objects that can provide common cross-cutting behavior.
	/// ServiceConsumers are objects that need to make use of a Service.
	/// For each service that an object wants to consume, it must implement a new
	/// version of this interface, because method overloading requires it.
	/// </summary>
	/// <typeparam name="T1">The type of the 1st service.</typeparam>
	/// <typeparam name="T2">The type of the 2nd service.</typeparam>
	/// <typeparam name="T3">The type of the 3rd service.</typeparam>
	/// <typeparam name="T4">The type of the 4th service.</typeparam>
	public interface IServiceConsumer<in T1, in T2, in T3, in T4> : IServiceConsumer
		where T1 : IService where T2 : IService where T3 : IService where T4 : IService
	{
		/// <summary>
		/// Sets the services.
		/// </summary>
		/// <param name="service1">The 1st service.</param>
		/// <param name="service2">The 2nd service.</param>
		/// <param name="service3">The 3rd service.</param>
		/// <param name="service4">The 4th service.</param>
		void SetServices(T1 service1, T2 service2, T3 service3, T4 service4);
	}
	/// <summary>
	/// Services are objects that can provide common cross-cutting behavior.
	/// ServiceConsumers are objects that need to make use of a Service.
	/// For each service that an object wants to consume, it must implement a new
	/// version of this interface, because method overloading requires it.
	/// </summary>
	/// <typeparam name="T1">The type of the 1st service.</typeparam>
	/// <typeparam name="T2">The type of the 2nd service.</typeparam>
	/// <typeparam name="T3">The type of the 3rd service.</typeparam>
	/// <typeparam name="T4">The type of the 4th service.</typeparam>
	/// <typeparam name="T5">The type of the 5th service.</typeparam>
	public interface IServiceConsumer<in T1, in T2, in T3, in T4, in T5> : IServiceConsumer
		where T1 : IService where T2 : IService where T3 : IService where T4 : IService where T5 : IService
	{
		/// <summary>
		/// Sets the services.
		/// </summary>
		/// <param name="service1">The 1st service.</param>
		/// <param name="service2">The 2nd service.</param>
		/// <param name="service3">The 3rd service.</param>
		/// <param name="service4">The 4th service.</param>
		/// <param name="service5">The 5th service.</param>
		void SetServices(T1 service1, T2 service2, T3 service3, T4 service4, T5 service5);
	}
}
