/*
 * Class info for TMSConverterManager that creates converter managers and reports the provider code
 * they belong to.
 */
namespace Devart.Sdac
{
	using System;
	using System.Runtime.CompilerServices;
	using Borland.Delphi;
	
	
	[TUnitName("Devart.Sdac.MSDataTypeMapUni")]
	public partial class TMSConverterManager : Devart.Dac.TConverterManager
	{
		#region TMSConverterManager.TConverterManagerClass
		
		[System.Runtime.InteropServices.ComVisible(false)]
		[CLSCompliant(false)]
		public new partial class ConverterOwner : Devart.Dac.TConverterManager.ConverterManagerClass
		{
			public static new ConverterOwner Instance;
			public ConverterOwner()
			{
				this.FInstanceTypeHandle = typeof(TMSConverterManager).TypeHandle;
				this.FClassParent = Devart.Dac.TConverterManager.ConverterManagerClass.Instance;
			}
			
			// Constructors
			static ConverterOwner()
			{
				Devart.Sdac.TMSConverterManager.ConverterOwner.Instance = new Devart.Sdac.TMSConverterManager.ConverterOwner();
				// Instance is assigned before this call, so static initialization of
				// TMSConverterManager that reads it sees the object instead of null.
				RuntimeHelpers.RunClassConstructor((typeof(TMSConverterManager)).TypeHandle);
			}
			
			public override object CreateInstance()
			{
				object Result = new TMSConverterManager();
				return Result;
			}
			
			/// <summary>
			/// Returns the constant 300 on every call, without looking at any instance.
			/// </summary>
			public override ushort GetDBProvider()
			{
				ushort Result = 300;
				return Result;
			}
		}
		
		#endregion
	}
}
