/*
 * Collects database monitor events from callers and queues them for sending. Startup, finish,
 * event-start and event-end messages are built here and placed into a fixed ring of 1001 slots
 * under a critical section; each add signals FNewMesEvent, and the first add creates a
 * TEventSendThread bound to this monitor. IsMonitorActive creates or reconfigures a
 * TSocketMessagePacker from this object's Host, Port and timeouts and opens it. SendEventStart
 * assigns increasing event IDs and writes each one back to the caller, so the same TMonitorEvent
 * passed to SendEventEnd links the two messages. Dispose stops and waits for the send thread
 * before freeing the lock, the event and the packer.
 */
namespace Devart.Dac {
   using System;
   using System.ComponentModel;
   using System.Runtime.InteropServices;
   using Borland.Vcl;
   using Borland.Vcl.Units;
   using Borland.Delphi;
   using Devart.Dac.Units;
   
   
   [TUnitNameAttribute("Devart.Dac.DBMonitorClient")]
   public partial class TDBMonitor : System.IDisposable {
      
      internal TSocketMessagePacker FPacker;
      
      internal string FCaption;
      
      internal string FHost;
      
      internal int FPort;
      
      internal uint FReconnectTimeout;
      
      internal uint FSendTimeout;
      
      internal int FLastEventID;
      
      /// <summary>
      /// Ring buffer: FCacheHead is the oldest slot and FCacheTail the next free one; one slot
      /// stays empty so a full ring can be told from an empty one, leaving 1000 usable entries.
      /// </summary>
      internal TEventMessage[] FEventCache;
      
      internal int FCacheHead;
      
      internal int FCacheTail;
      
      internal TStartupMessage FStartupMessage;
      
      /// <summary>
      /// Serializes AddEvent so producers on different threads do not race on FCacheTail or on
      /// creating the send thread.
      /// </summary>
      internal TCriticalSection FAddEventLock;
      
      internal TEvent FNewMesEvent;
      
      internal TEventSendThread FSendThread;
      
      internal bool FIsDesigning;
      
      protected internal bool Disposed_;
      
      /// <summary>
      /// Appends a message under the lock. Example: head 0 and tail 1000 give i = 1001, which wraps
      /// to 0 and equals the head, so the ring is full and the message is dropped.
      /// </summary>
      internal void AddEvent(TEventMessage Msg) {
         this.FAddEventLock.Enter();
         try {
            int i = (this.FCacheTail + 1);
            if (i == 1001) {
               i = 0;
            }
            if (i == this.FCacheHead) {
               // The cached startup message is not freed when dropped, because GetStartupMessage
               // hands it out again and Dispose frees it.
               if (!object.Equals(Msg, this.FStartupMessage)) {
                  Msg.Free();
               }
               Borland.Delphi.Units.System.LastError = null;
               // The return runs inside the try, so the finally block still releases the lock.
               return ;
            }
            // Ownership of the message passes to the ring once stored.
            this.FEventCache[this.FCacheTail] = Msg;
            this.FCacheTail = i;
            this.FNewMesEvent.SetEvent();
            // The send thread is created lazily on the first stored message and then reused.
            if (this.FSendThread == null) {
               this.FSendThread = new TEventSendThread(this);
            }
         }
         finally {
            this.FAddEventLock.Leave();
         }
      }
      
      /// <summary>
      /// Builds the startup message once and caches it; the description uses the Caption in effect
      /// at that first call, so later Caption changes do not alter it.
      /// </summary>
      internal TStartupMessage GetStartupMessage() {
         TStartupMessage result;
         if (this.FStartupMessage == null) {
            this.FStartupMessage = new TStartupMessage();
            TStartupMessage temp = this.FStartupMessage;
            temp.ProcessId = DBMonitorClient.GetProcessId();
            temp.EventType = 0;
            TStartupMessage temp_2 = temp;
            string temp_2_2 = Borland.Delphi.Units.System.LoadResourceString(typeof(DBMonitorClient), "Devart.Dac.DBMonitorClient:SAppStarted");
            object[] temp_4 = new object[1];
            temp_4[0] = this.FCaption;
            temp_2.Description = SysUtils.Format(temp_2_2, temp_4);
            temp.ExeName = Borland.Delphi.Units.System.ParamStr(0);
            // When ParamStr(0) yields an empty name, the module name is used instead.
            if (Borland.Delphi.Units.System.CompareStrings(temp.ExeName, "") == 0) {
               temp.ExeName = DBMonitorClient.GetModuleName();
            }
         }
         result = this.FStartupMessage;
         return result;
      }
      
