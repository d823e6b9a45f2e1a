/*
 * Translates the owner connection's login and pooling options to and from a connection string.
 * Reading ConnectString emits Name=Value pairs joined by semicolons and skips any option still at
 * its default. Assigning it disconnects the owner, resets all six options through
 * InitConnectStringOptions and parses the new text. ParseConnectString strips one pair of
 * surrounding double quotes from each value, rejects blank and repeated names, and passes each
 * pair to the virtual ProcessConnectStringParam. The defaults written in GetConnectString must
 * match those set in InitConnectStringOptions, so that an option at its default is omitted rather
 * than written.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;

namespace Devart.Dac
{
  [Borland.Delphi.TUnitName("Devart.Dac.DBAccess")]
  public partial class TDAConnectStringBuilder
  {
    /// <summary>
    /// Pairs come out in this fixed order, and only when their text differs from the default text.
    /// Example: MaxPoolSize 50 and MinPoolSize 5 with everything else default gives "Max Pool
    /// Size=50;Min Pool Size=5", and all defaults give an empty string.
    /// </summary>
    protected internal virtual string GetConnectString()
    { 
      string Result = "";
      AddConnectStringParam(ref Result, "Login Prompt", SysUtils.BoolToStr(this.FOwner.LoginPrompt, true), SysUtils.BoolToStr(true, true));
      AddConnectStringParam(ref Result, "Pooling", SysUtils.BoolToStr(this.FOwner.Pooling, true), SysUtils.BoolToStr(false, true));
      AddConnectStringParam(ref Result, "Connection LifeTime", SysUtils.IntToStr(this.FOwner.PoolingOptions.ConnectionLifetime), SysUtils.IntToStr(0));
      AddConnectStringParam(ref Result, "Max Pool Size", SysUtils.IntToStr(this.FOwner.PoolingOptions.MaxPoolSize), SysUtils.IntToStr(100));
      AddConnectStringParam(ref Result, "Min Pool Size", SysUtils.IntToStr(this.FOwner.PoolingOptions.MinPoolSize), SysUtils.IntToStr(0));
      AddConnectStringParam(ref Result, "Validate Connection", SysUtils.BoolToStr(this.FOwner.PoolingOptions.Validate, true), SysUtils.BoolToStr(false, true));
      return Result;
    }

    /// <summary>
    /// Null counts as empty. The new text is compared with the string regenerated from the current
    /// options, not with the text last assigned. So "MaxPoolSize=100" still differs from the
    /// regenerated empty string and triggers a disconnect and reparse.
    /// </summary>
    protected internal virtual void SetConnectString(string Value)
    {
      string OldConnectString = this.ConnectString;
      if ((Value ?? "") != OldConnectString)
      {
        try
        {
          // The owner is disconnected before any option is reset; an empty Value leaves just the
          // defaults from InitConnectStringOptions.
          this.FOwner.Disconnect();
          this.InitConnectStringOptions();
          if (!string.IsNullOrEmpty(Value))
          {
            this.ParseConnectString(Value);
          }
        }
        catch
        {
          // Rollback re-enters this setter, which disconnects, resets and reparses
          // OldConnectString if the options no longer regenerate to it, and does nothing if they
          // still do. The original exception is then rethrown.
          this.ConnectString = OldConnectString;
          throw;
        }
      }
    }

    /// <summary>
    /// Reads pairs until the parser returns token code 0. Token code 19 ends a name and token code
    /// 17 ends a value; all other tokens are concatenated and trimmed. UpdateConnectStringOptions
    /// runs once, only after every pair was processed without an exception.
    /// </summary>
    protected internal void ParseConnectString(string Value)
    {
      int ParsedToken = 0;
      string token = "";
      TParser Parser = new TParser(Borland.Vcl.Units.SysUtils.Trim(Value));
      try
      {
        Parser.OmitInlineComment = true;
        // Blank tokens are kept so that multi-word names such as Max Pool Size keep their inner
        // spaces when tokens are joined.
        Parser.OmitBlank = false;
        Parser.QuotedString = true;
        TStringList ParamNames = new TStringList();
        try
        {
          do
          {
            string sParamName = "";
            string sParamValue = "";
            ParsedToken = Parser.GetNext(out token);
            if (ParsedToken != 0)
            {
              do
              {
                // A code 19 token with only blanks before it means the name is missing, so the
                // parse fails at once.
                if (ParsedToken == 19)
                {
                  if (string.IsNullOrEmpty(SysUtils.Trim(sParamName)))
                  {
                    throw new System.Exception(Devart.Dac.Units.DAConsts.SConnectParamNameMissing);
                  }
                  else
                  {
                    break;
                  }
                }
                else
                {
                  sParamName += token;
                }
                ParsedToken = Parser.GetNext(out token);
              }
              while (!(ParsedToken == 0));
            }
            sParamName = SysUtils.Trim(sParamName);
            if (!string.IsNullOrEmpty(sParamName))
            {
              // The value is every token up to the next code 17 or the end of input, so the last
              // pair needs no trailing separator.
              ParsedToken = Parser.GetNext(out token);
              while (!((ParsedToken == 0) || (ParsedToken == 17)))
              {
                sParamValue += token;
                ParsedToken = Parser.GetNext(out token);
              }
              sParamValue = SysUtils.Trim(sParamValue);
              bool IsParamValueQuoted = false;
              int ValueLength = (sParamValue != null ? sParamValue.Length : 0);
              // Only one enclosing pair of double quotes is removed, and the inside is trimmed
              // again. A quoted value of two spaces, x and a space becomes x with
              // IsParamValueQuoted true; a lone quote character is left as it is.
              if ((ValueLength >= 2) && (sParamValue[0] == '"') && (sParamValue[ValueLength - 1] == '"'))
              {
                sParamValue = SysUtils.Trim(sParamValue.Substring(1, ValueLength - 2));
                IsParamValueQuoted = true;
              }
              // CheckParamValue sees each pair before the duplicate check and before any option
              // changes; the base version accepts everything.
              this.CheckParamValue(sParamName, sParamValue);
              if (ParamNames.IndexOf(sParamName) != -1)
              {
                throw new System.Exception(SysUtils.Format(Devart.Dac.Units.DAConsts.SConnectParamAddedTwice, new object[] { sParamName }));
              }
              ParamNames.Add(sParamName);
              this.ProcessConnectStringParam(sParamName, sParamValue, IsParamValueQuoted);
            }
          }
          while (!(ParsedToken == 0));
          this.UpdateConnectStringOptions();
        }
        finally
        {
          ParamNames.Free();
        }
      }
      finally
      {
        Parser.Free();
      }
    }

    /// <summary>
    /// Appends Name=Value only when Value differs from DefValue under ordinal comparison, and adds
    /// a semicolon first only if Result already holds text. Example: Result "Min Pool Size=5" plus
    /// Max Pool Size 50 against default 100 gives "Min Pool Size=5;Max Pool Size=50".
    /// </summary>
    protected internal void AddConnectStringParam(ref string Result, [System.Runtime.InteropServices.In] string ParamName, [System.Runtime.InteropServices.In] string Value, [System.Runtime.InteropServices.In] string DefValue)
    {
      if (Value != DefValue)
      {
        if (Result != "")
        {
          Result += ";";
        }
        Result += ParamName + "=" + Value;
      }
    }

    /// <summary>
    /// True when paramName matches any entry of Args under SameText's case-insensitive comparison,
    /// so "maxpoolsize" matches "MaxPoolSize"; a null or empty Args gives false.
    /// </summary>
    protected internal bool RecognizedParameter([System.Runtime.InteropServices.In] System.String[] Args, [System.Runtime.InteropServices.In] string paramName)
    {
      bool result = false;
      int count = (Args != null ? Args.Length : 0);
      for (int index = 0; index < count; ++index)
      {
        result = Borland.Vcl.Units.SysUtils.SameText(paramName, Args[index]);
        if (result)
          break;
      }
      return result;
    }

    protected internal virtual void CheckParamValue([System.Runtime.InteropServices.In] string ParamName, [System.Runtime.InteropServices.In] string ParamValue)
    {
    }

    /// <summary>
    /// These six values are the DefValue arguments in GetConnectString. Changing one side alone
    /// makes a default value appear in the string or a changed value drop out of it.
    /// </summary>
    protected internal virtual void InitConnectStringOptions()
    {
      this.FOwner.LoginPrompt = true;
      this.FOwner.Pooling = false;
      this.FOwner.PoolingOptions.ConnectionLifetime = 0;
      this.FOwner.PoolingOptions.MaxPoolSize = 100;
      this.FOwner.PoolingOptions.MinPoolSize = 0;
      this.FOwner.PoolingOptions.Validate = false;
    }

    protected internal virtual void UpdateConnectStringOptions()
    {
    }

    /// <summary>
    /// Each alias set maps to one owner option, and a name matching no set raises
    /// SConnectParamNameUnknown. StrToInt fails on non-integer text. Either failure aborts
    /// ParseConnectString, after which SetConnectString restores the previous string.
    /// </summary>
    protected internal virtual void ProcessConnectStringParam([System.Runtime.InteropServices.In] string ParamName, string ParamValue, bool IsParamValueQuoted)
    {
      if (this.RecognizedParameter(new string[2]{"Login Prompt", "LoginPrompt"}, ParamName))
      {
        this.FOwner.LoginPrompt = Borland.Vcl.Units.SysUtils.StrToBool(ParamValue, false);
      }
      else
      {
        if (this.RecognizedParameter(new string[1]{"Pooling"}, ParamName))
        {
          this.FOwner.Pooling = Borland.Vcl.Units.SysUtils.StrToBool(ParamValue, false);
        }
        else
        {
          if (this.RecognizedParameter(new string[2]{"Connection LifeTime", "ConnectionLifeTime"}, ParamName))
          {
            this.FOwner.PoolingOptions.ConnectionLifetime = Borland.Vcl.Units.SysUtils.StrToInt(ParamValue);
          }
          else
          {
            if (this.RecognizedParameter(new string[2]{"Max Pool Size", "MaxPoolSize"}, ParamName))
            {
              this.FOwner.PoolingOptions.MaxPoolSize = Borland.Vcl.Units.SysUtils.StrToInt(ParamValue);
            }
            else
            {
              if (this.RecognizedParameter(new string[2]{"Min Pool Size", "MinPoolSize"}, ParamName))
              {
                this.FOwner.PoolingOptions.MinPoolSize = Borland.Vcl.Units.SysUtils.StrToInt(ParamValue);
              }
              else
              {
                if (this.RecognizedParameter(new string[2]{"Validate Connection", "ValidateConnection"}, ParamName))
                {
                  this.FOwner.PoolingOptions.Validate = Borland.Vcl.Units.SysUtils.StrToBool(ParamValue, false);
                }
                else
                {
                  throw new System.Exception(SysUtils.Format(Devart.Dac.Units.DAConsts.SConnectParamNameUnknown, new object[] { ParamName }));
                }
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Every option read and write goes through FOwner, so the builder is tied to this one
    /// connection.
    /// </summary>
    public TDAConnectStringBuilder(TCustomDAConnection Owner)
    {
      this.FOwner = Owner;
    }

    public string ConnectString
    {
      get{return GetConnectString();}
      set{SetConnectString(value);}
    }

    public bool stored_ConnectString()
    {
      bool result;
      result = false;
      return result;
    }

    public void Free()
    {
      Borland.Delphi.TObjectHelper.Free(this);
    }

    public TMetaClass ClassType()
    {
      return Borland.Delphi.TObjectHelper.ClassType(this);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String ClassName(TDAConnectStringBuilder.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassName(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool ClassNameIs(TDAConnectStringBuilder.MetaClass Self, [System.Runtime.InteropServices.In] System.String Name
    )
    {
      return Borland.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static TMetaClass ClassParent(TDAConnectStringBuilder.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassParent(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Type ClassInfo(TDAConnectStringBuilder.MetaClass Self
    )
    {
      return Borland.Delphi.TObjectHelper.ClassInfo(Self);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static bool InheritsFrom(TDAConnectStringBuilder.MetaClass Self, TMetaClass AClass
    )
    {
      return Borland.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.Reflection.MemberInfo MethodAddress(TDAConnectStringBuilder.MetaClass Self, [System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }

    [Borland.Delphi.TMethodAttribute(4u)]
    public static System.String MethodName(TDAConnectStringBuilder.MetaClass Self, System.Reflection.MemberInfo ACode
    )
    {
      return Borland.Delphi.TObjectHelper.MethodName(Self, ACode);
    }

    public System.Object FieldAddress([System.Runtime.InteropServices.In] System.String AName
    )
    {
      return Borland.Delphi.TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref System.Object Message
    )
    {
      Borland.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Forces the static initializer of the DBAccess unit type to run before this class is first
    /// used.
    /// </summary>
    static TDAConnectStringBuilder()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
    }
  }
}
