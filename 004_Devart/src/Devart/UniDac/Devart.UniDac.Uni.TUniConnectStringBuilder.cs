/*
 * Parses and builds connect strings for a TUniConnection owner. SetConnectString disconnects,
 * clears the common options, and then parses the string twice. The first pass, with
 * InProcessProviderName true, handles only the provider name, choosing the provider and resetting
 * its connect-string options that already have entries to their defaults. The second pass handles
 * every other key, and how it reads Data Source and unrecognized keys depends on that provider.
 * GetConnectString writes the same keys back. If anything throws during a change, the previous
 * string is restored and the exception rethrown.
 */
namespace Devart.UniDac
{
    using System.Runtime.InteropServices;
    using Borland.Vcl;
    using Devart.Dac;
    using Borland.Delphi;


    [TUnitName("Devart.UniDac.Uni")]

    
// SOURCE FILE: D:\Projects\Delphi\Dac\UniDac\Source\Uni.pas 

    public class TUniConnectStringBuilder : TDAConnectStringBuilder
    {
        /// <summary>
        /// True only during the first parsing pass of SetConnectString, when
        /// ProcessConnectStringParam acts on the provider name alone.
        /// </summary>
        internal bool InProcessProviderName;
        
        /// <summary>
        /// Resets server, user name, password, database and provider name to empty and the port to
        /// 0, so keys missing from a new connect string do not keep earlier values.
        /// </summary>
        protected internal override void InitConnectStringOptions()
        {
            base.InitConnectStringOptions();
            FOwner.Server = "";
            FOwner.Username = "";
            FOwner.Password = "";
            ((TUniConnection)FOwner).Database = "";
            ((TUniConnection)FOwner).ProviderName = "";
            ((TUniConnection)FOwner).Port = 0;
        }

        
        protected internal override void ProcessConnectStringParam([In] string ParamName, string ParamValue, bool IsParamValueQuoted)
        {
            TOptionsList ConnOptions;
            TOption Opt;
            bool Processed;
            int i;

            if (InProcessProviderName)
            {
                // First pass: every key other than Provider Name or ProviderName is ignored here
                // and handled in the second pass.
                if (RecognizedParameter(new string[] { "Provider Name", "ProviderName" }, ParamName))
                {
                    ((TUniConnection)FOwner).ProviderName = ParamValue;
                    // With a provider present, each of its connect-string options that already has
                    // an entry in SpecificOptions is reset to its default as a string; options
                    // without an entry are not added.
                    if (((TUniConnection)FOwner).FProvider != null)
                    {
                        ConnOptions = ((TUniConnection)FOwner).FProvider.GetConnectionOptions();
                        for (i = 0; i <= ConnOptions.Count - 1; i++)
                        {
                            Opt = ConnOptions[i];
                            if (Opt.IsUsedInConnectString && ((TUniConnection)FOwner).SpecificOptions.IndexOfName(Opt.OptionName) != -1)
                                ((TUniConnection)FOwner).SpecificOptions[Opt.OptionName] = Opt.GetAsString(Opt.GetDefaultValue());
                        }
                    }
                }
            }
            else if (!RecognizedParameter(new string[] { "Provider Name", "ProviderName" }, ParamName))
            {
                if (RecognizedParameter(new string[] { "Data Source" }, ParamName))
                {
                    // Data Source sets the database for a provider without server support, and the
                    // server otherwise or when there is no provider; with such a provider, Data
                    // Source=x sets Database to x.
                    if (((TUniConnection)FOwner).FProvider != null && !((TUniConnection)FOwner).FProvider.IsServerSupported())
                        ((TUniConnection)FOwner).Database = ParamValue;
                    else
                        FOwner.Server = ParamValue;
                }
                else if (RecognizedParameter(new string[] { "Host", "Server" }, ParamName))
                    FOwner.Server = ParamValue;
                else if (RecognizedParameter(new string[] { "User ID", "User", "UID", "User Name", "UserName" }, ParamName))
                    FOwner.Username = ParamValue;
                else if (RecognizedParameter(new string[] { "Password", "PWD" }, ParamName))
                    FOwner.Password = ParamValue;
                else if (RecognizedParameter(new string[] { "Database" }, ParamName))
                    ((TUniConnection)FOwner).Database = ParamValue;
                else if (RecognizedParameter(new string[] { "Port" }, ParamName))
                    ((TUniConnection)FOwner).Port = Borland.Vcl.Units.SysUtils.StrToInt(ParamValue);
                else
                {
                    // Any other key is stored in SpecificOptions under the name as written, if the
                    // provider has an option by that name that is used in connect strings;
                    // otherwise the base class handles it.
                    Processed = false;
                    if (((TUniConnection)FOwner).FProvider != null)
                    {
                        ConnOptions = ((TUniConnection)FOwner).FProvider.GetConnectionOptions();
                        Opt = ConnOptions.OptionByName(ParamName);
                        // An unknown name gives a null Opt, which fails this test.
                        if (Opt?.IsUsedInConnectString == true)
                        {
                            ((TUniConnection)FOwner).SpecificOptions[ParamName] = ParamValue;
                            Processed = true;
                        }
                    }
                    if (!Processed)
                        base.ProcessConnectStringParam(ParamName, ParamValue, IsParamValueQuoted);
                }
            }
        }

        
        protected internal override string GetConnectString()
        {
            string Result;
            int i;
            // Starts from the base class's string, then appends the common keys, then the
            // provider-specific ones.
            Result = base.GetConnectString();
            AddConnectStringParam(ref Result, "Provider Name", ((TUniConnection)FOwner).ProviderName, "");
            // Mirrors the parser's Data Source rule: a provider without server support writes
            // Database as Data Source and no separate Database key, so parsing the result sets
            // Database again.
            if (((TUniConnection)FOwner).FProvider != null && !((TUniConnection)FOwner).FProvider.IsServerSupported())
                AddConnectStringParam(ref Result, "Data Source", ((TUniConnection)FOwner).Database, "");
            else
            {
                AddConnectStringParam(ref Result, "Data Source", FOwner.Server, "");
                AddConnectStringParam(ref Result, "Database", ((TUniConnection)FOwner).Database, "");
            }
            AddConnectStringParam(ref Result, "User ID", FOwner.Username, "");
            AddConnectStringParam(ref Result, "Password", FOwner.Password, "");
            // The last argument here is the value Port gets on reset, 0, just as each option below
            // passes its default string.
            AddConnectStringParam(ref Result, "Port", Borland.Vcl.Units.SysUtils.IntToStr(((TUniConnection)FOwner).Port), Borland.Vcl.Units.SysUtils.IntToStr(0));
            if (((TUniConnection)FOwner).FProvider != null)
            {
                var connOptions = ((TUniConnection)FOwner).FProvider.GetConnectionOptions();
                for (i = 0; i <= ((TUniConnection)FOwner).SpecificOptions.Count - 1; i++)
                {
                    string Option_Name = ((TUniConnection)FOwner).SpecificOptions.get_Names(i);
                    string NameWithoutPrefix = Option_Name;
                    // Options are written whether stored as "Option" (as the parser stores them)
                    // or as "Provider.Option" of the current provider, whose prefix up to and
                    // including the first dot is removed before the option is looked up; another
                    // provider's options are found under no name of this one.
                    if (Borland.Vcl.Units.StrUtils.StartsText(((TUniConnection)FOwner).ProviderName + ".", Option_Name))
                        Borland.Delphi.Units.System.__n69a0037439630d3c9fbaef53(ref NameWithoutPrefix, 1, Borland.Delphi.Units.System.Pos(".", NameWithoutPrefix));
                    // For example, with provider name Abc, an entry abc.Timeout matches the prefix
                    // because StartsText ignores case and is looked up as Timeout; entries the
                    // provider does not know, or does not use in connect strings, are skipped.
                    TOption Opt = connOptions.OptionByName(NameWithoutPrefix);
                    // The key is written as the provider's OptionName, while the value is read
                    // under the entry's stored name, prefixed or not.
                    if (Opt?.IsUsedInConnectString == true)
                        AddConnectStringParam(ref Result, Opt.OptionName, ((TUniConnection)FOwner).SpecificOptions[Option_Name], Opt.GetAsString(Opt.GetDefaultValue()));
                }
            }
            return Result;
        }

        
        protected internal override void SetConnectString(string Value)
        {
            // Taken before any change so the catch block can restore it; assigning it back runs
            // this setter again and re-parses the old string.
            string ConnectStringBackup = ConnectString;
            if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, ConnectStringBackup) != 0)
            {
                try 
                {
                    // Disconnects and resets the options before parsing, so the new string is
                    // applied from a clean state.
                    FOwner.Disconnect();
                    InitConnectStringOptions();
                    if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") != 0)
                    {
                        // Two passes over the same string: the first sets the provider, whose
                        // options and server support decide how the second pass reads Data Source
                        // and unrecognized keys, wherever Provider Name appears in the string.
                        InProcessProviderName = true;
                        try 
                        {
                            ParseConnectString(Value);
                        }
                        finally
                        {
                            // Cleared in finally, so a failure in the first pass does not leave
                            // later parses in provider-only mode.
                            InProcessProviderName = false;
                        }
                        ParseConnectString(Value);
                    }
                }
                catch
                {
                    ConnectString = ConnectStringBackup;
                    throw;
                }
            }
        }

        
        public TUniConnectStringBuilder(TCustomDAConnection Owner) : 
            base(Owner)
        {
            // Starts false, so a parse outside SetConnectString's first pass handles every key
            // except the provider name.
            InProcessProviderName = false;
        }
        
        static TUniConnectStringBuilder()
        {
            // Runs the Uni unit type's class constructor before this type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
        }
        
    } /* TUniConnectStringBuilder */
    
}
