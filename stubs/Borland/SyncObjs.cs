// Stand-in for the Delphi for .NET unit Borland.Vcl.SyncObjs over System.Threading.
using System;
using System.Threading;

namespace Borland.Vcl
{
    public enum TWaitResult { wrSignaled, wrTimeout, wrAbandoned, wrError }

    public class TSynchroObject : IDisposable
    {
        public virtual void Acquire() { }
        public virtual void Release() { }
        public virtual void Dispose() { }
        public void Free() { Dispose(); }
    }

    /// <summary>A re-entrant lock.</summary>
    public class TCriticalSection : TSynchroObject
    {
        private readonly object FLock = new object();

        public TCriticalSection() { }
        public override void Acquire() { Monitor.Enter(FLock); }
        public override void Release() { Monitor.Exit(FLock); }
        public void Enter() { Acquire(); }
        public void Leave() { Release(); }
    }

    /// <summary>A manual- or auto-reset event (named ones are shared through the process).</summary>
    public class TEvent : TSynchroObject
    {
        private readonly EventWaitHandle FHandle;

        /// <summary>
        /// EventAttributes and UseCOMWait are ignored here, while Delphi's TEvent passes
        /// EventAttributes to CreateEvent as its security attributes.
        /// </summary>
        public TEvent(IntPtr EventAttributes, bool ManualReset, bool InitialState, string Name, bool UseCOMWait)
        {
            EventResetMode mode = ManualReset ? EventResetMode.ManualReset : EventResetMode.AutoReset;
            FHandle = string.IsNullOrEmpty(Name) ? new EventWaitHandle(InitialState, mode) : new EventWaitHandle(InitialState, mode, Name);
        }

        public EventWaitHandle Handle { get { return FHandle; } }

        public TWaitResult WaitFor(uint Timeout)
        {
            try
            {
                return FHandle.WaitOne(Timeout == 0xFFFFFFFF ? System.Threading.Timeout.Infinite : (int)Timeout) ? TWaitResult.wrSignaled : TWaitResult.wrTimeout;
            }
            catch (AbandonedMutexException) { return TWaitResult.wrAbandoned; }
            catch (ObjectDisposedException) { return TWaitResult.wrError; }
        }

        public void SetEvent() { FHandle.Set(); }
        public void ResetEvent() { FHandle.Reset(); }
        public override void Dispose() { FHandle.Close(); }
    }
}

namespace Borland.Vcl.Units
{
    /// <summary>Unit class of SyncObjs (named as a resource owner only).</summary>
    public static class SyncObjs
    {
    }
}
