using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;

namespace Devart.Dac
{
    public delegate void TCRThreadExceptionEvent(object Sender, Exception E, ref bool Fail);
    public delegate void TCRThreadTerminateEvent(object Sender);
    public delegate void TCRThreadEvent(object Sender, object Event);

    /// <summary>
    /// Work run on a thread of its own (unit CRThread): a subclass's Execute. The thread starts
    /// when its wrapper resumes it; what it raises and its end are told to the wrapper.
    /// </summary>
    [TUnitName("Devart.Dac.CRThread")]
    public abstract partial class TCRThread
    {
        [ComVisible(false)]
        [CLSCompliant(false)]
        public partial class CrThreadClassInfo : DelphiClassRef
        {
            public static CrThreadClassInfo Instance;

            public CrThreadClassInfo()
            {
                FInstanceTypeHandle = typeof(TCRThread).TypeHandle;
            }

            static CrThreadClassInfo()
            {
                Instance = new CrThreadClassInfo();
                RuntimeHelpers.RunClassConstructor(typeof(TCRThread).TypeHandle);
            }

            public virtual object CreateInstance(TCRThreadWrapper Owner)
            {
                return CreateOf(Owner);
            }
        }

        protected internal TCRThreadWrapper FOwner;
        protected internal Thread FHandle;
        protected internal volatile bool FTerminated;

        protected TCRThread(TCRThreadWrapper Owner)
        {
            FOwner = Owner;
            FHandle = new Thread(Run);
            FHandle.IsBackground = true;
        }

        protected internal abstract void Execute();

        /// <summary>True until the thread was started.</summary>
        public bool Suspended
        {
            get { return (FHandle.ThreadState & ThreadState.Unstarted) != 0; }
        }

        public Thread Handle
        {
            get { return FHandle; }
        }

        public bool Terminated
        {
            get { return FTerminated; }
        }

        /// <summary>Hands an event of the work to the wrapper's OnSendEvent.</summary>
        public void SendEvent(object Event)
        {
            FOwner.DoSendEvent(Event);
        }

        private void Run()
        {
            try
            {
                Execute();
            }
            catch (Exception E)
            {
                FOwner.DoException(E);
            }
            finally
            {
                FOwner.DoTerminate();
            }
        }
    }

    /// <summary>Creates a TCRThread of the given class and controls it: start, stop request, wait.</summary>
    [TUnitName("Devart.Dac.CRThread")]
    public partial class TCRThreadWrapper
    {
        protected internal TCRThread FThread;
        protected internal Exception FException;
        protected internal TCRThreadExceptionEvent FOnException;
        protected internal TCRThreadTerminateEvent FOnTerminate;
        protected internal TCRThreadEvent FOnSendEvent;
        public bool FreeOnTerminate;

        public TCRThreadWrapper(TCRThread.CrThreadClassInfo ThreadClass, bool CreateSuspended)
        {
            FThread = (TCRThread)ThreadClass.CreateInstance(this);
            if (!CreateSuspended)
                Resume();
        }

        public TCRThread Thread
        {
            get { return FThread; }
        }

        public void set_OnException(TCRThreadExceptionEvent Value) { FOnException = Value; }
        public void set_OnTerminate(TCRThreadTerminateEvent Value) { FOnTerminate = Value; }
        public void set_OnSendEvent(TCRThreadEvent Value) { FOnSendEvent = Value; }

        /// <summary>Starts the thread if it was not started yet.</summary>
        public void Resume()
        {
            lock (this)
                if (FThread.Suspended)
                    FThread.FHandle.Start();
        }

        /// <summary>Asks the work to stop; it checks Terminated.</summary>
        public void Terminate()
        {
            FThread.FTerminated = true;
        }

        public void WaitFor()
        {
            if (!FThread.Suspended && FThread.FHandle != System.Threading.Thread.CurrentThread)
                FThread.FHandle.Join();
        }

        /// <summary>An exception of the work: kept as FException unless OnException clears Fail.</summary>
        protected internal virtual void DoException(Exception E)
        {
            bool Fail = true;
            if (FOnException != null)
                FOnException(this, E, ref Fail);
            if (Fail)
                FException = E;
        }

        protected internal virtual void DoTerminate()
        {
            if (FOnTerminate != null)
                FOnTerminate(this);
        }

        protected internal virtual void DoSendEvent(object Event)
        {
            if (FOnSendEvent != null)
                FOnSendEvent(this, Event);
        }
    }
}
