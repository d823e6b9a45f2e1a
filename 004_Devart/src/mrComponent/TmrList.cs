/*
 * A typed list of TmrComponent items. Its typed indexer and Count hide the base members, and it
 * adds name lookup, unique-name generation and bulk release or deletion. NouveauNom calls GetByNom
 * to test each candidate name. The teardown methods work from the last item down, then free or
 * clear the list.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrResourceString.Units;

namespace mrComponent
{
public partial class TmrList : Borland.Vcl.TList
{
 protected internal TmrComponent GetItem(int Index)
 {
  TmrComponent Result = null;
  Result = (TmrComponent)base[Index];
  return Result;
 }

 [System.Runtime.CompilerServices.IndexerName("Items")]
 [BrowsableAttribute(false)]
 public TmrComponent this[int Index] { get { return GetItem(Index); } }

 /// <summary>
 /// This is virtual, so an override may use aClass. This version ignores it and returns the generic
 /// resource name that NouveauNom uses when no default is given.
 /// </summary>
 protected internal virtual string GetNomParDefaut([DefaultParameterValue(null)]DelphiClassRef aClass)
 {
  string Result = default(string);
  Result = mrResourceString.Units.mrResourceString.rs_Composant;
  return Result;
 }

/// <summary>
/// Releases each item from last to first, then frees the list itself, so the list must not be used
/// afterwards.
/// </summary>
public void Liberer()
{
 Int32 I = 0;
 for (I = this.Count - 1; I >= 0; I--)
 {
  this[I].Liberer();
 }
 Free();
}

 protected internal Int32 GetCount()
 {
  Int32 Result = default(Int32);
  Result = base.Count;
  return Result;
 }

[BrowsableAttribute(false)]

public new Int32 Count
{ get { Int32 tempRetVal = GetCount(); return tempRetVal; } }
public void Supprimer()
{
 // Count is read again on every pass and the last item is always the one targeted. The loop
 // therefore ends only if each item's Supprimer takes that item out of this list.
 while (Count > 0)
 {
  this[Count - 1].Supprimer();
 }
 Free();
}

/// <summary>
/// Empties the list but keeps it alive. Items are deleted or only released depending on
/// aIsSupprimerObjet, and Clear then drops the references.
/// </summary>
public void Vider([Optional, DefaultParameterValue(false)]bool aIsSupprimerObjet)
{
 Int32 I = 0;
 for (I = this.Count - 1; I >= 0; I--)
 {
  if (aIsSupprimerObjet)
  {
   this[I].Supprimer();
  }
  else
  {
   this[I].Liberer();
  }
 }
 Clear();
}

/// <summary>
/// Returns the first name not yet in use, checked case-sensitively. For example, with base "Table"
/// and items "Table" and "Table2", the loop tries "Table", then "Table2", then returns "Table3".
/// With aIsForcer1 the first try is "Table1".
/// </summary>
public string NouveauNom([Optional, DefaultParameterValue(null)]DelphiClassRef aClass, [Optional, DefaultParameterValue("")]string aNomDefaut, [Optional, DefaultParameterValue(false)]bool aIsForcer1)
{
 string Result = default(string);

 Int32 NumGenerique = 0;
 string Nom = default(string);
 string NomSeul = default(string);
 if (string.IsNullOrEmpty(aNomDefaut))
 {
  NomSeul = GetNomParDefaut(aClass);
 }
 else
 {
  NomSeul = aNomDefaut;
 }
 do
 {
  Nom = NomSeul;
  NumGenerique++;
  if (NumGenerique > 1 || aIsForcer1)
  {
   Nom = Nom + SysUtils.IntToStr(NumGenerique);
  }
 }
 while (!(GetByNom(Nom, null, true) == null));
 Result = Nom;
 return Result;
}

/// <summary>
/// Returns the first item whose Nom matches aNom, passing over aObjetExclu, or null if none
/// matches. Case-sensitive matching is ordinal and treats a null name as empty; otherwise SameText
/// is used.
/// </summary>
public TmrComponent GetByNom(string aNom, TmrComponent aObjetExclu, [Optional, DefaultParameterValue(true)]bool aIsCaseSensitive)
{
	TmrComponent Result = default(TmrComponent);
	Int32 Dernier = 0;
	Int32 I = 0;
	Result = null;
	for (Dernier = this.Count - 1; I <= Dernier; I++)
	{
		if (aIsCaseSensitive && string.Equals(this[I].Nom ?? "", aNom ?? "", StringComparison.Ordinal) || 
			!aIsCaseSensitive && 
			SysUtils.SameText(this[I].Nom, aNom))
		{
			if (!object.Equals(this[I], aObjetExclu))
			{
				Result = this[I];
				break;
			}
		}
	}
	return Result;
}

/// <summary>
/// Uses the same matching as GetByNom but has no exclusion, and returns the first position or -1.
/// </summary>
public virtual Int32 IndexOfNom([In] string aNom, [Optional, DefaultParameterValue(true)]bool aIsCaseSensitive)
{
	Int32 Result = -1;
	var Nombre = Count;
	for (Int32 I = 0; I < Nombre; I++)
	{
		if (aIsCaseSensitive && string.Equals(this[I].Nom ?? "", aNom ?? "", StringComparison.Ordinal) || !aIsCaseSensitive && SysUtils.SameText(this[I].Nom, aNom))
		{
			Result = I;
			break;
		}
	}
	return Result;
}

public void Tagguer(Int32 aTag)
{
 Int32 I = 0;
 Int32 Nombre = this.Count;
 for (I = 0; I < Nombre; I++)
 {
  this[I].mrTag = aTag;
 }
}

  public TmrList()
  : base()
  {
  }
}
}
