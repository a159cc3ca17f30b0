/*
 * Sends entries through LogToUnityDebug until its handle is disposed, then runs a three-step
 * coroutine to its end by blocking on its awaiter's Task.
 */
#:project ../src/Program.csproj
using System;
using System.Collections;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Il2CppInterop.Runtime;
using UniRx;
using UniRx.Diagnostics;

var log = new Subject<string>();
// Alloc turns the managed subject into a pointer that the proxy can wrap.
var handle = new Il2CppSystem.IObservable<LogEntry>(IL2CPP.Alloc(log)).LogToUnityDebug();
log.OnNext("entry 1");
log.OnNext("entry 2");
handle.Dispose();
log.OnNext("entry 3, after Dispose: not shown");
((Task)IL2CPP.Target(new UnityEngine.Coroutine(IL2CPP.Alloc(Steps())).GetAwaiter().Pointer)).Wait();

static IEnumerator Steps()
{
    for (var step = 1; step <= 3; step++) { Console.WriteLine($"coroutine step {step}"); yield return null; }
}
