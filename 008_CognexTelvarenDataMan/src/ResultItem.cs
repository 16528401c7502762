namespace Cognex.Telvaren.DataMan
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;

	using Cognex.Telvaren.ComponentModel;
	using Cognex.Telvaren.Drawing;


	///<summary>
	/// Contains result information for an individual picture on the VisionServer.
	///</summary>
	class ResultItem:IComparable<ResultItem>
    {
        /// <summary>
		/// The index of the result on the VisionServer.
        /// </summary>
		public int id;

        /// <summary>
        /// The picture taken by the DataMan Platform
        /// </summary>
        public Bitmap bitmap;

		/// <summary>
		/// The Read String.  When no read is found, this is empty string.
		/// </summary>
		public string readString;

		/// <summary>
		/// The list of graphics associated with this result.  NULL if no 
		/// graphics returned by the VisionServer.
		/// </summary>
		public List<ITelvarenGraphic> graphics;

		/// <summary>
		/// Usually returns TelvarenStatusLevel.OK.
		/// Is set to TelvarenStatusLevel.Warning if an invalid result was returned.
		/// </summary>
		public TelvarenStatusLevel statusLevel;

        /// <summary>
        /// For sorting within task scheduler.
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public int CompareTo(ResultItem other)
        {
            // Items are ordered only by id, ascending. A null other would throw here.
            return id.CompareTo(other.id);
        }

	}
}
