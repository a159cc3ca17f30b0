/*
 * Lets a Unity Coroutine be awaited by forwarding GetAwaiter to the native IL2CPP implementation
 * and wrapping the native result in a managed CoroutineAsyncBridge. The static constructor
 * resolves the native class and method handle once, before any GetAwaiter call can use it.
 */
using System;
using System.Runtime.CompilerServices;
using Il2CppInterop.Common.Attributes;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Attributes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using UnityEngine;

namespace UniRx
{
    public static class CoroutineAsyncExtensions
    {
        /// <summary>
        /// Native method handle, set once by the static constructor and passed to every invoke.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr_GetAwaiter_Public_Static_CoroutineAsyncBridge_Coroutine_0;

        static CoroutineAsyncExtensions()
        {
            var nativeClassPtr = IL2CPP.GetIl2CppClass("UniRx.dll", "UniRx", "CoroutineAsyncExtensions");
            IL2CPP.il2cpp_runtime_class_init(nativeClassPtr);
            NativeMethodInfoPtr_GetAwaiter_Public_Static_CoroutineAsyncBridge_Coroutine_0 = IL2CPP.GetIl2CppMethodByToken(nativeClassPtr, 100667901);
        }

        [CallerCount(0)]
        [CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 529116, XrefRangeEnd = 529119, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe static CoroutineAsyncBridge GetAwaiter(this Coroutine coroutine) {
            // The single argument is the coroutine's native pointer; the method is static, so the
            // invoke passes IntPtr.Zero as its instance.
            var __args = stackalloc nint[1]
                {
                    IL2CPP.Il2CppObjectBaseToPtr(coroutine)
                };
            var returnValue = IL2CPP.il2cpp_runtime_invoke(
                CoroutineAsyncExtensions.NativeMethodInfoPtr_GetAwaiter_Public_Static_CoroutineAsyncBridge_Coroutine_0, IntPtr.Zero,
                (void**)__args, out IntPtr exc);
            // Rethrows any native exception as a managed one before the return value is read.
            Il2CppException.RaiseExceptionIfNecessary(exc);
            // A null native result becomes null instead of a wrapper around a zero pointer.
            if (returnValue == IntPtr.Zero) {
                return null;
            }

            return new CoroutineAsyncBridge(returnValue);
        }
    }
}
