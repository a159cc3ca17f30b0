/*
 * Wraps an existing native object pointer as a CoroutineAsyncBridge, adding no members.
 */
using System;

namespace UniRx
{
    public class CoroutineAsyncBridge : Il2CppSystem.Object
    {
        public CoroutineAsyncBridge(IntPtr pointer) : base(pointer)
        {
        }
    }
}
