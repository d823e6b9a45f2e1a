/*
 * Decides whether a field descriptor counts as modified for the Oracle SQL generator. Three data
 * type codes get their own rule, and every other type uses the inherited check.
 */
using Devart.Dac;
using Devart.Dac.Units;
using Borland.Delphi;
using Borland.Vcl;

namespace Devart.Odac
{
	[TUnitName("Devart.Odac.Ora")]
	public partial class TOraSQLGenerator : TCustomOraSQLGenerator
	{
		protected internal override bool FieldModified(TCRFieldDesc FieldDesc)
		{
			TField OldField = null;
			bool result = false;

			// Under cached updates the field is reported modified without inspecting it. Otherwise
			// the dataset's field must exist and have its Modified flag set.
			if (FieldDesc.DataType == 18)
			{
				if ((FDataSet as TOraDataSet).CachedUpdates)
					result = true;
				else
				{
					OldField = FDataSet.GetField(FieldDesc);
					result = ((OldField != null) && (OldField as TOraDataSetField).Modified);
				}
			}
			else
				if (FieldDesc.DataType == 16)
				{
					if ((FDataSet as TOraDataSet).CachedUpdates)
						result = true;
					else
					{
						OldField = FDataSet.GetField(FieldDesc);
						result = ((OldField != null) && (OldField as TOraReferenceField).Modified);
					}
				}
				else
					if (FieldDesc.DataType == 116)
					{
						// This field is found by name rather than through GetField. It counts as
						// modified when VarEqual finds NewValue and OldValue different, whatever
						// the cached-updates setting.
						OldField = FDataSet.FindField(FieldDesc.Name);
						result = ((OldField != null) && (!MemUtils.VarEqual(OldField.NewValue, OldField.OldValue)));
					}
					else
						result = base.FieldModified(FieldDesc);
			return result;
		}

		public TOraSQLGenerator(TDADataSetService Owner) : base(Owner)
		{
		}

	}

}
