/*
 * Supplies the PostgreSQL SQL generator, which only passes its owning data-set service to the base
 * generator, and the metaclass object that creates it for a given service. Its parent link points
 * at the base factory's Prototype rather than at an Instance field.
 */
using System;
using System.Runtime.InteropServices;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.PgDac;

namespace Devart.PgDac
{
    [Borland.Delphi.TUnitName("Devart.PgDac.PgServicesUni")]
    public partial class TCustomPgSQLGenerator : Devart.Dac.TDASQLGenerator
    {
        public TCustomPgSQLGenerator(Devart.Dac.TDADataSetService AOwner) : base(AOwner)
        {
        }


        #region Class TCustomPgSQLGenerator

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class SqlGeneratorMeta : Devart.Dac.TDASQLGenerator.SQLGeneratorFactory
        {
            public static new SqlGeneratorMeta Instance;

            public SqlGeneratorMeta()
            {
                FInstanceTypeHandle = typeof(TCustomPgSQLGenerator).TypeHandle;
                // Prototype is read while the static constructor builds Instance, so the base
                // factory is initialized first.
                FClassParent = Devart.Dac.TDASQLGenerator.SQLGeneratorFactory.Prototype;
            }
            static SqlGeneratorMeta()
            {
                Instance = new SqlGeneratorMeta();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomPgSQLGenerator).TypeHandle);
            }
            public override object CreateInstance(Devart.Dac.TDADataSetService AOwner)
            {
                object result = new TCustomPgSQLGenerator(AOwner);
                return result;
            }
            
        }

        #endregion

    }
}
