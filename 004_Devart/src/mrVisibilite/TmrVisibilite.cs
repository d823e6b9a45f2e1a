/*
 * Adds a per-object visibility flag on top of TmrPermission and combines it with the permission
 * check in a two-argument IsPermis. The nested TmrVisibiliteFactory keeps one shared instance in
 * fxu and builds TmrVisibilite objects through overloads that mirror the constructors. It links to
 * the TmrPermission factory fwn as its parent, and its static constructor creates the instance
 * before forcing class and unit initialization.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using mrUtilisateur;

namespace mrVisibilite
{
	/// <summary>
	/// Définit les caractéristiques de visibilité du composant par utilisateur
	/// </summary>
	[Borland.Delphi.TUnitNameAttribute("mrVisibilite")]
	public partial class TmrVisibilite : mrPermission.TmrPermission
	{
		// The fields of the class (the Delphi interface section, which the conversion left out),
		// declared from their uses.
		protected internal bool FIsVisible;
		
		#region Property Methods
		
		/// <summary>
		/// With aIsTesterIsVisible false, this is just the one-argument IsPermis. With it true, the
		/// result is false only when the user lacks permission and the object is not visible, so
		/// being permitted or visible is enough. Example: not permitted but IsVisible true gives
		/// true.
		/// </summary>
		public bool IsPermis(mrUtilisateur.TmrUtilisateur aUtilisateur, bool aIsTesterIsVisible)
		{
			bool Result;
			#region Local Variables
			bool _IsPermis;
			int _IsPermisInt;
			
			#endregion Local Variables
			_IsPermis = IsPermis(aUtilisateur);
			if (aIsTesterIsVisible)
			{
				// Maps the two flags to 0 or 1 and back, and only the pair not permitted and not
				// visible yields 0.
				_IsPermisInt = ((!(_IsPermis) && !(FIsVisible)) ? 0 : 1);
				_IsPermis = _IsPermisInt != 0;
			}
			Result = _IsPermis;
			return Result;
		}
		
		/// <summary>
		/// Précise si l'objet est visible ou pas
		/// </summary>
		[System.ComponentModel.BrowsableAttribute(true)]
		public bool IsVisible
		{
			get { return FIsVisible; }
			set { FIsVisible = value; }
		}
		#endregion Property Methods

		#region Class Constructor
		/// <summary>
		/// Initialisation de l'unité
		/// </summary>
		static TmrVisibilite()
		{
			// Forces the mrVisibilite unit's initialization before any static use of this class.
			RuntimeHelpers.RunClassConstructor(typeof(mrVisibilite.Units.mrVisibilite).TypeHandle);
		}
		#endregion Class Constructor
		
		#region Constructors by params
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrVisibilite(Component aOwner) : base(aOwner)
		{
		}
		
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrVisibilite(Component aOwner, mrComponent.TmrList aList) : base(aOwner, aList)
		{
		}
		
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrVisibilite(Component aOwner, mrComponent.TmrList aList, string aNom) : base(aOwner, aList, aNom)
		{
		}
		
		/// <summary>
		/// Constructeur générique
		/// </summary>
		public TmrVisibilite(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText) : base(aOwner, aList, aNom, aTraductionListCommaText)
		{
		}
		#endregion Constructors by params

		#region Default Constructor
		public TmrVisibilite()
			: base()
		{
		}
		#endregion Default Constructor
		
		[System.CLSCompliantAttribute(false)]
		[System.Runtime.InteropServices.ComVisibleAttribute(false)]
		public partial class TmrVisibiliteFactory : mrPermission.TmrPermission.but
		{
			public static TmrVisibiliteFactory fxu;
			
			#region Class Constructor
			static TmrVisibiliteFactory()
			{
				// The shared instance is set before TmrVisibilite's class constructor runs;
				// ConnectionClass reads it as its parent.
				fxu = new TmrVisibilite.TmrVisibiliteFactory();
				RuntimeHelpers.RunClassConstructor(typeof(TmrVisibilite).TypeHandle);
			}
			#endregion Class Constructor
			
			public TmrVisibiliteFactory()
				: base()
			{
				// Records TmrVisibilite as the type this factory builds and the TmrPermission
				// factory fwn as its parent.
				FInstanceTypeHandle = typeof(TmrVisibilite).TypeHandle;
				FClassParent = mrPermission.TmrPermission.but.fwn;
			}

			/// <summary>
			/// Each override forwards to the TmrVisibilite constructor with the same parameters and
			/// returns the new object typed as object.
			/// </summary>
			public override object CreateInstance(Component aOwner)
			{
				object Result;
				Result = new TmrVisibilite(aOwner);
				return Result;
			}
			
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList)
			{
				object Result;
				Result = new TmrVisibilite(aOwner, aList);
				return Result;
			}
			
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom)
			{
				object Result;
				Result = new TmrVisibilite(aOwner, aList, aNom);
				return Result;
			}
			
			public override object CreateInstance(Component aOwner, mrComponent.TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object Result;
				Result = new TmrVisibilite(aOwner, aList, aNom, aTraductionListCommaText);
				return Result;
			}
			
			public override object CreateInstance()
			{
				object Result;
				Result = new TmrVisibilite();
				return Result;
			}
		}
	}
}
