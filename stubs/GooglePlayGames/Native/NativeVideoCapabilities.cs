// Stand-in for the Google Play Games plugin's wrapper of the native video capture capabilities.
using System;
using System.Runtime.InteropServices;
using GooglePlayGames.Native.Cwrapper;

namespace GooglePlayGames.Native.PInvoke
{
    internal class NativeVideoCapabilities : BaseReferenceHolder
    {
        internal NativeVideoCapabilities(IntPtr pointer)
            : base(pointer)
        {
        }

        internal bool IsCameraSupported => VideoManager.Capabilities(SelfPtr()).Camera;

        internal bool IsMicSupported => VideoManager.Capabilities(SelfPtr()).Mic;

        protected override void CallDispose(HandleRef selfPointer)
        {
            VideoManager.Free(selfPointer.Handle);
        }

        internal static NativeVideoCapabilities FromPointer(IntPtr pointer)
        {
            return pointer == IntPtr.Zero ? null : new NativeVideoCapabilities(pointer);
        }
    }
}
