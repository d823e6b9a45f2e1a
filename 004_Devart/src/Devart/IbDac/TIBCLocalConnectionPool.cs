/*
 * Builds connector objects for a local connection pool. Each new connector is a TGDSConnection
 * configured from the pool's ConnectionParameters, which must be a TIBCConnectionParameters, and
 * it is connected before being returned. On any failure the partly built connector is freed and
 * the exception is rethrown. The static constructor makes the IBCConnectionPoolUni unit's class
 * constructor run first.
 */
namespace Devart.IbDac
{
	using System;
	using Borland.Delphi.System;
	using Borland.Delphi;
	using Borland.Vcl;
	using Borland.Delphi.Classes;
	using Borland.Delphi.SysUtils;
	using Borland.Delphi.Controls;
	using Borland.Delphi.Data;
	using Devart.Dac;
	
	[Borland.Delphi.TUnitNameAttribute("Devart.IbDac.IBCConnectionPoolUni")]
	public partial class TIBCLocalConnectionPool : Devart.Dac.TCRLocalConnectionPool
	{
		protected internal override Devart.Dac.TCRConnection CreateNewConnector()
		{
			Devart.Dac.TCRConnection Result = new Devart.IbDac.TGDSConnection();
			try
			{
				// StopWait sits in a finally block so that the wait state ends even when Connect
				// or a property setter throws.
				Devart.Dac.Units.MemData.StartWait();
				try
				{
					Result.SetProp(39, ((TIBCConnectionParameters)ConnectionParameters).Port);
					Result.SetProp(38, ((TIBCConnectionParameters)ConnectionParameters).Database);
					Result.SetProp(1024, ((TIBCConnectionParameters)ConnectionParameters).Protocol);
					Result.SetProp(1001, ((TIBCConnectionParameters)ConnectionParameters).Charset);
					Result.SetProp(1005, ((TIBCConnectionParameters)ConnectionParameters).SQLDialect);
					Result.SetProp(1002, ((TIBCConnectionParameters)ConnectionParameters).UseUnicode);
					Result.SetProp(1003, ((TIBCConnectionParameters)ConnectionParameters).Role);
					((TGDSConnection)Result).SetParams(((TIBCConnectionParameters)ConnectionParameters).DBParams);
					Result.OnError = ConnectionParameters.OnError;
					Result.SetUsername(ConnectionParameters.Username);
					Result.SetPassword(ConnectionParameters.Password);
					Result.SetServer(ConnectionParameters.Server);
					Result.Connect("");
				}
				finally
				{
					Devart.Dac.Units.MemData.StopWait();
				}
			}
			catch (System.Exception E)
			{
				// Non-CLS exceptions arrive wrapped, so they are unwrapped here and LastError
				// holds the object that was actually thrown. The bare throw then rethrows the
				// original exception unchanged.
				System.Object ExceptObject = E is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)E).WrappedException : E;
				Borland.Delphi.Units.System.LastError = ExceptObject;
				Result.Free();
				throw;
			}
			return Result;
		}
		
		static TIBCLocalConnectionPool()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.IbDac.Units.IBCConnectionPoolUni).TypeHandle);
		}
		
		public TIBCLocalConnectionPool(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters) : 
				base(Manager, ConnectionParameters)
		{}
	}
}
