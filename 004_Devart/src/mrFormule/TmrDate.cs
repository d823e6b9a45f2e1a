using System;
using System.ComponentModel;
namespace mrFormule
{
	[Borland.Delphi.TUnitName("mrFormule")]
	public partial class TmrDate : TmrFormule
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal global::Borland.Delphi.TDateTime FElement;

		/// <summary>
		/// A date constant, so it is never null and reads no source field; a date and time
		/// (mrDateTime) for the model's load moments.
		/// </summary>
		internal override mrConstante.TChampType GetTypeRetour()
		{
			mrConstante.TChampType Result = FType == TmrTypeFormule.mrDateTime ? mrConstante.TChampType.ftmrDateTime : mrConstante.TChampType.ftmrDate;
			return Result;
		}

		/// <summary>
		/// The dates the model's formulas name without argument (TmrModele.ClassRemplacerAccolade
		/// writes [Date], [DateETL] and [DateETLOK] so): Date is today, ETLDate and ETLDateOK the
		/// model's last load and last load without error; these two need a model among aOwner's owners.
		/// </summary>
		public static TmrDate ClassConstruireFormuleDuJour(TmrDate.DateFactory Self, System.ComponentModel.Component aOwner, string aNom)
		{
			mrModele.TmrModele Modele = null;
			if (!Borland.Vcl.Units.SysUtils.SameText(aNom, "Date"))
			{
				mrModele.TmrOwnerFormule Proprietaire = TmrFormule.ClassGetOwnerFormule(aOwner);
				Modele = Proprietaire == null ? null : Proprietaire.GetModele();
				if (Modele == null)
					throw new System.Exception(mrResourceString.Units.mrResourceString.rs_FormuleImpossibleSansModele);
			}
			TmrDate Result = Self.CreateInstance(aOwner) as TmrDate;
			if (Modele == null)
				Result.FElement = Borland.Vcl.Units.SysUtils.Date();
			else
			{
				Result.FType = TmrTypeFormule.mrDateTime;
				Result.FElement = Borland.Vcl.Units.SysUtils.SameText(aNom, "ETLDate") ? Modele.DateDernierETL : Modele.DateDernierETLOK;
			}
			return Result;
		}
		public TmrDate(System.ComponentModel.Component aOwner) : base(aOwner)
		{
			FType = TmrTypeFormule.mrDate;
		}
		/// <summary>
		/// The text after any redundant parentheses is read with StrToDate, so the accepted format
		/// follows the current locale's short date settings.
		/// </summary>
		public static TmrDate ClassConstruireFormule(TmrDate.DateFactory Self, System.ComponentModel.Component aOwner, string aTexte)
		{
			TmrDate Result = Self.CreateInstance(aOwner) as TmrDate;
			aTexte = mrFormule.Units.mrFormule.OterParentheseInutile(aTexte);
			try
			{
				Result.FElement = Borland.Vcl.Units.SysUtils.StrToDate(aTexte);
			}
			catch(Borland.Delphi.EConvertError)
			{
				string tmp = mrResourceString.Units.mrResourceString.rs_ValeurPasDate;
				object[] tempvar = new object[1];
				tempvar[0] = aTexte;
				throw new System.Exception(Borland.Vcl.Units.SysUtils.Format(tmp, tempvar));
			}
			return Result;
		}
		
		public override bool IsUtilisePreviousRecord()
		{
			bool Result = false;
			return Result;
		}

		public override bool IsNull(mrChamp.TmrNoLigne aNoLigne)
		{
			bool Result = false;
			return Result;
		}

		public override Borland.Delphi.TDateTime ResultatDateTime(mrChamp.TmrNoLigne aNoLigne)
		{
			// The stored date is returned unchanged for every row, since nothing depends on the
			// line number.
			Borland.Delphi.TDateTime Result = FElement;
			return Result;
		}
		
		public override void RemplirChampSourceUtilise(mrChamp.TmrChampList aChampList, bool aIsPourTable)
		{
		}
		
		public override void RemplirToutChampUtilise(mrChamp.TmrChampList aChampList, bool IsDescendDansChampBDD)
		{
		}
		
		[System.ComponentModel.Browsable(true)]
		public Borland.Delphi.TDateTime Element
		{
			get
			{
				Borland.Delphi.TDateTime Result = FElement;
				return Result;
			}
			set
			{
				FElement = value;
			}
		}
		

		[System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class DateFactory : TmrFormule.ClassFactoryBase
		{
			public static DateFactory gbk;
			public DateFactory() : base()
			{
				this.FInstanceTypeHandle = typeof(TmrDate).TypeHandle;
				this.FClassParent = TmrFormule.ClassFactoryBase.RootInstance;
			}
			
			static DateFactory()
			{
				gbk = new TmrDate.DateFactory();
			}
			
			public override object CreateInstance(System.ComponentModel.Component aOwner)
			{
				return new TmrDate(aOwner);
			}
			
			public override object CreateInstance()
			{
				return new TmrDate();
			}
		}
		public TmrDate() {}
	}
}
