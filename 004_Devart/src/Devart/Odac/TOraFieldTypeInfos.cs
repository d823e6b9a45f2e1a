/*
 * Adds four extra field types to the base list, each registered by the constructor under a display
 * name with both flags false.
 */
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;

namespace Devart.Odac {
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraFieldTypeInfos : Devart.Dac.TFieldTypeInfos {
		#region Field types
		/// <summary>
		/// Plain integers cast to TFieldType, used only as the keys passed to Add below.
		/// </summary>
		private const Borland.Vcl.TFieldType ftOraNumber = (Borland.Vcl.TFieldType)107;
		private const Borland.Vcl.TFieldType ftOraTimeStampField = (Borland.Vcl.TFieldType)102;
		private const Borland.Vcl.TFieldType ftOraTimeStampTZ = (Borland.Vcl.TFieldType)105;
		private const Borland.Vcl.TFieldType ftOraTimeStampLTZ = (Borland.Vcl.TFieldType)106;
		#endregion
		#region Constructors
		public TOraFieldTypeInfos() : base() {
			Add(ftOraNumber, "Number", false, false);
			Add(ftOraTimeStampField, "OraTimeStamp", false, false);
			Add(ftOraTimeStampTZ, "OraTimeStamp With Time Zone", false, false);
			Add(ftOraTimeStampLTZ, "OraTimeStamp With Local Time Zone", false, false);
		}
		#endregion
		#region Initialization
		/// <summary>
		/// Runs the Ora unit's class constructor before any instance is built or static member
		/// used.
		/// </summary>
		static TOraFieldTypeInfos() { RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle); }
		#endregion
	}
}
