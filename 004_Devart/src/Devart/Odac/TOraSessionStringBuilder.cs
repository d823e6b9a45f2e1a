/*
 * Turns a session's settings into a connection string and resets them. InitConnectStringOptions
 * clears the owner's server, credentials and session options, along with the four direct-mode
 * address parts held here. In Direct mode only, UpdateConnectStringOptions joins those parts into
 * the owner's Server. GetConnectString goes the other way: when Direct is set it splits Server
 * back into Server, Port, SID and Service Name, and otherwise it writes Server whole as Data
 * Source. The owner must be a TOraSession, because for anything else the as-casts yield null and
 * the member access throws NullReferenceException.
 */
namespace Devart.Odac {
    using System.Data.Common;
    using Borland.Vcl;
    using Devart.Dac;
    [Borland.Delphi.TUnitNameAttribute("Devart.Odac.Ora")]
    public class TOraSessionStringBuilder : TDAConnectStringBuilder {
        /// <summary>
        /// Direct-mode address parts. Only UpdateConnectStringOptions reads them, while
        /// GetConnectString takes its parts from the parsed Server instead.
        /// </summary>
        internal string FServer;

        internal string FPort;

        internal string FSID;

        internal string FServiceName;

        static TOraSessionStringBuilder() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
        }

        public TOraSessionStringBuilder(Devart.Dac.TCustomDAConnection Owner) : 
                base(Owner) {
        }

        protected internal override void InitConnectStringOptions() {
            // Base defaults are set first, so the assignments below win for any option both touch.
            base.InitConnectStringOptions();
            this.FOwner.Server = "";
            this.FOwner.Username = "";
            this.FOwner.Password = "";
            (this.FOwner as Devart.Odac.TOraSession).ConnectMode = TConnectMode.cmNormal;
            (this.FOwner as Devart.Odac.TOraSession).HomeName = "";
            (this.FOwner as Devart.Odac.TOraSession).Schema = "";
            (this.FOwner as Devart.Odac.TOraSession).Options.Charset = "";
            (this.FOwner as Devart.Odac.TOraSession).Options.UseUnicode = false;
            (this.FOwner as Devart.Odac.TOraSession).Options.ConnectionTimeout = 0;
            (this.FOwner as Devart.Odac.TOraSession).Options.Direct = false;
            this.FServer = "";
            this.FPort = "";
            this.FSID = "";
            this.FServiceName = "";
        }

        protected internal override void UpdateConnectStringOptions() {
            TOraSessionOptions val;
            // Outside Direct mode nothing changes, and the owner's Server stays as it was set.
            if ((this.FOwner as Devart.Odac.TOraSession).Options.Direct) {
                // A temporary options object formats the parts and is freed in finally, even if
                // GetServerInfo throws.
                val = new TOraSessionOptions();
                try {
                    val.Host = this.FServer;
                    val.Port = this.FPort;
                    val.SID = this.FSID;
                    val.ServiceName = this.FServiceName;
                    this.FOwner.Server = val.GetServerInfo();
                }
                finally {
                    val.Free();
                }
            }
        }

        protected internal override string GetConnectString() {
            TOraSessionOptions val;
            // Result starts as the base string. Each AddConnectStringParam call extends it by
            // reference and receives the value's text together with its default's text.
            string Result = base.GetConnectString();
            this.AddConnectStringParam(ref Result, "Direct", Borland.Vcl.Units.SysUtils.BoolToStr((this.FOwner as Devart.Odac.TOraSession).Options.Direct, true), Borland.Vcl.Units.SysUtils.BoolToStr(false, true));
            if ((this.FOwner as Devart.Odac.TOraSession).Options.Direct) {
                val = new TOraSessionOptions();
                try {
                    // Server is parsed back into parts, so FServer through FServiceName play no
                    // part here.
                    val.SetServerInfo(this.FOwner.Server);
                    this.AddConnectStringParam(ref Result, "Server", val.Host, "");
                    this.AddConnectStringParam(ref Result, "Port", val.Port, "");
                    this.AddConnectStringParam(ref Result, "SID", val.SID, "");
                    this.AddConnectStringParam(ref Result, "Service Name", val.ServiceName, "");
                }
                finally {
                    val.Free();
                }
            }
            else {
                this.AddConnectStringParam(ref Result, "Data Source", this.FOwner.Server, "");
            }
            this.AddConnectStringParam(ref Result, "User ID", this.FOwner.Username, "");
            this.AddConnectStringParam(ref Result, "Password", this.FOwner.Password, "");
            // Connect Mode is written as the enum member name, with the name of ordinal 0 as its
            // default. Connection Timeout is written as decimal text, with 0 as its default.
            this.AddConnectStringParam(ref Result, "Connect Mode", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(TConnectMode), ((int)((this.FOwner as Devart.Odac.TOraSession).ConnectMode))), Borland.Vcl.Units.TypInfo.GetEnumName(typeof(TConnectMode), 0));
            this.AddConnectStringParam(ref Result, "Home Name", (this.FOwner as Devart.Odac.TOraSession).HomeName, "");
            this.AddConnectStringParam(ref Result, "Schema", (this.FOwner as Devart.Odac.TOraSession).Schema, "");
            this.AddConnectStringParam(ref Result, "Character Set", (this.FOwner as Devart.Odac.TOraSession).Options.Charset, "");
            this.AddConnectStringParam(ref Result, "Use Unicode", Borland.Vcl.Units.SysUtils.BoolToStr((this.FOwner as Devart.Odac.TOraSession).Options.UseUnicode, true), Borland.Vcl.Units.SysUtils.BoolToStr(false, true));
            this.AddConnectStringParam(ref Result, "Connection Timeout", Borland.Vcl.Units.SysUtils.IntToStr((this.FOwner as Devart.Odac.TOraSession).Options.ConnectionTimeout), Borland.Vcl.Units.SysUtils.IntToStr(0));
            return Result;
        }
    }
}
