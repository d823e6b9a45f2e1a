/*
 * Holds the provider-specific options of a TUniTransaction. Before a change, ValuesChanging checks
 * that the owner is set and calls its CheckInactive. After a change, ValuesChanged pushes all the
 * values onto the owner's underlying transaction object, if one exists.
 */
namespace Devart.UniDac
{
    using Borland.Vcl;
    using Devart.Dac;
    using Borland.Delphi;


    [TUnitName("Devart.UniDac.Uni")]

    
// SOURCE FILE: D:\Projects\Delphi\Dac\UniDac\Source\Uni.pas 

    public class TUniTransactionSpecificOptions : TSpecificOptionsHolder
    {
        internal TUniTransaction FOwner;
        
        protected internal override void ValuesChanged(object Sender)
        {
            base.ValuesChanged(Sender);
            TCRTransaction Transaction = TDBAccessUtils.GetITransaction(TDBAccessUtils.DBAccessUtilsFactory.Ibc, FOwner);
            // With no underlying transaction yet, the values are only kept here and are not pushed
            // at this point.
            if (Transaction != null)
            {
                Values.GetProvider().SetObjectProps(Transaction, Values, true);
            }
        }

        
        protected internal override void ValuesChanging(object Sender)
        {
            
            if (FOwner == null)
            {
                Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure", "D:\\Projects\\Delphi\\Dac\\UniDac\\Source\\Uni.pas", 2232);
            }
            // Called before the change, so whatever CheckInactive does on an active transaction
            // happens before any value is altered.
            FOwner.CheckInactive();
        }

        
        public TUniTransactionSpecificOptions(TUniTransaction AOwner, TGetUniProviderFunc GetUniProviderFunc) : 
            base(GetUniProviderFunc)
        {
            FOwner = AOwner;
        }

        static TUniTransactionSpecificOptions()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.Uni).TypeHandle);
        }
        
    } /* TUniTransactionSpecificOptions */
        
}
