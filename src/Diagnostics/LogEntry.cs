/*
 * Wraps an existing native object pointer as a LogEntry, adding no members.
 */
using System;

namespace UniRx.Diagnostics
{
    public class LogEntry : Il2CppSystem.Object
    {
        public LogEntry(IntPtr pointer) : base(pointer)
        {
        }
    }
}
