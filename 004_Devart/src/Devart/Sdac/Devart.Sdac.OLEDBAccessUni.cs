/*
 * Supplies SQL Server style naming rules to the shared SQL info base. These are square-bracket
 * quoting, ';' as the procedure overload separator, splitting an object name into database, owner
 * and object parts, and converting between a list of names and one comma-separated string.
 * NamesFromList and NamesToList both pass each name through NormalizeName. The nested bhu class
 * creates TOLEDBSQLInfo instances for a given parser class.
 */
namespace Devart.Sdac
{
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Devart.Dac;
    using Devart.Sdac;
    using Devart.Dac.Units;
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Sdac.OLEDBAccessUni")]    
    public class TOLEDBSQLInfo : TSQLInfo
    {
        public override char LeftQuote()
        {
            char result = '[';
            return result;
        }

        public override char RightQuote()
        {
            char result = ']';
            return result;
        }

        public override bool IsQuoted([In] string Value)
        {
            bool Result;
            int Len;

            // A null Value counts as length 0, so null, empty and one-character strings are never
            // reported as quoted.
            Len = ((Value != null) ? Value.Length : 0);
            if ((Len <= 1))
                Result = false;
            else
                Result = (Value[0] == LeftQuote() && Value[Len - 1] == RightQuote() || Value[0] == '"' && Value[Len - 1] == '"');
            return Result;
        }

        public override char ProcedureOverloadSeparator()
        {
            char result = ';';
            return result;
        }

        public void SplitObjectName([In] string Name, out string DataBase, out string Owner, out string ObjName)
        {
            // The base SplitObjectName fills a TExtTableInfo, and its Catalog, Schema and Table
            // become the three out values.
            TExtTableInfo ti = default(TExtTableInfo);
            base.SplitObjectName(Name, ref ti);
            DataBase = ti.Catalog;
            Owner = ti.Schema;
            ObjName = ti.Table;
        }

        public override string NamesFromList(Borland.Vcl.TStrings List)
        {
            int i, Count;
            string Result;

            Result = "";
            // An empty list gives an empty string; items a and b give "a, b", each after
            // normalization.
            for (i = 0, Count = List.Count - 1; i <= Count; i++) {
                if (i > 0)
                    Result = Result + ", ";
                Result = Result + NormalizeName(List.get_Strings(i), false, false);
            }
            return Result;
        }

        public override void NamesToList(string Value, Borland.Vcl.TStrings List)
        {
            int i, Count;
            string S;

            // Both ',' and ';' separate names, and each piece is trimmed and normalized before it
            // is tested against the empty string and added.
            Value = SysUtils.Trim(Value);
            // The list is cleared first, so its earlier contents are always replaced.
            List.Clear();
            S = "";
            // The loop index is one-based, hence the Value[i - 1] reads.
            for (i = 1, Count = ((Value != null) ? Value.Length : 0); i <= Count; i++)
                if ((Value[i - 1] == ',' || Value[i - 1] == ';')) {
                    S = NormalizeName(SysUtils.Trim(S), false, true);
                    if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0))
                        List.Add(S);
                    S = "";
                }
                else
                    S = S + Borland.Delphi.Units.System.__n52585a4b315c98648166f32b(Value[i - 1]);
            // The text after the last separator has no delimiter behind it, so it is flushed here
            // after the loop.
            S = NormalizeName(SysUtils.Trim(S), false, true);
            if ((Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(S, "") != 0))
                List.Add(S);
        }

    static TOLEDBSQLInfo()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.Units.OLEDBAccessUni).TypeHandle);
    }

    public TOLEDBSQLInfo(TSQLParser.auo ParserClass)
        : base (ParserClass)
      {
      }

    [System.Runtime.InteropServices.ComVisibleAttribute(false)]
    [System.CLSCompliantAttribute(false)]
    public new class bhu : Devart.Dac.TSQLInfo.aun
    {
      public bhu()
        : base()
      {
        FInstanceTypeHandle = typeof(Devart.Sdac.TOLEDBSQLInfo).TypeHandle;
        FClassParent = Devart.Dac.TSQLInfo.aun.ewj;
      }

      static bhu()
      {
        fjr = new Devart.Sdac.TOLEDBSQLInfo.bhu();
        System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Sdac.TOLEDBSQLInfo).TypeHandle);
      }

      public override object __n44d8890f883820620ec58307(Devart.Dac.TSQLParser.auo ParserClass)
        {
          object result;

          result = new Devart.Sdac.TOLEDBSQLInfo(ParserClass);
          return result;
        }
      }
    }
}
