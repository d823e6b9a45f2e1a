// Stand-in for the rest of the Indy (Internet Direct) unit IdReply, whose converted file holds only
// the alias class TIdRepliesClass: TIdReply (a reply: code and text lines) and TIdReplies (the
// replies known by code), with the class references (obfuscated nested ama, amb) that 004's
// IdReplyRFC file derives from.
using System;
using Borland.Delphi;
using Borland.Vcl;

namespace IdReply
{
    public class TIdReply : TCollectionItem
    {
        private readonly TStringList FText = new TStringList();

        public TIdReply(TCollection Collection) : base(Collection) { }

        public string Code = "";

        /// <summary>The code as a number, 0 when it is not one.</summary>
        public int NumericCode
        {
            get { int n; return int.TryParse(Code, out n) ? n : 0; }
            set { Code = value.ToString(); }
        }

        public TStrings Text { get { return FText; } }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class ama : TCollectionItem.CollectionItemClassRef
        {
            public ama() { FInstanceTypeHandle = typeof(TIdReply).TypeHandle; }
        }
    }

    public class TIdReplies : TOwnedCollection
    {
        public TIdReplies(MarshalByRefObject AOwner, TIdReply.ama AReplyClass) : base(AOwner, AReplyClass) { }

        public new TIdReply this[int Index] { get { return (TIdReply)GetItem(Index); } }

        /// <summary>The reply registered under ACode, or null.</summary>
        public TIdReply Find(string ACode)
        {
            for (int i = 0; i < Count; i++)
                if (this[i].Code == ACode) return this[i];
            return null;
        }

        /// <summary>A reply without text takes the text of the reply registered under its code.</summary>
        public virtual void UpdateText(TIdReply AReply)
        {
            if (AReply.Text.Count > 0) return;
            TIdReply r = Find(AReply.Code);
            if (r != null && r != AReply) AReply.Text.Assign(r.Text);
        }

        /// <summary>The type that TIdRepliesClass stands for.</summary>
        public class RepliesTarget
        {
        }

        [CLSCompliant(false)]
        [System.Runtime.InteropServices.ComVisible(false)]
        public class amb : DelphiClassRef
        {
            public static amb eny = new amb();
            protected static amb gil;

            public amb() { FInstanceTypeHandle = typeof(TIdReplies).TypeHandle; }

            public virtual object CreateInstance(MarshalByRefObject AOwner) { return CreateOf(AOwner, new TIdReply.ama()); }
            public virtual object CreateInstance(MarshalByRefObject AOwner, TIdReply.ama AReplyClass) { return CreateOf(AOwner, AReplyClass); }
        }
    }
}
