/*
 * Connection-dialog rules and SQL formatting for SQL Server in the universal data access layer.
 * The dialog service receives its provider and authentication mode through SetProp, and these two
 * fields decide which dialog inputs are enabled. The formatter quotes identifiers with square
 * brackets and takes its function and macro tables from SQLServerUniProvider. It also recognises
 * the ":RETURN_VALUE" lexeme pair as a server keyword.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.UniDac;
using Devart.Sdac;
using Devart.UniDac.SQLServer.Units;
namespace Devart.UniDac.SQLServer
{
  [TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
  public partial class TMSConnectDialogService : Devart.UniDac.TConnectDialogService 
  {
    /// <summary>
    /// Set only through SetProp; until then both fields hold their enum defaults, and each Enabled
    /// method reads them directly.
    /// </summary>
    internal TOLEDBProvider FProvider;
    internal TMSAuthentication FAuthentication;
    /// <summary>
    /// Codes 1002 and 1028 are stored here and return true. Any other code is delegated, so the
    /// result is then whatever the base class returns.
    /// </summary>
    public override bool SetProp(int Prop, object Value)
    {
      bool SetProp_result = default(bool);
      SetProp_result = true;
      switch (Prop) {
        case 1002:
          FAuthentication = (TMSAuthentication)Value;
          break;
        case 1028:
          FProvider = (TOLEDBProvider)Value;
          break;
        default: SetProp_result = base.SetProp(Prop, Value);
          break;
      }
      return SetProp_result;
    }

    public override bool UseDatabaseHistory()
    {
      bool UseDatabaseHistory_result = default(bool);
      UseDatabaseHistory_result = FProvider == TOLEDBProvider.prCompact;
      return UseDatabaseHistory_result;
    }

    public override bool UsernameEnabled()
    {
      bool UsernameEnabled_result = default(bool);
      // Both conditions must hold. With prCompact this is false whatever the authentication; with
      // another provider it is false only under auWindows.
      UsernameEnabled_result = (FProvider != TOLEDBProvider.prCompact) && (FAuthentication != TMSAuthentication.auWindows);
      return UsernameEnabled_result;
    }

    public override bool PasswordEnabled()
    {
      bool PasswordEnabled_result = default(bool);
      // Unlike the username, the password stays enabled under prCompact even when auWindows is
      // set.
      PasswordEnabled_result = (FProvider == TOLEDBProvider.prCompact) || (FAuthentication != TMSAuthentication.auWindows);
      return PasswordEnabled_result;
    }

    public override bool ServerEnabled()
    {
      bool ServerEnabled_result = default(bool);
      ServerEnabled_result = FProvider != TOLEDBProvider.prCompact;
      return ServerEnabled_result;
    }

    public override bool PortEnabled()
    {
      bool PortEnabled_result = default(bool);
      PortEnabled_result = FProvider != TOLEDBProvider.prCompact;
      return PortEnabled_result;
    }
  }

} // .net namespace
namespace Devart.Sdac
{
  [TUnitName("Devart.Sdac.MSServicesUni")]
  public partial class TCustomMSFieldTypeMap : Devart.Dac.TDAFieldTypeMap 
  {
  }

} // .net namespace
namespace Devart.UniDac.SQLServer
{
  [TUnitName("Devart.UniDac.SQLServer.SQLServerUniProvider")]
  public partial class TMSSqlFormatter : Devart.UniDac.TUniSqlFormatter 
  {
    protected internal override char LeftQuote()
    {
      char LeftQuote_result = default(char);
      LeftQuote_result = '[';
      return LeftQuote_result;
    }

    protected internal override char RightQuote()
    {
      char RightQuote_result = default(char);
      RightQuote_result = ']';
      return RightQuote_result;
    }

    /// <summary>
    /// After ":", the next lexeme is read and the parser is stepped back, so its position is
    /// unchanged for the caller. The match is case-insensitive because of the upper-casing.
    /// </summary>
    protected internal override bool IsServerKeywordLexem(Devart.Dac.TSQLParser Parser, string Lexem)
    {
      bool IsServerKeywordLexem_result = default(bool);
      string Next = "";
      if (Lexem == ":") {
        Parser.GetNext(out Next);
        Parser.Back();
        IsServerKeywordLexem_result = CRFunctions._UpperCase(Next) == "RETURN_VALUE";
      }
      else
        IsServerKeywordLexem_result = false;
      return IsServerKeywordLexem_result;
    }

    /// <summary>
    /// The function and macro tables are shared from SQLServerUniProvider rather than built per
    /// instance.
    /// </summary>
    public TMSSqlFormatter() : base()
    {
      FFunctions = SQLServerUniProvider.MSFunctions;
      FPredefinedMacros = SQLServerUniProvider.MSMacros;
    }

  }

} // .net namespace
