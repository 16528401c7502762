/*
 * Swappable factory for T. New calls whichever delegate is current. Use installs a new delegate
 * and returns a restorer holding the one it displaced. The constructor is private, so DefaultTo is
 * the only way to build a factory and it seeds the first delegate.
 */
using System;
using Cognex.Common;

namespace Cognex.IOC
{
	public class ImplementationFactory<T> where T : class
	{
		private class RestoreOriginalFactory : UsingStatement
		{
			/// <summary>
			/// Restoring goes back through Use, which hands out another restorer that is dropped
			/// here.
			/// </summary>
			public RestoreOriginalFactory(ImplementationFactory<T> parent, Func<T> factory) : base(() => parent.Use(factory))
			{
			}
		}

		private Func<T> _factory;

		private ImplementationFactory()
		{
		}

		public T New()
		{
			return _factory();
		}

		public IDisposable Use(Func<T> factory)
		{
			if (factory == null)
			{
				throw new ArgumentNullException("factory");
			}
			Func<T> result = _factory;
			_factory = factory;
			return new RestoreOriginalFactory(this, result);
		}

		public static ImplementationFactory<T> DefaultTo<TDefault>() where TDefault : T, new()
		{
			return DefaultTo(() => new TDefault());
		}

		public static ImplementationFactory<T> DefaultTo(Func<T> defaultFactory)
		{
			if (defaultFactory == null)
			{
				throw new ArgumentNullException("defaultFactory");
			}
			ImplementationFactory<T> implementationFactory = new ImplementationFactory<T>();
			// The displaced delegate is null at this point, so the returned restorer is discarded:
			// running it would call Use(null) and throw.
			implementationFactory.Use(defaultFactory);
			return implementationFactory;
		}
	}
}
