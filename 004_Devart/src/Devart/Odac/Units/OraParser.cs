/*
 * Builds a keyword table that maps words to lexeme codes from 1000 to 1026, on top of the keywords
 * in CRParser.SQLKeywordLexems. The static constructor forces its dependent units to initialize,
 * passes Finalization on as a _FinalizeHandler, and then calls LoadKeywordLexems. That method
 * copies the base list, appends 27 words with their codes stored as boxed objects, and sorts the
 * whole list with CRParser.CRCmpStrings. Finalization frees the list at the end.
 */
namespace Devart.Odac.Units {
    using Borland.Delphi.Classes;
    using Borland.Delphi.Data;
    using Borland.Delphi.Units;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Borland.Delphi.System;
    using Borland.Vcl.Db;
    using Borland.Vcl.Controls;
    using Borland.Vcl.Forms;
    using Borland.Vcl.Graphics;
    using Borland.Vcl.VarUtils;
    using Borland.Vcl.ComCtrls;
    using Borland.Vcl.Buttons;
    using Borland.Vcl.ExtCtrls;
    using Devart.Dac.Units;
    using System.Runtime.CompilerServices;
    
    
    public sealed class OraParser {
        
        /// <summary>
        /// Owned by this class. LoadKeywordLexems creates it, and Finalization frees it. Each
        /// entry's object slot holds its code as a boxed int.
        /// </summary>
        public static Borland.Vcl.TStringList OraKeywordLexems;
        
        /// <summary>
        /// Marks the start of this class's code range and equals lxALTER. The codes run from 1000
        /// to lxWRAPPED = 1026, which is 27 values.
        /// </summary>
        public const ushort lxOraFirst = 1000;
        
        public const ushort lxALTER = 1000;
        
        public const ushort lxBODY = 1001;
        
        public const ushort lxCONNECT = 1002;
        
        public const ushort lxCREATE = 1003;
        
        public const ushort lxDECLARE = 1004;
        
        public const ushort lxDEFINE = 1005;
        
        public const ushort lxDISCONNECT = 1006;
        
        public const ushort lxEND = 1007;
        
        public const ushort lxEXIT = 1008;
        
        public const ushort lxEXPLAIN = 1009;
        
        public const ushort lxFUNCTION = 1010;
        
        public const ushort lxJAVA = 1011;
        
        public const ushort lxPACKAGE = 1012;
        
        public const ushort lxPARTITION = 1013;
        
        public const ushort lxPAUSE = 1014;
        
        public const ushort lxPROCEDURE = 1015;
        
        public const ushort lxPROMPT = 1016;
        
        public const ushort lxQUIT = 1017;
        
        public const ushort lxREM = 1018;
        
        public const ushort lxREMARK = 1019;
        
        public const ushort lxREPLACE = 1020;
        
        public const ushort lxSTART = 1021;
        
        public const ushort lxTRIGGER = 1022;
        
        public const ushort lxTYPE = 1023;
        
        public const ushort lxUNDEFINE = 1024;
        
        public const ushort lxUNIQUE = 1025;
        
        public const ushort lxWRAPPED = 1026;
        
        static OraParser() {
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            // CRParser must be initialized before LoadKeywordLexems runs, because Assign copies
            // its SQLKeywordLexems list.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            Borland.Delphi.Units.System.@__na72c6c8fc57917a5275fac75(new _FinalizeHandler(Finalization));
            LoadKeywordLexems();
        }
        
        /// <summary>
        /// Releases the list built by LoadKeywordLexems. As in the other unit, the finally block is
        /// empty.
        /// </summary>
        public static void Finalization() {
            try {
                OraKeywordLexems.Free();
            }
            finally {
            }
        }
        
        public static void LoadKeywordLexems() {
            OraKeywordLexems = new Borland.Vcl.TStringList();
            // Assign copies the base keyword entries into the new list first, so the words below
            // are added after them and the two sets end up in one table.
            OraKeywordLexems.Assign(Devart.Dac.Units.CRParser.SQLKeywordLexems);
            // The code is boxed into the entry's object slot, so a reader has to unbox it back to
            // int. The literal repeats the lxXxx constant and must be kept in step with it.
            OraKeywordLexems.AddObject("ALTER", ((object)(1000)));
            OraKeywordLexems.AddObject("BODY", ((object)(1001)));
            OraKeywordLexems.AddObject("CONNECT", ((object)(1002)));
            OraKeywordLexems.AddObject("CREATE", ((object)(1003)));
            OraKeywordLexems.AddObject("DECLARE", ((object)(1004)));
            OraKeywordLexems.AddObject("DEFINE", ((object)(1005)));
            OraKeywordLexems.AddObject("DISCONNECT", ((object)(1006)));
            OraKeywordLexems.AddObject("END", ((object)(1007)));
            OraKeywordLexems.AddObject("EXIT", ((object)(1008)));
            OraKeywordLexems.AddObject("EXPLAIN", ((object)(1009)));
            OraKeywordLexems.AddObject("FUNCTION", ((object)(1010)));
            OraKeywordLexems.AddObject("JAVA", ((object)(1011)));
            OraKeywordLexems.AddObject("PACKAGE", ((object)(1012)));
            // PAUSE is added before PARTITION. The insertion order has no effect on the result,
            // because the CustomSort call at the end reorders the whole list.
            OraKeywordLexems.AddObject("PAUSE", ((object)(1014)));
            OraKeywordLexems.AddObject("PARTITION", ((object)(1013)));
            OraKeywordLexems.AddObject("PROCEDURE", ((object)(1015)));
            OraKeywordLexems.AddObject("PROMPT", ((object)(1016)));
            OraKeywordLexems.AddObject("QUIT", ((object)(1017)));
            OraKeywordLexems.AddObject("REM", ((object)(1018)));
            OraKeywordLexems.AddObject("REMARK", ((object)(1019)));
            OraKeywordLexems.AddObject("REPLACE", ((object)(1020)));
            OraKeywordLexems.AddObject("START", ((object)(1021)));
            OraKeywordLexems.AddObject("TRIGGER", ((object)(1022)));
            OraKeywordLexems.AddObject("TYPE", ((object)(1023)));
            OraKeywordLexems.AddObject("UNDEFINE", ((object)(1024)));
            OraKeywordLexems.AddObject("UNIQUE", ((object)(1025)));
            OraKeywordLexems.AddObject("WRAPPED", ((object)(1026)));
            // Sorting runs last, after both the copied and the appended entries are in place, so
            // the whole list ends up ordered by CRCmpStrings. Entries added after this call would
            // not be part of that order.
            OraKeywordLexems.CustomSort(new Borland.Vcl.TStringListSortCompare(Devart.Dac.Units.CRParser.CRCmpStrings));
        }
    }
}
