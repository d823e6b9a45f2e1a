using System;
using Borland.Delphi;
using Borland.Vcl;
using Devart.Dac;
using static Devart.Sdac.Units.OLEDBAccessUni;

namespace Devart.Sdac
{
	/// <summary>
	/// An error of the OLE DB provider: the failed call's result code (OLEDBErrorCode) and the
	/// error records the provider gave with it (FErrors).
	/// </summary>
	public partial class EOLEDBError
	{
		public partial class OledbErrorClassInfo
		{
			public virtual object CreateInstance([System.Runtime.InteropServices.In] SSERRORINFO pServerErrorInfo, int OLEDBErrorCode, string Msg)
			{
				return new EOLEDBError(OLEDBErrorCode, Msg);
			}
		}

		protected internal int FOLEDBErrorCode;
		protected internal Guid Fiid;
		protected internal TOLEDBErrors FErrors = new TOLEDBErrors();

		public EOLEDBError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
		{
			FOLEDBErrorCode = ErrorCode;
		}

		public string MessageWide
		{
			get { return Message; }
		}

		public int OLEDBErrorCode
		{
			get { return FOLEDBErrorCode; }
		}

		/// <summary>Takes over what Source says beside its message: its codes, component and error records.</summary>
		public virtual void Assign(EOLEDBError Source)
		{
			FOLEDBErrorCode = Source.FOLEDBErrorCode;
			Fiid = Source.Fiid;
			FComponent = Source.FComponent;
			FErrors.Assign(Source.FErrors);
		}

		public virtual void Dispose()
		{
			FErrors.Free();
		}
	}

	/// <summary>An error of SQL Server itself: ErrorCode is the server's error number.</summary>
	public partial class EMSError
	{
		public EMSError([System.Runtime.InteropServices.In] SSERRORINFO pServerErrorInfo, int OLEDBErrorCode, string Msg) : base(pServerErrorInfo.lNative, Msg)
		{
			FOLEDBErrorCode = OLEDBErrorCode;
		}

		public EMSError(int ErrorCode, string Msg) : base(ErrorCode, Msg)
		{
		}
	}

	/// <summary>The error records of an OLE DB error.</summary>
	public partial class TOLEDBErrors
	{
		protected internal TList FList = new TList();

		public TOLEDBErrors()
		{
		}

		public void Assign(TOLEDBErrors Source)
		{
			FList.Clear();
			Add(Source);
		}

		public void Add(TOLEDBErrors Source)
		{
			for (int i = 0; i < Source.FList.Count; i++)
				FList.Add(Source.FList.get_Items(i));
		}

		public void Dispose()
		{
			FList.Clear();
		}

		public void Free()
		{
			Dispose();
		}
	}
}
