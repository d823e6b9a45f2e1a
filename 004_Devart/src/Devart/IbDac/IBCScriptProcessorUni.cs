using System;
using System.Collections.Generic;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;

namespace Devart.IbDac
{
	/// <summary>
	/// The commands of InterBase's scripts that the processor carries out instead of sending them
	/// to the server: SET TERM, SET AUTODDL, SET NAMES, SET SQL DIALECT, CONNECT, CREATE DATABASE
	/// (or SCHEMA) and DROP DATABASE.
	/// </summary>
	public abstract partial class TCustomIBCScriptProcessor
	{
		internal const int ST_TERM = 0x100, ST_AUTODDL = 0x101, ST_NAMES = 0x102, ST_DIALECT = 0x103, ST_CONNECT = 0x104,
			ST_CREATE_DATABASE = 0x105, ST_DROP_DATABASE = 0x106;
		internal int FLexemNo;
		internal int FFirstCode;
		internal bool FAutoDDL = true;

		/// <summary>
		/// AutoDDL (prAutoDDL), from the script's specific options.
		/// </summary>
		public bool SetProp(int Prop, object Value)
		{
			if (Prop == IBCScriptProcessorUni.prAutoDDL)
				FAutoDDL = Convert.ToBoolean(Value);
			return Prop == IBCScriptProcessorUni.prAutoDDL;
		}

		protected internal override void Reset()
		{
			base.Reset();
			FLexemNo = 0;
		}

		/// <summary>
		/// The command is named by the statement's first word, or its first two (SET is 139).
		/// </summary>
		protected internal override void CheckLexem(int Code, ref int StatementType, ref bool Omit)
		{
			if (Code == CRParser.lcBlank || Code == CRParser.lcComment)
				return;
			if (FLexemNo++ == 0)
			{
				FFirstCode = Code;
				if (Code == IBCParserUni.lxCONNECT)
					StatementType = ST_CONNECT;
				else if (Code == IBCParserUni.lxCREATE || Code == IBCParserUni.lxALTER || Code == IBCParserUni.lxDROP || Code == IBCParserUni.lxDECLARE
					|| Code == IBCParserUni.lxGRANT || Code == IBCParserUni.lxREVOKE || Code == IBCParserUni.lxRECREATE)
					StatementType = IBCScriptProcessorUni.ST_DDL;
			}
			else if (FLexemNo == 2 && FFirstCode == 139)
				StatementType = Code == IBCParserUni.lxTERM ? ST_TERM : Code == IBCParserUni.lxAUTODDL ? ST_AUTODDL
					: Code == IBCParserUni.lxNAMES ? ST_NAMES : Code == IBCParserUni.lxSQL ? ST_DIALECT : StatementType;
			else if (FLexemNo == 2 && FFirstCode == IBCParserUni.lxCREATE && (Code == IBCParserUni.lxDATABASE || Code == IBCParserUni.lxSCHEMA))
				StatementType = ST_CREATE_DATABASE;
			else if (FLexemNo == 2 && FFirstCode == IBCParserUni.lxDROP && Code == IBCParserUni.lxDATABASE)
				StatementType = ST_DROP_DATABASE;
		}

		/// <summary>
		/// Carries out a command that CheckLexem marked, with its words (a string without its
		/// quotes); other statements go to the server. SET TERM's new terminator is the text after
		/// TERM (the old one ended the command). CONNECT and CREATE DATABASE take the database's
		/// name and USER, PASSWORD and ROLE; CREATE DATABASE hands what follows the name to the server.
		/// </summary>
		protected internal override void ExecuteStatement(string SQL, int StatementType)
		{
			if (StatementType < ST_TERM || StatementType > ST_DROP_DATABASE)
			{
				base.ExecuteStatement(SQL, StatementType);
				// under AutoDDL a DDL statement is committed, so the statements after it see what it made
				if (StatementType == IBCScriptProcessorUni.ST_DDL && FAutoDDL)
					TDBAccessUtils.AutoCommitTransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FOwner.FStatementDataSet.UsedTransaction(), true);
				return;
			}
			TSQLParser Parser = (TSQLParser)GetParserClass().CreateInstance(SQL);
			List<string> Words = new List<string>();
			List<int> Ends = new List<int>();
			string Lexem;
			int Code;
			while ((Code = Parser.GetNext(out Lexem)) != CRParser.lcEnd)
			{
				Words.Add(Code == CRParser.lcString ? Lexem.Substring(1, Lexem.Length - 2).Replace("''", "'") : Lexem);
				Ends.Add(Parser.CurrPos);
			}
			TCustomDAConnection Connection = UsedConnection();
			int NamePos = StatementType == ST_CONNECT ? 1 : 2;
			switch (StatementType)
			{
				case ST_TERM:
					FDelimiter = string.Concat(Words.GetRange(2, Words.Count - 2));
					break;
				case ST_AUTODDL:
					SetAutoDDL(FAutoDDL = Words.Count < 3 || !string.Equals(Words[2], "OFF", StringComparison.OrdinalIgnoreCase));
					break;
				case ST_NAMES:
					SetCharset(Connection, Words[2]);
					break;
				case ST_DIALECT:
					SetSQLDialect(Connection, int.Parse(Words[Words.Count - 1]));
					break;
				case ST_DROP_DATABASE:
					DropDatabase(Connection);
					break;
				default:
					Connection.Disconnect();
					SetDatabase(Connection, Words[NamePos]);
					for (int i = NamePos + 1; i < Words.Count - 1; i++)
						switch (Words[i].ToUpperInvariant())
						{
							case "USER": Connection.Username = Words[i + 1]; break;
							case "PASSWORD": Connection.Password = Words[i + 1]; break;
							case "ROLE": SetRole(Connection, Words[i + 1]); break;
						}
					if (StatementType == ST_CONNECT)
						Connection.Connect();
					else
						CreateDatabase(Connection, SQL.Substring(Ends[NamePos]).Trim());
					break;
			}
		}
	}
}
