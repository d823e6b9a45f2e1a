/*
 * Adapts the InterBase script processor to the universal connection layer. Script settings such as
 * AutoDDL, database, role, charset and SQL dialect become InterBase entries in SpecificOptions of
 * the owning script or of the connection. CreateDatabase and DropDatabase work through the
 * InterBase GDS connection behind the universal connection. The nested bhj class keeps a shared
 * _instance that creates processors for a given script.
 */
namespace Devart.UniDac.InterBase
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.IbDac;
    using Devart.IbDac.Units;
    using Devart.Dac.IbDacProvider;
    using Devart.UniDac;
    using Devart.Dac.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]    
    public class TUniIBCScriptProcessor : TCustomIBCScriptProcessor
    {
        /// <summary>
        /// AutoDDL is written to the owning script's SpecificOptions, not the connection's, as the
        /// boolean text from BoolToStr(Value, true).
        /// </summary>
        protected internal override void SetAutoDDL(bool Value)
        {
            (FOwner as TUniScript).SpecificOptions.set_Values("InterBase.AutoDDL", SysUtils.BoolToStr(Value, true));
        }
        protected internal override void SetDatabase(TCustomDAConnection Connection, [In] string Value)
        {
            string Server = null, Name = null;
            _TIBCProtocol Protocol = default(_TIBCProtocol);
            string Port = null;

            // When GetDBNamePos returns a position above zero, Value is parsed into server, port,
            // protocol and name. Otherwise the whole Value becomes the database name, and Server
            // and the protocol option stay unchanged.
            if (IBCClassesUni.GetDBNamePos(Value) > 0)
            {
                IBCClassesUni.ParseDatabaseName(Value, ref Server, ref Port, ref Protocol, ref Name, false);
                // The protocol option is built from the enum name that GetEnumName returns for
                // Protocol.
                Connection.Server = Server;
                ((Connection as TUniConnection)).SpecificOptions["InterBase.Protocol"] =
                    Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(TypInfo.GetEnumName(typeof(_TIBCProtocol), (int)(byte)Protocol), 2, 2147483647);
            }
            else
                Name = Value;
            (Connection as TUniConnection).Database = Name;
        }

        /// <summary>
        /// Role and charset are stored as given, with no checks, under InterBase keys in the
        /// connection's SpecificOptions.
        /// </summary>
        protected internal override void SetRole(TCustomDAConnection Connection, [In] string Value)
        {
            (Connection as TUniConnection).SpecificOptions["InterBase.Role"] = Value;
        }
        protected internal override void SetCharset(TCustomDAConnection Connection, [In] string Value)
        {
            (Connection as TUniConnection).SpecificOptions["InterBase.Charset"] = Value;
        }
        /// <summary>
        /// The dialect is stored as its decimal text, so 3 becomes "3".
        /// </summary>
        protected internal override void SetSQLDialect(TCustomDAConnection Connection, int Value)
        {
            (Connection as TUniConnection).SpecificOptions["InterBase.SQLDialect"] = SysUtils.IntToStr(Value);
        }

        protected internal override void CreateDatabase(TCustomDAConnection Connection, [In] string Params)
        {
            // Creates the internal connection first, so that the following GetIConnection call has
            // one to return.
            TDBAccessUtils.CreateIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
            TGDSConnection GDSConnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection) as TGDSConnection;
            GDSConnection.SetServer(Connection.Server);
            // The Params text is split into lines for SetParams, and the temporary list is freed
            // even when SetParams throws.
            TStringList ParamsList = new TStringList();
            try
            {
                ParamsList.Text = Params;
                GDSConnection.SetParams(ParamsList);
            }
            finally
            {
                ParamsList.Free();
            }
            // The database is created only after the server and parameters have been set.
            GDSConnection.CreateDatabase();
        }

        protected internal override void DropDatabase(TCustomDAConnection Connection)
        {
            // Dropping needs an open connection, so a closed one raises a database error with the
            // SConnectionIsClosed message.
            if (!Connection.Connected)
                Db.DatabaseError(Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Dac.Units.DAConsts), "Devart.Dac.DAConsts:SConnectionIsClosed"), null);
            // The transaction is disconnected before the drop runs.
            TDBAccessUtils.DisconnectTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection);
            TGDSConnection GDSConnection = TDBAccessUtils.GetIConnection(TDBAccessUtils.DBAccessUtilsFactory.Ibc, Connection) as TGDSConnection;
            GDSConnection.DropDatabase();
        }

    static TUniIBCScriptProcessor()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.InterBase.Units.InterBaseUniProvider).TypeHandle);
    }

    public TUniIBCScriptProcessor(TDAScript Owner)
        : base (Owner)
      {
      }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new class bhj : Devart.IbDac.TCustomIBCScriptProcessor.ScriptProcessorClassInfo
    {
      /// <summary>
      /// The shared class-reference instance, created in the static constructor.
      /// </summary>
      public static new bhj _instance;

      public bhj()
        : base()
      {
        FInstanceTypeHandle = typeof(Devart.UniDac.InterBase.TUniIBCScriptProcessor).TypeHandle;
        FClassParent = Devart.IbDac.TCustomIBCScriptProcessor.ScriptProcessorClassInfo._instance;
      }

      static bhj()
      {
        _instance = new Devart.UniDac.InterBase.TUniIBCScriptProcessor.bhj();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.InterBase.TUniIBCScriptProcessor).TypeHandle);
      }

      public override object CreateInstance(Devart.Dac.TDAScript Owner)
        {
          object result;

          result = new Devart.UniDac.InterBase.TUniIBCScriptProcessor(Owner);
          return result;
        }
      }
    }
}
