/*
 * Adapts the ODBC classes to dBase files opened through the Microsoft dBase ODBC driver.
 * TDBFConnection turns its database path and optional collating sequence into the driver
 * connection string and exposes both as properties, while record sets create TDBFCommand for their
 * commands.
 */
namespace Devart.DBFDac
{
	using Borland.Delphi;
	using Borland.Vcl;
	using Devart.Dac;
	using Devart.ODBCDac;
	using System;
	using System.Runtime.InteropServices;

	using CRFunctions = Devart.Dac.Units.CRFunctions;
	using CRDataTypeMap = Devart.Dac.Units.CRDataTypeMap;
	using SysUtils = Borland.Vcl.Units.SysUtils;

	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFConnection : TODBCConnection
	{
		internal string FDatabase;

		internal string FCollatingSequence;

		/// <summary>
		/// DefaultDir is the directory part of FDatabase, so C:\data\sales gives DefaultDir
		/// C:\data\ and DBQ C:\data\sales. CollatingSequence is added only when set.
		/// </summary>
		protected internal override string GetConnectionString()
		{
			string Result = default(string);
			string LDrive = SysUtils.ExtractFilePath(this.FDatabase);
			Result = CRFunctions._Format("DRIVER={Microsoft dBase Driver (*.dbf)};DefaultDir=%s;DBQ=%s;UID=%s;PWD=%s", new object[] {LDrive, this.FDatabase, this.FUsername, this.FPassword});
			if (!string.IsNullOrEmpty(this.FCollatingSequence))
			{
				Result = Result + ";CollatingSequence=" + this.FCollatingSequence;
			}
			return Result;
		}

		public override TCRCommand.CommandClass GetCommandClass()
		{
			TCRCommand.CommandClass Result = default(TCRCommand.CommandClass);
			Result = TDBFCommand.DBFCommandMeta.Instance;
			return Result;
		}

		/// <summary>
		/// Code 38 holds the database path and 2001 the collating sequence; every other code goes
		/// to the base.
		/// </summary>
		public override bool SetProp(int Prop, [In] [Borland.Vcl.Variant] object Value)
		{
			bool Result = default(bool);
			Result = true;
			switch (Prop)
			{
				case 38:
					this.FDatabase = Convert.ToString(Value);
					break;
				case 2001:
					this.FCollatingSequence = Convert.ToString(Value);
					break;
				default:
					Result = base.SetProp(Prop, Value);
					break;
			}
			return Result;
		}

		public override bool GetProp(int Prop, [Borland.Vcl.Variant] out object Value)
		{
			bool Result = default(bool);
			Result = true;
			switch (Prop)
			{
				case 38:
					Value = this.FDatabase;
					break;
				case 40:
					// Read-only code that returns a fixed value.
					Value = (byte) 254;
					break;
				case 2001:
					Value = this.FCollatingSequence;
					break;
				default:
					Result = base.GetProp(Prop, out Value);
					break;
			}
			return Result;
		}

		public override void Assign(TCRConnection Source)
		{
			base.Assign(Source);
			// Source must be a TDBFConnection; beyond the base settings, only the database path is
			// copied.
			this.FDatabase = (Source as TDBFConnection).FDatabase;
		}
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFCommand : TODBCCommand
	{
	}

	[Borland.Delphi.TUnitNameAttribute("Devart.DBFDac.DBFClassesUni")]
	public partial class TDBFRecordSet : TODBCRecordSet
	{
		protected internal override void CreateCommand()
		{
			this.SetCommand(new TDBFCommand());
		}
	}

}
