using System;

namespace Cognex.VisionProUI.Controls.Implementation
{
	/// <summary>
    /// A class for keeping two IIDSelector classes in sync, where when the SelectedID of one of the
    /// selectors changes, the SelectedID of the other one will automatically be updated to match it.
	/// </summary>
	public class SelectorBinding : IDisposable
    {
		#region Private member variables

		private IIDSelector _mSelector1;
        private IIDSelector _mSelector2;

		#endregion

		#region Constructor

		/// <summary>
		/// The first selector wins at start: the second takes its ID. Handlers are attached only
		/// after this copy.
		/// </summary>
		public SelectorBinding(IIDSelector selector, IIDSelector selector2)
		{
			if (selector == null)
			{
				throw new ArgumentNullException();
			}

            if (selector2 == null)
            {
                throw new ArgumentNullException();
            }


            _mSelector1 = selector;
            _mSelector2 = selector2;
			
            // Set SelectedID on the second selector if it's different than the first one's.
            if (_mSelector2.SelectedID != _mSelector1.SelectedID)
			{
                _mSelector2.SelectedID = _mSelector1.SelectedID;
            }
		
            _mSelector1.SelectedIDChanged += mSelector_SelectedIDChanged;
            _mSelector2.SelectedIDChanged += mSelector2_SelectedIDChanged;
        }

		#endregion

		#region IDisposable Members and helpers

        ///<summary>
        ///Allows optional dispose of selectors.
        ///</summary>
        ///<param name="alsoDisposeSelector1"></param>
        ///<param name="alsoDisposeSelector2"></param>
        public void Dispose(bool alsoDisposeSelector1, bool alsoDisposeSelector2)
        {
            // Handlers are detached before any disposal. If a requested selector is not
            // IDisposable, ApplicationException is thrown after unhooking and possibly after
            // selector 1 was already disposed.
            _mSelector1.SelectedIDChanged -= mSelector_SelectedIDChanged;
            _mSelector2.SelectedIDChanged -= mSelector2_SelectedIDChanged;


            if (alsoDisposeSelector1)
            {
                if (!(_mSelector1 is IDisposable))
                {
                    throw new ApplicationException();
                }

                ((IDisposable) _mSelector1).Dispose();
            }

            if (alsoDisposeSelector2)
            {
                if (!(_mSelector2 is IDisposable))
                {
                    throw new ApplicationException();
                }

                ((IDisposable) _mSelector2).Dispose();    
            }
        }


        /// <summary>
        /// Disconnects the Selectors from SelectorBinding so that they become 
        /// independent of it. This will not dispose of either selector. This method is 
        /// generally only necessary if the selectors are going to be entering a scenario
        /// they weren't originally designed to work in. SelectorBinding is meant to
        /// be the ONLY class managing SelectedIDs in all selectors passed to it.
        /// </summary>
		public void Dispose()
		{
			// Only unhooks; neither selector is disposed.
			Dispose(false,false);
		}

		#endregion

		#region Private member functions

		private void mSelector_SelectedIDChanged(object sender, EventArgs e)
		{
            // Copying only on a difference stops the two handlers from setting each other back and
            // forth once the IDs match.
            if (_mSelector2.SelectedID != _mSelector1.SelectedID)
            {
                _mSelector2.SelectedID = _mSelector1.SelectedID;
            }
		}

        private void mSelector2_SelectedIDChanged(object sender, EventArgs e)
        {
            if (_mSelector1.SelectedID != _mSelector2.SelectedID)
            {
                _mSelector1.SelectedID = _mSelector2.SelectedID;
            }
        }
        
        /// <summary>
        /// Sets both selectors to id, each only when it differs.
        /// </summary>
        private void SetSelectedID(int id)
        {

            if (_mSelector1.SelectedID != id)
            {
                _mSelector1.SelectedID = id;
            }
            if (_mSelector2.SelectedID != id)
            {
                _mSelector2.SelectedID = id;
            }

        }

		#endregion
	}
}
