/*
 * Passes a connect mode to an Oracle script run through a unified connection as a provider option,
 * instead of applying it directly. Static constructors make sure the provider class and this
 * processor class are initialised first, and a nested registration class creates processors for a
 * given script.
 */
namespace Devart.UniDac.Oracle
{
	using System;
	using Borland.Delphi;
	using Borland.Vcl.Units;
	using Devart.Dac;
	using Devart.UniDac.Units;
	[Borland.Delphi.TUnitNameAttribute("Devart.UniDac.Oracle.OracleUniProvider")]
	public class TUniOraScriptProcessor : Devart.Odac.TCustomOraScriptProcessor
	{
		protected internal override void SetConnectMode(Devart.Dac.TCustomDAConnection Connection, Devart.Odac.TConnectMode ConnectMode)
		{
			// The option value is the enum member's name, not its number; the cast to byte assumes
			// every mode fits in 0–255.
			Devart.UniDac.Units.UniProvider.SetSpecificOption(Connection, "Oracle.ConnectMode", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(Devart.Odac.TConnectMode), (byte)ConnectMode));
		}

		static TUniOraScriptProcessor()
		{
      // Forces the Oracle provider's static initialisation before any processor is used.
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
		}

		public TUniOraScriptProcessor(Devart.Dac.TDAScript Owner) : base(Owner)
		{
		}


		#region Type Registration
    [System.Runtime.InteropServices.ComVisible(false), CLSCompliant(false)]
    public  class bek : Devart.Odac.TCustomOraScriptProcessor.bel
    { 
		public bek()
		{
			// Records the type this registration creates.
			FInstanceTypeHandle = typeof(Devart.UniDac.Oracle.TUniOraScriptProcessor).TypeHandle;
			FClassParent = Devart.Odac.TCustomOraScriptProcessor.bel.fgi;
		}

    static bek() 
    {
      fgh = new Devart.UniDac.Oracle.TUniOraScriptProcessor.bek();
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.TUniOraScriptProcessor).TypeHandle);
    }

		public override object __n44d8890f883820620ec58307(TDAScript Owner)
		{
			// Builds a processor bound to the given script.
			object __result = new Devart.UniDac.Oracle.TUniOraScriptProcessor(Owner);
			return __result;
		}
		}
		#endregion
	}
}