      public TDBMonitor() {
         this.FReconnectTimeout = 5000;
         this.FSendTimeout = 1000;
         // 1001 slots, matching the wrap check in AddEvent.
         this.FEventCache = new TEventMessage[1001];
         this.FAddEventLock = new TCriticalSection();
         // Unnamed event created with manual reset and initial state both false.
         this.FNewMesEvent = new TEvent(IntPtr.Zero, false, false, "", false);
      }
      
      public virtual void Dispose() {
         if (!this.Disposed_) {
            // The thread is terminated and waited for before the lock and event it may be using
            // are freed.
            if (this.FSendThread != null) {
               this.FSendThread.Terminate();
               this.FSendThread.WaitFor();
               this.FSendThread.Free();
            }
            this.FAddEventLock.Free();
            this.FNewMesEvent.Free();
            if (this.FPacker != null) {
               this.FPacker.Free();
            }
            if (this.FStartupMessage != null) {
               this.FStartupMessage.Free();
            }
            this.Disposed_ = true;
         }
      }
      
      public void Startup() {
         this.AddEvent(this.GetStartupMessage());
      }
      
      /// <summary>
      /// Queues a finish message of event type 1; if building or queuing throws, the message is
      /// freed and the exception rethrown.
      /// </summary>
      public void Finish() {
         TEventMessage temp = new TEventMessage();
         try {
            temp.ProcessId = DBMonitorClient.GetProcessId();
            temp.EventType = 1;
            TEventMessage temp_2 = temp;
            string temp_2_2 = Borland.Delphi.Units.System.LoadResourceString(typeof(DBMonitorClient), "Devart.Dac.DBMonitorClient:SAppFinished");
            object[] temp_4 = new object[1];
            temp_4[0] = this.FCaption;
            temp_2.Description = SysUtils.Format(temp_2_2, temp_4);
            this.AddEvent(temp);
         }
         catch (System.Exception E) {
            Borland.Delphi.Units.System.LastError = E;
            temp.Free();
            throw ;
         }
      }
      
      public bool IsMonitorActive() {
         bool result;
         // An existing packer that passes CheckActive is reused unchanged; otherwise settings are
         // reapplied and Open is tried, subject to its reconnect wait.
         if ((this.FPacker == null) 
                  || !this.FPacker.CheckActive()) {
            if (this.FPacker == null) {
               this.FPacker = new TSocketMessagePacker();
            }
            this.FPacker.Host = this.FHost;
            this.FPacker.Port = this.FPort;
            this.FPacker.ReconnectTimeout = this.FReconnectTimeout;
            this.FPacker.SendTimeout = this.FSendTimeout;
            if (this.FPacker.Open()) {
               result = true;
            }
            else {
               result = false;
            }
         }
         else {
            result = true;
         }
         return result;
      }
      
      public void SendEvent(ref TMonitorEvent Event) {
         this.SendEventStart(ref Event);
         this.SendEventEnd(Event);
      }
      
      public void SendEventStart(ref TMonitorEvent Event) {
         TEventStartMessage temp = new TEventStartMessage();
         try {
            // The ID is incremented atomically and returned through ref, so the caller can pass
            // the same event to SendEventEnd; the uint is then cast to int for the message.
            Event.EventID = ((uint)(SysUtils.InterlockedIncrement(ref this.FLastEventID)));
            temp.ProcessId = DBMonitorClient.GetProcessId();
            temp.EventType = Event.EventType;
            temp.Description = Event.Description;
            // Start and end times are tick counts, so duration is computed from EndTime minus
            // StartTime.
            temp.StartTime = Windows.GetTickCount();
            temp.EventID = ((int)(Event.EventID));
            temp.ObjectID = ((int)(Event.ObjectID));
            temp.ObjectName = Event.ObjectName;
            temp.ObjectType = Event.ObjectType;
            temp.ObjectTypeName = Event.ObjectTypeName;
            temp.ParentID = ((int)(Event.ParentID));
            temp.ParentName = Event.ParentName;
            temp.ParentType = Event.ParentType;
            temp.ParentTypeName = Event.ParentTypeName;
            temp.SQL = Event.SQL;
            temp.Params = Event.Params;
            temp.CallStack = Event.CallStack;
            this.AddEvent(temp);
         }
         catch (System.Exception E) {
            Borland.Delphi.Units.System.LastError = E;
            temp.Free();
            throw ;
         }
      }
      
