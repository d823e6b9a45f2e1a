/*
 * Builds a sorted keyword list for ASE SQL parsing by copying the shared SQL keywords, adding GO
 * under its own code and sorting with the shared comparer. An exit procedure frees the list at
 * shutdown.
 */
using System;
using Borland.Delphi;
using Borland.Delphi.Units;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Borland.Vcl;
using System.ComponentModel.Design;
using Devart.Dac;
using Devart.Dac.Units;
using Borland.Vcl.Units;
using Devart.ASEDac;
using Devart.ASEDac.Units;

namespace Devart.ASEDac.Units
{
public sealed class ASEParserUni
	{
        public const ushort lxASEFirst = 1000;
        /// <summary>
        /// GO takes the first ASE lexem code, 1000, and the same number is stored with "GO" in the
        /// keyword list.
        /// </summary>
        public const ushort lxGO = 1000;
		internal static TStringList ASEKeywordLexems;

		static ASEParserUni()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			// Registered before the list exists; Finalization frees the list when the exit
			// procedures run.
			Borland.Delphi.Units.System._AddExitProc(new _FinalizeHandler(Finalization));
			InitializeKeywordLexems();
		}

		public static void Finalization()
		{
			try
			{
				ASEKeywordLexems.Free();
			}
			finally
			{
			}
		}

		public static void InitializeKeywordLexems()
		{
			ASEKeywordLexems = new TStringList();
			ASEKeywordLexems.Assign(CRParser.SQLKeywordLexems);
			ASEKeywordLexems.AddObject("GO", (System.Object)1000);
			// Sorting after the add places GO among the copied keywords instead of leaving it at
			// the end.
			ASEKeywordLexems.CustomSort(new TStringListSortCompare(CRParser.CRCmpStrings));
		}

        class ParserRef
        {
            TASEParser TASEParser;
        }
	}
}
