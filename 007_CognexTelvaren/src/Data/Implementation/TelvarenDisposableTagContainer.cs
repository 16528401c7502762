using System;

namespace Cognex.Telvaren.Data.Implementation
{
	/// <summary>
	/// A tag container that disposes its disposable tags when it is disposed.
	/// </summary>
	public class TelvarenDisposableTagContainer : TelvarenTagContainer, IDisposable
	{
		private readonly bool _isStatic;

		/// <summary>
		/// Constructs a new <see cref="TelvarenDisposableTagContainer"/>.
		/// </summary>
		/// <param name="isStatic">
		/// Indicates whether the instance is static at all times. If <c>true</c>, then the
		/// instance will not be disposed when <see cref="Dispose"/> is called, but only when the
		/// entire application shuts down.
		/// </param>
		public TelvarenDisposableTagContainer(bool isStatic)
		{
			_isStatic = isStatic;
		}

		/// <summary>
		/// Indicates whether the instance is static at all times. A static object will not be
		/// disposed when <see cref="Dispose"/> is called, but only when the entire application
		/// shuts down.
		/// </summary>
		public bool IsStatic
		{
			get { return _isStatic; }
		}

		/// <summary>
		/// Disposes the object. If this object is not static, then it is disposed.
		/// </summary>
		public void Dispose()
		{
			// Static containers ignore Dispose and keep their tags.
			if (!IsStatic)
			{
				this.InternalDispose();
			}
		}

		/// <summary>
		/// Performs the actual disposal of the object.
		/// </summary>
		protected virtual void InternalDispose()
		{
			if (Tags != null)
			{
				// Starts at 1 to visit only the value slots, leaving the keys alone.
				for (int i = 1; i < Tags.Length; i += 2)
				{
					IDisposable disposable = Tags[i] as IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// Clearing the array lets later GetTag calls return null and SetTag start afresh.
				Tags = null;
			}
		}
	}
}