      public void SendEventEnd([In()] TMonitorEvent Event) {
         TEventEndMessage temp = new TEventEndMessage();
         try {
            temp.ProcessId = DBMonitorClient.GetProcessId();
            temp.EventType = Event.EventType;
            temp.Description = Event.Description;
            temp.EndTime = Windows.GetTickCount();
            // An event without an ID is paired with the most recently issued ID from any caller.
            if (Event.EventID == 0) {
               temp.EventID = this.FLastEventID;
            }
            else {
               temp.EventID = ((int)(Event.EventID));
            }
            // Failed is sent as 1 or 0.
            temp.Failed = Event.Failed ? 1 : 0;
            temp.ErrorText = Event.ErrorText;
            temp.Params = Event.Params;
            temp.RowsAffected = Event.RowsAffected;
            this.AddEvent(temp);
         }
         catch (System.Exception E) {
            Borland.Delphi.Units.System.LastError = E;
            temp.Free();
            throw ;
         }
      }
      
      [BrowsableAttribute(false)]
      public string Caption {
         get {
            string Result = this.FCaption;
            return Result;
         }
         set {
            this.FCaption = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public string Host {
         get {
            string Result = this.FHost;
            return Result;
         }
         set {
            this.FHost = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public int Port {
         get {
            int Result = this.FPort;
            return Result;
         }
         set {
            this.FPort = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public uint ReconnectTimeout {
         get {
            uint Result = this.FReconnectTimeout;
            return Result;
         }
         set {
            this.FReconnectTimeout = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public uint SendTimeout {
         get {
            uint Result = this.FSendTimeout;
            return Result;
         }
         set {
            this.FSendTimeout = value;
         }
      }
      
      [BrowsableAttribute(false)]
      public bool IsDesigning {
         // Write-only; nothing in this class reads FIsDesigning.
         set {
            this.FIsDesigning = value;
         }
      }
      
      public void Free() {
         TObjectHelper.Free(this);
      }
      
      [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
      public DelphiClassRef ClassType() {
         return TObjectHelper.ClassType(this);
      }
      
      [TMethodAttribute(4)]
      public static string ClassName(DBMonitorClassRef Self) {
         return TObjectHelper.ClassName(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool ClassNameIs(DBMonitorClassRef Self, [In()] string Name) {
         return TObjectHelper.ClassNameIs(Self, Name);
      }
      
      [TMethodAttribute(4)]
      [return: TAliasTypeAttribute(typeof(DelphiClassRef))]
      public static DelphiClassRef ClassParent(DBMonitorClassRef Self) {
         return TObjectHelper.ClassParent(Self);
      }
      
      [TMethodAttribute(4)]
      public static System.Type ClassInfo(DBMonitorClassRef Self) {
         return TObjectHelper.ClassInfo(Self);
      }
      
      [TMethodAttribute(4)]
      public static bool InheritsFrom(DBMonitorClassRef Self, DelphiClassRef AClass) {
         return TObjectHelper.InheritsFrom(Self, AClass);
      }
      
      [TMethodAttribute(4)]
      public static System.Reflection.MemberInfo MethodAddress(DBMonitorClassRef Self, [In()] string AName) {
         return TObjectHelper.MethodAddress(Self, AName);
      }
      
      [TMethodAttribute(4)]
      public static string MethodName(DBMonitorClassRef Self, System.Reflection.MemberInfo ACode) {
         return TObjectHelper.MethodName(Self, ACode);
      }
      
      public object FieldAddress([In()] string AName) {
         return TObjectHelper.FieldAddress(this, AName);
      }
      
      public void Dispatch(ref object Message) {
         TObjectHelper.Dispatch(this, ref Message);
      }
   }
}
