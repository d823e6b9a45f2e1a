/*
 * Class info for the internal ObjectHolder. It keeps one shared Instance, has no parent link, and
 * creates ObjectHolder objects.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	internal partial class ObjectHolder
	{
		#region ObjectHolder.FVTClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		protected internal partial class ObjectHolderClassInfo : DelphiClassRef
		{
			internal static ObjectHolderClassInfo Instance;
			public ObjectHolderClassInfo()
			{
				this.FInstanceTypeHandle = typeof(ObjectHolder).TypeHandle;
			}
			
			// Constructors
			static ObjectHolderClassInfo()
			{
				Devart.Sdac.ObjectHolder.ObjectHolderClassInfo.Instance = new Devart.Sdac.ObjectHolder.ObjectHolderClassInfo();
				RuntimeHelpers.RunClassConstructor((typeof(ObjectHolder)).TypeHandle);
			}
			
			/// <summary>
			/// Virtual rather than override, so a derived class info can replace how holders are
			/// created.
			/// </summary>
			public virtual object CreateInstance()
			{
				object Result = new ObjectHolder();
				return Result;
			}
		}
		
		#endregion
	}
}
