/*
 * Base for named items: each instance gets a caller-supplied non-empty name and a new GUID string
 * as its ID. Renaming runs a cancellable changing step, first the virtual OnNameChanging and then
 * the NameChanging event. Only if no handler cancels is the name stored and a changed notification
 * flagged SfName raised.
 */
namespace Cognex.VisionPro.Implementation
{
	using System;

	using System.Runtime.Serialization;

	/// <exclude/>
	[Serializable]
    public abstract class CogTrackedItemBaseEx : CogSerializableChangedEventBase,  ICogTrackingCollectionTrackedItem
        { 	
		#region nested types

		/// <summary>
		/// Bit flags for change notifications; Sf0 has the same value as SfName, and SfNextSf holds
		/// the bit after SfID.
		/// </summary>
		private const long Sf0    = 0x00000001;
		/// <exclude/>
		public    const long SfName    =	0x00000001;
		/// <exclude/>
		public    const long SfID      =	0x00000002;
		/// <exclude/>
		protected const long SfNextSf =     0x00000004;

		#endregion nested types

		#region fields 

		/// <exclude/>
		[NonSerialized] internal object _Parent;

		private string mName = "";
		private string mID = "";

		#endregion fields

		#region constructor
		/// <exclude/>
		protected CogTrackedItemBaseEx(string name)
			{
			if (String.IsNullOrEmpty(name))
				throw new ArgumentException("name cannot be null");

			mName = name;
			// The ID is fixed here; it has no setter.
			mID = System.Guid.NewGuid().ToString();
			}

		/// <exclude/>
		protected CogTrackedItemBaseEx(SerializationInfo info, StreamingContext context)
			: base(info, context)
			{
			}
		#endregion constructor

		#region properties

		/// <exclude/>
		public string Name
			{
			get 
                {
				return mName;
                }
			set 
				{
				// Setting the current name again does nothing and raises no events.
				if(mName != value)
				{
				CogCancelChangingEventArgs<string> e = OnNameChanging(mName, value);
				if (e.Cancel)
					{
					// A cancel that carries an Exception rethrows it to the setter's caller; a
					// cancel without one silently keeps the old name.
					if (e.Exception != null)
						throw e.Exception;
					else
						return;
					}
				mName = value;
				OnChanged(new CogChangedEventArgs(SfName));
				}
			}
			}

		/// <exclude/>
		public string ID 
            { 
            get 
                {
				return mID;
                }
            }

		/// <exclude/>
		public object Parent 
			{ 
			get 					
				{ 
				// _Parent is NonSerialized, so this is null after deserialization until code in
				// the same assembly sets it.
				return _Parent;
				}
			}
		#endregion properties

		#region events


		/// <exclude/>
		public event CogCancelChangingEventHandler<string> NameChanging;
	
		private CogCancelChangingEventArgs<string> OnNameChanging(string oldName, string newName)
            {
            CogCancelChangingEventArgs<string> args = new CogCancelChangingEventArgs<string>(false, oldName, newName);
            // The virtual hook sees the args before event subscribers, and either one can set
            // Cancel.
            this.OnNameChanging(this, args);
            if (NameChanging != null)
                NameChanging(this, args);
            return args;
            }	

		/// <exclude/>
		protected virtual void OnNameChanging(object sender, CogCancelChangingEventArgs<string> e)
			{
			}
		


		#endregion events

		}
}
