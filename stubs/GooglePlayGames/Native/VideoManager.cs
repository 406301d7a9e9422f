// Stand-in for the Google Play Games native video library (a device library): it keeps its objects in-process.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using ResponseStatus = GooglePlayGames.Native.Cwrapper.CommonErrorStatus.ResponseStatus;

namespace GooglePlayGames.Native.Cwrapper
{
    internal static class VideoManager
    {
        internal record Response(ResponseStatus Status, CaptureCapabilities Capabilities);

        internal record CaptureCapabilities(bool Camera, bool Mic);

        // Live native objects by the handle given out; a freed handle is removed.
        private static readonly Dictionary<IntPtr, object> objects = new Dictionary<IntPtr, object>();
        private static long next;

        internal static IntPtr CreateCaptureCapabilitiesResponse(ResponseStatus status, bool camera, bool mic)
        {
            return Add(new Response(status, status > 0 ? new CaptureCapabilities(camera, mic) : null));
        }

        internal static bool IsAlive(IntPtr pointer)
        {
            lock (objects)
            {
                return objects.ContainsKey(pointer);
            }
        }

        internal static void VideoManager_GetCaptureCapabilitiesResponse_Dispose(HandleRef self)
        {
            Free(self.Handle);
        }

        internal static ResponseStatus VideoManager_GetCaptureCapabilitiesResponse_GetStatus(HandleRef self)
        {
            return Get<Response>(self.Handle).Status;
        }

        // Gives a new handle, which its holder frees on its own.
        internal static IntPtr VideoManager_GetCaptureCapabilitiesResponse_GetVideocapabilities(HandleRef self)
        {
            CaptureCapabilities capabilities = Get<Response>(self.Handle).Capabilities;
            return capabilities == null ? IntPtr.Zero : Add(capabilities);
        }

        internal static CaptureCapabilities Capabilities(HandleRef self)
        {
            return Get<CaptureCapabilities>(self.Handle);
        }

        internal static void Free(IntPtr pointer)
        {
            lock (objects)
            {
                objects.Remove(pointer);
            }
        }

        private static IntPtr Add(object value)
        {
            lock (objects)
            {
                // Handles here are counters starting at 1, not memory addresses as the native
                // library gives out.
                IntPtr pointer = new IntPtr(++next);
                objects.Add(pointer, value);
                return pointer;
            }
        }

        private static T Get<T>(IntPtr pointer)
        {
            lock (objects)
            {
                if (objects.TryGetValue(pointer, out object value) && value is T found)
                {
                    return found;
                }
            }

            // Here a freed or unknown handle, or one holding another type, throws
            // ObjectDisposedException, unlike the native calls, which take a raw pointer.
            throw new ObjectDisposedException("native object " + pointer);
        }
    }
}
