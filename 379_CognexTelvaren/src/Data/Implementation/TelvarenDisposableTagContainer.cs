/*
 * Holds tags, and on Dispose, for a container not created as static, disposes each value at an odd
 * index of Tags that implements IDisposable and then clears Tags; for a static container Dispose
 * does nothing.
 */
using System;

namespace Cognex.Telvaren.Data.Implementation
{
    #region using

    #endregion

    public class TelvarenDisposableTagContainer : TelvarenTagContainer, IDisposable
    {
        #region field declaration

        private readonly bool _isStatic;

        #endregion

        #region constructor declarations

        public TelvarenDisposableTagContainer(bool isStatic)
        {
            _isStatic = isStatic;
        }

        #endregion

        #region property declarations

        public bool IsStatic
        {
            get
            {
                return _isStatic;
            }
        }

        #endregion

        #region method declarations

        public void Dispose()
        {
            if (!_isStatic)
            {
                InternalDispose();
            }
        }

        protected virtual void InternalDispose()
        {
            if (Tags != null)
            {
                // Only odd positions (1, 3, 5, ...) are visited, so entries at even positions are
                // never disposed.
                for (int i = 1; i < Tags.Length; i += 2)
                {
                    IDisposable disposable = Tags[i] as IDisposable;
                    if (disposable != null)
                    {
                        disposable.Dispose();
                    }
                }

                // Clearing Tags makes a repeated Dispose skip the loop, so no tag is disposed
                // twice.
                Tags = null;
            }
        }

        #endregion
    }
}
