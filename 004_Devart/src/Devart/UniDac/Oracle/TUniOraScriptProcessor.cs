/*
 * Adapts the Oracle script processor to UniDAC connections by passing the connect mode to
 * UniProvider as the text option "Oracle.ConnectMode". The nested ben class records this type's
 * handle and parent, and creates processors for a script owner.
 */
using System;
using System.Runtime.CompilerServices;
using Borland.Delphi;
using Borland.Vcl.Units;
using Borland.Vcl;
using Borland.Delphi.System;
using Devart.UniDac;
using Devart.UniDac.Units;
using Devart.Odac;
using Devart.Dac;
namespace Devart.UniDac.Oracle
{


	[TUnitNameAttribute("Devart.UniDac.Oracle.OracleUniProvider")]
	public class TUniOraScriptProcessor : Devart.Odac.TCustomOraScriptProcessor 
	{		
		protected internal override void SetConnectMode(Devart.Dac.TCustomDAConnection Connection, Devart.Odac.TConnectMode ConnectMode)
		{
			// The enum is cast through byte to its ordinal, then turned into its name, because the
			// option is passed as a string.
			UniProvider.SetSpecificOption(Connection, "Oracle.ConnectMode", Borland.Vcl.Units.TypInfo.GetEnumName(typeof(Devart.Odac.TConnectMode), (int) (byte) ConnectMode));
		}

		static TUniOraScriptProcessor()
		{
			// Forces OracleUniProvider's static constructor to run before this type is used.
			RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Oracle.Units.OracleUniProvider).TypeHandle);
		}

		public TUniOraScriptProcessor(Devart.Dac.TDAScript Owner) : base(Owner)
		{
		}

		[System.Runtime.InteropServices.ComVisible(false)]
        [System.CLSCompliant(false)]
		public class ben : Devart.Odac.TCustomOraScriptProcessor.beo
		{
			public ben()
			{
				FInstanceTypeHandle = typeof(TUniOraScriptProcessor).TypeHandle;
				FClassParent = Devart.Odac.TCustomOraScriptProcessor.beo.fhk;
			}

			static ben()
			{
				// Stores one shared ben instance, then runs the outer class's static constructor,
				// which in turn runs the provider's.
				fhj = new TUniOraScriptProcessor.ben();
				RuntimeHelpers.RunClassConstructor(typeof(TUniOraScriptProcessor).TypeHandle);
			}

			/// <summary>
			/// Builds a processor bound to Owner and returns it typed as object.
			/// </summary>
			public override object __n44d8890f883820620ec58307(Devart.Dac.TDAScript Owner)
			{
				object result = new TUniOraScriptProcessor(Owner);
				return result;
			}
		}

	}
}
