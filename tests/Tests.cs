/*
 * Checks three proxied UniRx calls against the stubbed native runtime. The first covers log
 * forwarding that stops once its subscription is disposed. The second covers a coroutine awaiter
 * whose Task finishes only after the enumerator ends. The third covers a promise helper whose
 * promises keep their first result. Each test also expects a failing call to throw.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using Il2CppInterop.Runtime;
using UniRx;
using UniRx.Diagnostics;
using UniRx.InternalUtil;
using Xunit;

public class Tests
{
    [Fact]
    public void LogToUnityDebugForwardsEntriesUntilDisposed()
    {
        var output = new StringWriter();
        // Output is redirected so the forwarded entries can be compared; this replaces the console
        // writer for the whole process.
        Console.SetOut(output);
        var entries = new Subject<string>();
        var handle = new Il2CppSystem.IObservable<LogEntry>(IL2CPP.Alloc(entries)).LogToUnityDebug();
        entries.OnNext("first");
        entries.OnNext("second");
        handle.Dispose();
        entries.OnNext("third");
        // WriteLine ends each entry with a newline, and "third" is absent because it was sent
        // after Dispose.
        Assert.Equal($"first{Environment.NewLine}second{Environment.NewLine}", output.ToString());
        Assert.Throws<Il2CppException>(() => LogEntryExtensions.LogToUnityDebug(null));
    }

    [Fact]
    public async Task GetAwaiterCompletesAfterTheCoroutineEnds()
    {
        var steps = new List<int>();
        IEnumerator Steps() { for (var i = 0; i < 3; i++) { steps.Add(i); yield return null; } steps.Add(3); }
        var bridge = new UnityEngine.Coroutine(IL2CPP.Alloc(Steps())).GetAwaiter();
        // The five-second limit makes a coroutine that never ends fail the test instead of hanging
        // it.
        await ((Task)IL2CPP.Target(bridge.Pointer)).WaitAsync(TimeSpan.FromSeconds(5));
        Assert.Equal([0, 1, 2, 3], steps);
        Assert.Throws<Il2CppException>(() => new UnityEngine.Coroutine(IL2CPP.Alloc("no enumerator")).GetAwaiter());
    }

    [Fact]
    public void TrySetResultAllCompletesEveryPromiseOnce()
    {
        TaskCompletionSource<object>[] promises = [new(), new()];
        var source = new Il2CppSystem.Collections.Generic.IEnumerable<Il2CppSystem.Threading.Tasks.TaskCompletionSource<Il2CppSystem.Object>>(IL2CPP.Alloc(promises));
        PromiseHelper.TrySetResultAll(source, new Il2CppSystem.Object(IL2CPP.Alloc("value")));
        PromiseHelper.TrySetResultAll(source, new Il2CppSystem.Object(IL2CPP.Alloc("later")));
        // The second call cannot change a promise that is already completed, so both promises
        // still hold "value".
        Assert.All(promises, promise => Assert.Equal("value", promise.Task.Result));
        Assert.Throws<TypeInitializationException>(() => PromiseHelper.TrySetResultAll<LogEntry>(null, null));
    }
}
