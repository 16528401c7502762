using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using Cognex.InSight.Remoting.Serialization;
using Cognex.InSight.Internal;

namespace Cognex.InSight.Graphic
{
	/// <summary>
	/// A 3D annular cylinder graphic that can be edited within the UI by moving, resizing and rotating it.
	/// </summary>
	[Serializable()]
	public sealed partial class SolmetorGraphicAnnularCylinder3D : SolmetorGraphic3D, ISolmetorEditableGraphicExtended
	{//SolmetorGraphicAnnularCylinder3D

		private SolmetorEditFlags editFlags;

		#region Non-Public Members & Methods

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override object InternalClone()
		{//InternalClone
			// Cloning goes through the copy constructor, so any new state must also be copied
			// there.
			return new SolmetorGraphicAnnularCylinder3D(this);
		}//InternalClone

		#endregion

		#region Public Properties

		/// <summary>
		/// Gets/Sets type of editing permitted within UI
		/// </summary>
		public SolmetorEditFlags EditFlags
		{//EditFlags
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{return this.editFlags;}
            
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{//set
				// The lock check comes before the field is written, so a rejected change leaves
				// the old flags in place and raises no change event.
				this.CheckLock();
                
				//only accept values that we are prepared to handle.
				this.editFlags = value & (SolmetorEditFlags.Location | SolmetorEditFlags.Size | SolmetorEditFlags.Rotation);
				//Modified Event

				this.OnPropertyChanged(PropertyChangedEvent);
			}//set
		}//EditFlags

        public SolmetorCogAnnularCylinder3D AnnularCylinder3D
        { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        #endregion

        /// <summary>
		/// Set serializable object to the specified Graphic
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void FromSerializableGraphic(SolmetorCogAnnularCylinder3D annularCylinder3D)
		{//FromSerializableGraphic
		    base.FromSerializableGraphic(annularCylinder3D);
			// Only the reference is stored, and the base class receives the same object, so it is
			// shared with the caller rather than copied.
			this.AnnularCylinder3D = annularCylinder3D;
		}//FromSerializableGraphic

		/// <summary>
		/// Creates a serializable copy of this graphic
		/// </summary>
		/// <returns>Serializable Graphic</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object GetSerializableGraphic()
		{//GetSerializableGraphic
			// This reads through AnnularCylinder3D, so FromSerializableGraphic must have been
			// called with a non-null value first. The last argument is always an empty string
			// here.
			return new SolmetorCogAnnularCylinder3D(this.AnnularCylinder3D.ModelMatrix, 
				this.AnnularCylinder3D.Radii, this.AnnularCylinder3D.Height, 
				this.AnnularCylinder3D.Color, "");
		}//GetSerializableGraphic
	}//SolmetorGraphicAnnularCylinder3D
}//Cognex.InSight.Graphic
