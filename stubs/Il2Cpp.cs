// Stand-in for Il2CppInterop and the game: its IL2CPP runtime, its mscorlib and UnityEngine proxies,
// and the native bodies of the three proxied methods. A native pointer is a GC handle; zero is null.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Il2CppInterop.Runtime;
using Il2CppInterop.Runtime.InteropTypes;
using Il2CppInterop.Runtime.InteropTypes.Arrays;

namespace Il2CppInterop.Runtime.Injection { }
namespace Il2CppInterop.Runtime.Runtime { }
namespace Il2CppInterop.Runtime.Attributes { }
namespace UnityEngine.UI { }

namespace Il2CppInterop.Common.Attributes
{
    public class CallerCount : Attribute { public CallerCount(int count) { } }
    public class CachedScanResults : Attribute { public int RefRangeStart, RefRangeEnd, XrefRangeStart, XrefRangeEnd, MetadataInitTokenRva, MetadataInitFlagRva; }
}

namespace Il2CppInterop.Runtime.InteropTypes
{
    public class Il2CppObjectBase(IntPtr pointer) { public IntPtr Pointer { get; } = pointer; }
}

namespace Il2CppInterop.Runtime.InteropTypes.Arrays
{
    public class Il2CppReferenceArray<T>(T[] items) : Il2CppObjectBase(IL2CPP.Alloc(Array.ConvertAll(items, IL2CPP.Il2CppObjectBaseToPtr))) where T : Il2CppObjectBase;
}

namespace Il2CppInterop.Runtime
{
    public static class Il2CppClassPointerStore<T> { public static IntPtr NativeClassPtr; }

    public class Il2CppException(IntPtr exception) : Exception(((Exception)IL2CPP.Target(exception)).Message)
    {
        public static void RaiseExceptionIfNecessary(IntPtr exception) { if (exception != IntPtr.Zero) throw new Il2CppException(exception); }
    }

    public static unsafe class IL2CPP
    {
        public delegate IntPtr NativeMethod(void** args);

        static object Arg(void** args, int i) => Target((IntPtr)args[i]);

        static readonly Dictionary<(string, string, string), IntPtr> Classes = new()
        {
            [("mscorlib.dll", "System", "Object")] = Alloc(new Dictionary<int, NativeMethod>()),
            [("UniRx.dll", "UniRx.Diagnostics", "LogEntryExtensions")] = Alloc(new Dictionary<int, NativeMethod>
            {
                [100667900] = args => Alloc(((IObservable<object>)Arg(args, 0)).Subscribe(Console.WriteLine)),
            }),
            [("UniRx.dll", "UniRx", "CoroutineAsyncExtensions")] = Alloc(new Dictionary<int, NativeMethod>
            {
                [100667901] = args => { var coroutine = (IEnumerator)Arg(args, 0); return Alloc(Task.Run(() => { while (coroutine.MoveNext()) { } })); },
            }),
            [("UniRx.dll", "UniRx.InternalUtil", "PromiseHelper")] = Alloc(new Dictionary<int, NativeMethod>
            {
                [100667106] = args => { foreach (TaskCompletionSource<object> promise in (IEnumerable)Arg(args, 0)) promise.TrySetResult(Arg(args, 1)); return IntPtr.Zero; },
            }),
        };

        public static IntPtr Alloc(object target) => GCHandle.ToIntPtr(GCHandle.Alloc(target));
        public static object Target(IntPtr pointer) => pointer == IntPtr.Zero ? null : GCHandle.FromIntPtr(pointer).Target;
        public static IntPtr Il2CppObjectBaseToPtr(Il2CppObjectBase obj) => obj?.Pointer ?? IntPtr.Zero;
        public static IntPtr Il2CppObjectBaseToPtrNotNull(Il2CppObjectBase obj) => obj.Pointer;
        public static IntPtr GetIl2CppClass(string assembly, string ns, string name) => Classes.GetValueOrDefault((assembly, ns, name));
        public static void il2cpp_runtime_class_init(IntPtr klass) { if (klass == IntPtr.Zero) throw new TypeLoadException(); }
        public static IntPtr GetIl2CppMethodByToken(IntPtr klass, int token) => Alloc(((Dictionary<int, NativeMethod>)Target(klass))[token]);
        /// <summary>
        /// In this stub the method pointer comes back unchanged, while IL2CPP's
        /// il2cpp_method_get_object returns a reflection object for the method.
        /// </summary>
        public static IntPtr il2cpp_method_get_object(IntPtr method, IntPtr klass) => method;
        public static IntPtr il2cpp_method_get_from_reflection(IntPtr method) => method;
        /// <summary>
        /// In this stub the class pointer itself comes back, whereas IL2CPP's il2cpp_class_get_type
        /// returns the class's type pointer.
        /// </summary>
        public static IntPtr il2cpp_class_get_type(IntPtr klass) => klass;

        /// <summary>
        /// The obj argument is ignored in this stub, unlike IL2CPP, which uses it as the instance
        /// when the method is not static.
        /// </summary>
        public static IntPtr il2cpp_runtime_invoke(IntPtr method, IntPtr obj, void** args, out IntPtr exc)
        {
            exc = IntPtr.Zero;
            try { return ((NativeMethod)Target(method))(args); }
            catch (Exception e) { exc = Alloc(e); return IntPtr.Zero; }
        }
    }
}

namespace Il2CppSystem
{
    public class Object : Il2CppObjectBase
    {
        static Object() => Il2CppClassPointerStore<Object>.NativeClassPtr = IL2CPP.GetIl2CppClass("mscorlib.dll", "System", "Object");
        public Object(IntPtr pointer) : base(pointer) { }
    }

    public class IDisposable(IntPtr pointer) : Object(pointer) { public void Dispose() => ((System.IDisposable)IL2CPP.Target(Pointer)).Dispose(); }
    public class IObservable<T>(IntPtr pointer) : Object(pointer);
    public class Type(IntPtr pointer) : Object(pointer) { public static Type internal_from_handle(IntPtr handle) => new(handle); }
}

namespace Il2CppSystem.Reflection
{
    public class MethodInfo(IntPtr pointer) : Object(pointer)
    {
        /// <summary>
        /// This stub returns the same method and only checks that no type is null, unlike the
        /// runtime, which returns a new method built from the given type arguments.
        /// </summary>
        public MethodInfo MakeGenericMethod(Il2CppReferenceArray<Type> types) =>
            Array.IndexOf((IntPtr[])IL2CPP.Target(types.Pointer), IntPtr.Zero) < 0 ? this : throw new ArgumentException();
    }
}

namespace Il2CppSystem.Collections.Generic { public class IEnumerable<T>(IntPtr pointer) : Object(pointer); }
namespace Il2CppSystem.Threading.Tasks { public class TaskCompletionSource<T>(IntPtr pointer) : Object(pointer); }
namespace UnityEngine { public class Coroutine(IntPtr pointer) : Il2CppSystem.Object(pointer); }
