/*
 * Exposes the native IL2CPP PromiseHelper.TrySetResultAll to managed code. The static constructor
 * finds the native class, initializes it and resolves the open generic method from a metadata
 * token. Each call then invokes a method closed over T, built once per T by a nested generic
 * holder, passing the source and result as native object pointers.
 */
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.Injection;
using Il2CppInterop.Runtime.InteropTypes.Arrays;
using Il2CppInterop.Runtime.Runtime;
using System;
using UniRx.InternalUtil;

namespace UniRx.InternalUtil
{
    public abstract class PromiseHelper : Il2CppSystem.Object
    {
        private static readonly System.IntPtr NativeMethodInfoPtr_TrySetResultAll_Internal_Static_Void_IEnumerable_1_TaskCompletionSource_1_T_T_0;

        static PromiseHelper()
        {
            // The class pointer must be stored before the method lookup below, which reads it.
            Il2CppClassPointerStore<PromiseHelper>.NativeClassPtr = IL2CPP.GetIl2CppClass("UniRx.dll", "UniRx.InternalUtil", "PromiseHelper");
            IL2CPP.il2cpp_runtime_class_init(Il2CppClassPointerStore<PromiseHelper>.NativeClassPtr);
            NativeMethodInfoPtr_TrySetResultAll_Internal_Static_Void_IEnumerable_1_TaskCompletionSource_1_T_T_0 = IL2CPP.GetIl2CppMethodByToken(Il2CppClassPointerStore<PromiseHelper>.NativeClassPtr, 100667106);
        }

        /// <summary>
        /// Wraps an existing native object pointer rather than creating a new native object.
        /// </summary>
        public PromiseHelper(System.IntPtr pointer) : base(pointer)
        {
        }

        public unsafe static void TrySetResultAll<T>(Il2CppSystem.Collections.Generic.IEnumerable<Il2CppSystem.Threading.Tasks.TaskCompletionSource<T>> source, T result)
        {
            IntPtr ret;
            // Holds both arguments as native pointers, in parameter order, for the runtime invoke.
            var __args = stackalloc IntPtr[2];
            __args[0] = IL2CPP.Il2CppObjectBaseToPtr(source);
            // The cast through object only succeeds when result is null or an Il2CppObjectBase
            // instance, so T must be such a type.
            __args[1] = IL2CPP.Il2CppObjectBaseToPtr((Il2CppInterop.Runtime.InteropTypes.Il2CppObjectBase)(object)result);
            // The instance pointer is zero because the target method is static.
            IL2CPP.il2cpp_runtime_invoke(MethodInfoStoreGeneric_TrySetResultAll_Internal_Static_Void_IEnumerable_1_TaskCompletionSource_1_T_T_0<T>.Pointer, IntPtr.Zero, (void**)__args, out ret);
            // A nonzero ret holds a native exception, which is rethrown as a managed one.
            Il2CppException.RaiseExceptionIfNecessary(ret);
        }

        private sealed class MethodInfoStoreGeneric_TrySetResultAll_Internal_Static_Void_IEnumerable_1_TaskCompletionSource_1_T_T_0<T>
        {
            /// <summary>
            /// Static field initialization runs once per T, so each closed generic method is
            /// resolved only on first use for that T.
            /// </summary>
            internal static System.IntPtr Pointer = IL2CPP.il2cpp_method_get_from_reflection(
                IL2CPP.Il2CppObjectBaseToPtrNotNull(
                    new Il2CppSystem.Reflection.MethodInfo(
                        IL2CPP.il2cpp_method_get_object(
                            NativeMethodInfoPtr_TrySetResultAll_Internal_Static_Void_IEnumerable_1_TaskCompletionSource_1_T_T_0,
                            Il2CppClassPointerStore<PromiseHelper>.NativeClassPtr))
                    .MakeGenericMethod(new Il2CppReferenceArray<Il2CppSystem.Type>(new Il2CppSystem.Type[]
                    {
                        Il2CppSystem.Type.internal_from_handle(IL2CPP.il2cpp_class_get_type(Il2CppClassPointerStore<T>.NativeClassPtr))
                    }))));
        }
    }
}
