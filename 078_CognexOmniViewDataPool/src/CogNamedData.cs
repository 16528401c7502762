/*
 * Wraps pointers to named double, int and string entries held by ccDPool, and routes every read,
 * write and add through ccDPool's static calls. Each member checks the pointer for null first. A
 * null pointer makes reads return 0 or null and makes writes do nothing. Dispose only sets the
 * pointer to null, so a disposed object keeps answering with these defaults and does not throw.
 */
using System;

namespace Cognex.OmniView.DataPool
{
    public partial class CogNamedDouble : IDisposable
    {

        /// <summary>
        /// This is a native pointer, so the garbage collector does not track the entry it points
        /// to. The null check before each ccDPool call is the only guard in this class.
        /// </summary>
        unsafe ccNamedDouble* mNamedDouble;

        public double Value
        {
            set
            {
                unsafe
                {
                    if (mNamedDouble != null)
                        ccDPool.setDouble(mNamedDouble, value);
                }
            }
            get
            {
                unsafe
                {
                    if (mNamedDouble != null)
                        return (ccDPool.getDouble(mNamedDouble));
                    // A detached wrapper returns 0, which looks the same as an entry that really
                    // holds 0.
                    return 0;
                }
            }
        }

        /// <summary>
        /// Returns whatever ccDPool.addDouble returns. When the pointer is null, the entry is left
        /// unchanged and 0 is returned.
        /// </summary>
        public double Add(double value)
        {
            unsafe
            {
                if (mNamedDouble != null)
                   return (ccDPool.addDouble(mNamedDouble, value));
                return 0;
            }
        }

        /// <summary>
        /// Drops the pointer to the native entry; nothing is freed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                mNamedDouble = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    public partial class CogNamedInt32 : IDisposable
    {

        unsafe ccNamedInt32* mNamedInt32;

        public int Value
        {
            set
            {
                unsafe
                {
                    if (mNamedInt32 != null)
                        ccDPool.setInt32(mNamedInt32, value);
                }
            }
            get
            {
                unsafe
                {
                    if (mNamedInt32 != null)
                        return ccDPool.getInt32(mNamedInt32);
                    else return 0;
                }
            }
        }

        public int Add(int value)
        {
            unsafe
            {
                // Returns ccDPool.addInt32's result. When detached, it returns 0 without touching
                // any entry.
                if (mNamedInt32 != null)
                    return ccDPool.addInt32(mNamedInt32, value);
                else
                    return 0;
            }
        }

        /// <summary>
        /// Drops the pointer to the native entry; nothing is freed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                mNamedInt32 = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }

    public partial class CogNamedString : IDisposable
    {

        unsafe ccNamedString* mNamedString;

        /// <summary>
        /// Read-only: this class has no setter, so the string entry cannot be changed through it.
        /// </summary>
        public string Value
        {
            get
            {
                unsafe
                {
                    if (mNamedString != null)
                    {
                        char* ptr;

                        ptr = ccDPool.getStringValue(mNamedString);
                        if (ptr != null)
                        {
                            // new string(char*) reads up to the terminating null character and
                            // copies the text into managed memory. The copy must happen before the
                            // release, because reading after the release would touch freed memory.
                            string str = new string(ptr);
                            // The buffer from getStringValue is released here on each successful
                            // read, so every call allocates and then frees a new native buffer.
                            ccGlobalFree.release((void*)ptr);
                            return str;
                        }
                    }
                }
                // Reached when the wrapper is detached or when ccDPool returns a null buffer.
                // Callers cannot tell these two cases apart.
                return null;
            }
        }

        /// <summary>
        /// Drops the pointer to the native entry; nothing is freed here.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            unsafe
            {
                mNamedString = null;
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

    }
}
