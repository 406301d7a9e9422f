// Stand-in for the Google Play Games plugin's holder of a native object handle.
using System;
using System.Runtime.InteropServices;

namespace GooglePlayGames.Native.PInvoke
{
    internal abstract class BaseReferenceHolder : IDisposable
    {
        private HandleRef selfPointer;
        private bool disposed;

        protected BaseReferenceHolder(IntPtr pointer)
        {
            selfPointer = new HandleRef(this, pointer);
        }

        protected abstract void CallDispose(HandleRef selfPointer);

        protected HandleRef SelfPtr()
        {
            if (disposed)
            {
                throw new ObjectDisposedException(GetType().Name);
            }

            return selfPointer;
        }

        public void Dispose()
        {
            if (disposed)
            {
                return;
            }

            // CallDispose may still read SelfPtr(), so the flag is set after it, even if it throws.
            try
            {
                CallDispose(selfPointer);
            }
            finally
            {
                disposed = true;
                selfPointer = new HandleRef(this, IntPtr.Zero);
            }
        }
    }
}
