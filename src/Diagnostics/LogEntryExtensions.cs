/*
 * Exposes a managed extension method that forwards to a native IL2CPP method through
 * Il2CppInterop. The static constructor looks up the native class and method handle once. After
 * that, each LogToUnityDebug call packs its argument, invokes the native method, turns any native
 * exception into a managed one, and wraps the returned pointer.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace UniRx.Diagnostics
{
    public static class LogEntryExtensions
    {
        /// <summary>
        /// Set only by the static constructor, which the runtime runs before any call can read this
        /// handle.
        /// </summary>
        private static readonly nint NativeMethodInfoPtr_LogToUnityDebug_Public_Static_IDisposable_IObservable_1_LogEntry_0;

        static LogEntryExtensions()
        {
            var nativeClassPtr = global::Il2CppInterop.Runtime.IL2CPP.GetIl2CppClass("UniRx.dll", "UniRx.Diagnostics", "LogEntryExtensions");
            // Runs the native class initializer before the method lookup that follows.
            global::Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_class_init(nativeClassPtr);
            NativeMethodInfoPtr_LogToUnityDebug_Public_Static_IDisposable_IObservable_1_LogEntry_0 = global::Il2CppInterop.Runtime.IL2CPP.GetIl2CppMethodByToken(nativeClassPtr, 100667900);
        }

        [Il2CppInterop.Common.Attributes.CallerCount(0)]
        [Il2CppInterop.Common.Attributes.CachedScanResults(RefRangeStart = 0, RefRangeEnd = 0, XrefRangeStart = 537710, XrefRangeEnd = 537718, MetadataInitTokenRva = 0, MetadataInitFlagRva = 0)]
        public unsafe static global::Il2CppSystem.IDisposable LogToUnityDebug(this global::Il2CppSystem.IObservable<global::UniRx.Diagnostics.LogEntry> source)
        {
            IntPtr ret;
            var __args = stackalloc IntPtr[1];
            __args[0] = global::Il2CppInterop.Runtime.IL2CPP.Il2CppObjectBaseToPtr(source);
            // The instance pointer is IntPtr.Zero because the method is static, and ret receives
            // any native exception pointer.
            var returnValue = global::Il2CppInterop.Runtime.IL2CPP.il2cpp_runtime_invoke(LogEntryExtensions.NativeMethodInfoPtr_LogToUnityDebug_Public_Static_IDisposable_IObservable_1_LogEntry_0, IntPtr.Zero, (void**)__args, out ret);
            global::Il2CppInterop.Runtime.Il2CppException.RaiseExceptionIfNecessary(ret);
            // A zero native result becomes null instead of a wrapper around a zero pointer.
            return returnValue == IntPtr.Zero ? null : new global::Il2CppSystem.IDisposable(returnValue);
        }
    }
}
