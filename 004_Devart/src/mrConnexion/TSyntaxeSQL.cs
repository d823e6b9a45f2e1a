/*
 * Holds the text pieces a connection uses to write SQL: left and right delimiters for each kind of
 * value and identifier, the date format, join markers and extra statement parameters.
 */
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
namespace mrConnexion
{
	[StructLayout(LayoutKind.Auto)]
	public struct TSyntaxeSQL
	{
		public string  DelimTexteG;
		public string  DelimTexteD;
		public string  DelimDateG;
		public string  DelimDateD;
		public string  SeparateurDate;
		public string  FormatDate;
		public string  DelimNumG;
		public string  DelimNumD;
		public string  DelimBoolG;
		public string  DelimBoolD;
		public string  DelimTableG;
		public string  DelimTableD;
		public string  DelimChampG;
		public string  DelimChampD;
		public string  JointureG;
		public string  JointureD;
		public string  JointureTotale;
		/// <summary>
		/// RepercuterModifSyntaxeSQL keeps these two values separate for each connection when it
		/// copies the rest of the struct between connections of the same type.
		/// </summary>
		public string  ParametreDropTable;
		public string  ParametreCreateTable;
		public string  ParametreFinRequete;
		public string  SeparateurBiblioAS400;
	}
}
