/*
 * Messages for the DBMonitor application, each giving a type code through MessageType and writing
 * its fields through a TMessagePacker in Write. TMonitorMessage is the neutral base: type 0 and an
 * empty body. Each subclass returns one DBMonitorMessages constant and writes its fields one after
 * another. Three of them call base.Write first, so whatever the base class writes comes before
 * their own fields. The order of the Write calls is the message layout.
 */
using System;
using Borland.Delphi;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// Message sent to the DBMonitor application: its type code, then its fields in order,
    /// written through a TMessagePacker.
    /// </summary>
    public partial class TMonitorMessage : IDisposable
    {
        public TMonitorMessage()
        {
        }

        /// <summary>
        /// Subclasses return their own DBMonitorMessages constant; 0 marks a message with no
        /// specific type.
        /// </summary>
        public virtual int MessageType
        {
            get { return 0; }
        }

        /// <summary>
        /// Writes nothing, so a subclass that calls base.Write adds only the fields of its own base
        /// class.
        /// </summary>
        public virtual void Write(TMessagePacker Packer)
        {
        }

        public virtual void Dispose()
        {
        }

        /// <summary>
        /// Delphi-style release: Free simply runs the virtual Dispose.
        /// </summary>
        public void Free()
        {
            Dispose();
        }
    }

    public partial class TEventMessage
    {
        public int ProcessId;
        public int EventType;
        public string Description = "";

        public override int MessageType
        {
            get { return DBMonitorMessages.MT_EVENT; }
        }

        public override void Write(TMessagePacker Packer)
        {
            // Integers and strings are written strictly in this order, so swapping two calls
            // changes the message format.
            Packer.WriteInteger(ProcessId);
            Packer.WriteInteger(EventType);
            Packer.WriteString(Description);
        }
    }

    public partial class TStartupMessage
    {
        public string ExeName = "";

        public override int MessageType
        {
            get { return DBMonitorMessages.MT_STARTUP; }
        }

        public override void Write(TMessagePacker Packer)
        {
            // The base class writes first, so ExeName follows whatever the base class produced.
            base.Write(Packer);
            Packer.WriteString(ExeName);
        }
    }

    public partial class TEventStartMessage
    {
        public int EventID;
        public uint StartTime;
        public int ObjectID;
        public string ObjectName = "";
        public string ObjectType = "";
        public string ObjectTypeName = "";
        public int ParentID;
        public string ParentName = "";
        public string ParentType = "";
        public string ParentTypeName = "";
        public string SQL = "";
        public string Params = "";
        public string CallStack = "";

        public override int MessageType
        {
            get { return DBMonitorMessages.MT_EVENTSTART; }
        }

        public override void Write(TMessagePacker Packer)
        {
            base.Write(Packer);
            Packer.WriteInteger(EventID);
            // The unchecked cast keeps the bits of the uint. For example, 4294967295 is written as
            // -1, and values up to int.MaxValue are unchanged.
            Packer.WriteInteger(unchecked((int)StartTime));
            Packer.WriteInteger(ObjectID);
            Packer.WriteString(ObjectName);
            Packer.WriteString(ObjectType);
            Packer.WriteString(ObjectTypeName);
            Packer.WriteInteger(ParentID);
            Packer.WriteString(ParentName);
            Packer.WriteString(ParentType);
            Packer.WriteString(ParentTypeName);
            Packer.WriteString(SQL);
            Packer.WriteString(Params);
            Packer.WriteString(CallStack);
        }
    }

    public partial class TEventEndMessage
    {
        public int EventID;
        public uint EndTime;
        public int Failed;
        public string ErrorText = "";
        public string Params = "";
        public int RowsAffected;

        public override int MessageType
        {
            get { return DBMonitorMessages.MT_EVENTEND; }
        }

        public override void Write(TMessagePacker Packer)
        {
            base.Write(Packer);
            Packer.WriteInteger(EventID);
            Packer.WriteInteger(unchecked((int)EndTime));
            // Failed travels as a full integer, not as a bool.
            Packer.WriteInteger(Failed);
            Packer.WriteString(ErrorText);
            Packer.WriteString(Params);
            Packer.WriteInteger(RowsAffected);
        }
    }
}
