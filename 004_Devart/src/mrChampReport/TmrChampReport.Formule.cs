/*
 * Builds and inspects the formula text of a report field. GenererTexteFormuleSymbole writes a
 * two-threshold conditional into FTexteFormule. FormuleSQL reads whatever FTexteFormule holds at
 * call time, or delegates to mrChampSource, then substitutes zones, resolves each bracketed field
 * reference and, for spreadsheet calculations, wraps the result as a text literal.
 * RemplirChampSourceUtilise and RemplirNomChampUtilised scan the same bracket references to
 * collect dependencies. IsCalcule decides throughout whether the field's own formula is used or
 * the work goes to its source field.
 */
using System;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using mrConnexion;
using mrReport;
using mrCommun;
using mrConstante;
using mrChamp;
using mrProjet;
using mrModele;
using mrComponent;
using mrChampBI;

namespace mrChampReport
{
    [TUnitNameAttribute("mrChampReport")]
    	public partial class TmrChampReport : mrChampBI.TmrChampBI
	{
/// <summary>
/// Writes FTexteFormule as Begin cond1 Then sym1 ElseIf cond2 Then sym2 Else sym3 End, where the
/// two conditions come from FSymbole1 and FSymbole2 and the three symbols are fixed characters
/// chosen by FSymbole. Nothing is written when FmrChampSymbole is null.
/// </summary>
public void GenererTexteFormuleSymbole() {
  // A non-spreadsheet calculation with no connection fills neither branch, so the delimiters keep
  // DelimiterSet's initial values.
  DelimiterSet DelimTypeRec = new DelimiterSet ();

  if( FmrChampSymbole != null )
    {
      String vValeur;
      // For spreadsheets, text, dates and booleans are quoted and numbers are left bare; for
      // example a text value abc becomes "abc" and 10 stays 10.
      if( CalculSymboleType() == TCalculType.cTableur)
      {
        DelimTypeRec.DelimTexteG="\"";
        DelimTypeRec.DelimTexteD="\"";
        DelimTypeRec.DelimDateG="\"";
        DelimTypeRec.DelimDateD="\"";
        DelimTypeRec.DelimNumG="";
        DelimTypeRec.DelimNumD="";
        DelimTypeRec.DelimBoolG="\"";
        DelimTypeRec.DelimBoolD="\"";
      }
      else
      {
        if( ((TmrReport)base.Owner).GetConnexion() != null )
        {
          DelimTypeRec.DelimTexteG= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimTexteG;
          DelimTypeRec.DelimTexteD= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimTexteD;
          DelimTypeRec.DelimDateG= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimDateG;
          DelimTypeRec.DelimDateD= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimDateD;
          DelimTypeRec.DelimNumG= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimNumG;
          DelimTypeRec.DelimNumD= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimNumD;
          DelimTypeRec.DelimBoolG= ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimBoolG;
          DelimTypeRec.DelimBoolD = ((TmrReport)base.Owner).GetConnexion().SyntaxeSQL.DelimBoolD;
        }
      }
      // An internal calculation ignores the thresholds, and the formula is a single underscore
      // inside text delimiters, such as '_' when the connection uses single quotes.
      if( CalculSymboleType() == TCalculType.cInterne )
      {
          FTexteFormule = DelimTypeRec.DelimTexteG +"_"+ DelimTypeRec.DelimTexteD;
      }
      else
      {
        // The bracketed field name is left as a reference that FormuleSQL's bracket loop resolves
        // later.
        vValeur = "["+FmrChampSymbole.Nom+"]";
        FTexteFormule = BeginCondition(this);
        // NOT( is opened before the range test and closed after it, so a not-between threshold
        // reads NOT(range).
        if( FSymbole1.Operateur == TOperateurAlerte.opaNonComprisEntre )
          FTexteFormule +="NOT(";
        // Both range operators use Valeur1 and Valeur2 as bounds; every other operator compares
        // against Valeur1 alone.
        if( ( FSymbole1.Operateur == TOperateurAlerte.opaComprisEntre ) || ( FSymbole1.Operateur == TOperateurAlerte.opaNonComprisEntre ) )
        {
          FTexteFormule += BetweenCondition(this, vValeur, FormatValueForSql(ref DelimTypeRec, this, FSymbole1.Valeur1), FormatValueForSql(ref DelimTypeRec, this, FSymbole1.Valeur2));
        }
        else
        {
          // Example: opaSuperieurA with Valeur1 10 on a spreadsheet gives [Nom] > 10. An operator
          // outside these six adds no field or comparator before the value.
          switch( FSymbole1.Operateur )
          {
            case TOperateurAlerte.opaEgalA: FTexteFormule = FTexteFormule + vValeur + " = ";break;
            case TOperateurAlerte.opaDifferentDe:FTexteFormule = FTexteFormule + vValeur + " <> ";break;
            case TOperateurAlerte.opaSuperieurA:FTexteFormule = FTexteFormule + vValeur + " > ";break;
            case TOperateurAlerte.opaSuperieurOuEgalA:FTexteFormule = FTexteFormule + vValeur + " >= ";break;
            case TOperateurAlerte.opaInferieurA :FTexteFormule = FTexteFormule + vValeur + " < ";break;
            case TOperateurAlerte.opaInferieurOuEgalA:FTexteFormule = FTexteFormule + vValeur + " <= ";break;
          }
          FTexteFormule += FormatValueForSql(ref DelimTypeRec, this, FSymbole1.Valeur1);
        }
        if( FSymbole1.Operateur == TOperateurAlerte.opaNonComprisEntre )
          FTexteFormule +=")";
        FTexteFormule+= ThenSeparator(this);
        // The first branch's result character depends on the symbol set; a FSymbole outside the
        // three cases adds nothing here.
        switch( FSymbole )
        {
          case TSymbole.sSmiley:FTexteFormule = FTexteFormule + DelimTypeRec.DelimTexteG +"J"+ DelimTypeRec.DelimTexteD;break;
          case TSymbole.sFleche:FTexteFormule = FTexteFormule + DelimTypeRec.DelimTexteG +"æ"+ DelimTypeRec.DelimTexteD;break;
          case TSymbole.sFeu:FTexteFormule = FTexteFormule + DelimTypeRec.DelimTexteG +"Å"+ DelimTypeRec.DelimTexteD;break;
        }
        // The second threshold is built exactly like the first, but from FSymbole2.
        FTexteFormule+= ElseIfSeparator(this);
        if( FSymbole2.Operateur == TOperateurAlerte.opaNonComprisEntre )
          FTexteFormule +="NOT(";
        if( ( FSymbole2.Operateur == TOperateurAlerte.opaComprisEntre ) || ( FSymbole2.Operateur == TOperateurAlerte.opaNonComprisEntre ) )
        {
          FTexteFormule += BetweenCondition(this, vValeur, FormatValueForSql(ref DelimTypeRec, this, FSymbole2.Valeur1), FormatValueForSql(ref DelimTypeRec, this, FSymbole2.Valeur2));
        }
        else
        {
          switch( FSymbole2.Operateur )
          {
            case TOperateurAlerte.opaEgalA: FTexteFormule = FTexteFormule + vValeur + " = ";break;
            case TOperateurAlerte.opaDifferentDe:FTexteFormule = FTexteFormule + vValeur + " <> ";break;
            case TOperateurAlerte.opaSuperieurA:FTexteFormule = FTexteFormule + vValeur + " > ";break;
            case TOperateurAlerte.opaSuperieurOuEgalA:FTexteFormule = FTexteFormule + vValeur + " >= ";break;
            case TOperateurAlerte.opaInferieurA :FTexteFormule = FTexteFormule + vValeur + " < ";break;
            case TOperateurAlerte.opaInferieurOuEgalA:FTexteFormule = FTexteFormule + vValeur + " <= ";break;
          }
          FTexteFormule += FormatValueForSql(ref DelimTypeRec, this, FSymbole2.Valeur1);
        }
        if( FSymbole2.Operateur == TOperateurAlerte.opaNonComprisEntre )
          FTexteFormule +=")";
        FTexteFormule+= ThenSeparator(this);
        switch( FSymbole )
        {
         case TSymbole.sSmiley:FTexteFormule = FTexteFormule  + DelimTypeRec.DelimTexteG +"L"+ DelimTypeRec.DelimTexteD;break;
         case TSymbole.sFleche:FTexteFormule = FTexteFormule  + DelimTypeRec.DelimTexteG +"è"+ DelimTypeRec.DelimTexteD;break;
         // For this symbol set the middle character depends on which spreadsheet QuelTableur
         // reports.
         case TSymbole.sFeu:FTexteFormule = FTexteFormule  + DelimTypeRec.DelimTexteG + StrUtils.IfThen( global::mrFormatCellule.Units.mrFormatCellule.QuelTableur() ==  TTableurType.tExcel,"˜", "Â" )+ DelimTypeRec.DelimTexteD;break;
        }
        // The else branch covers values that match neither threshold.
        FTexteFormule+= ElseSeparator(this);
        switch( FSymbole )
        {
          case TSymbole.sSmiley:FTexteFormule = FTexteFormule +  DelimTypeRec.DelimTexteG +"K"+ DelimTypeRec.DelimTexteD;break;
          case TSymbole.sFleche:FTexteFormule = FTexteFormule +  DelimTypeRec.DelimTexteG +"â"+ DelimTypeRec.DelimTexteD;break;
          case TSymbole.sFeu:FTexteFormule = FTexteFormule +  DelimTypeRec.DelimTexteG +"Ã"+ DelimTypeRec.DelimTexteD;break;
        }
        FTexteFormule+= EndCondition(this);
      }
    }
}

/// <summary>
/// Returns the field's expression. Delegated fields return their source's formula, internal ones a
/// literal, and calculated ones their resolved formula text. A coefficient and an aggregation may
/// then be applied on top of any of these.
/// </summary>
public override string FormuleSQL(bool aIsAvecAgregation = false, bool aIsFiltreDeleteInsertSuppression = false, int aFormuleRC_DecalageIndicEnAmont = 1, TCompterCachedEntre aCompterCachedEntre = null, int aIndex = 0)
{
string Result;
Int32 vBoucle = 0;
int vLongueur;
String vNom;
// Bundles the call parameters and the owning report so that ResolveChampFormule receives them in
// one reference argument.
FormulaRcState vRcState = new FormulaRcState();
TSyntaxeSQL vvv1;
TSyntaxeSQL vvv2;
TSyntaxeSQL vvv3;
TSyntaxeSQL vvv4;

string gStr1; string gStr2; string gStr3; string gStr4;

vRcState.aIndex = aIndex;
vRcState.aCompterCachedEntre = aCompterCachedEntre;
vRcState.aFormuleRC_DecalageIndicEnAmont = aFormuleRC_DecalageIndicEnAmont;
vRcState.aIsFiltreDeleteInsertSuppression = aIsFiltreDeleteInsertSuppression;
Result = "";
vRcState.Report =  ( ( TmrReport ) base.Owner );

// Without its own calculation the field delegates: to its direct source while the model loads,
// otherwise to the source's own source, or to the source itself if it is database-calculated. Any
// other source kind raises.
if( ! IsCalcule(false) )
{
  if( vRcState.Report.mrModele.IsChargement )
  {
    // Aggregation is passed as false because it is applied once, at the end of this method.
    Result  = mrChampSource.FormuleSQL(false, vRcState.aIsFiltreDeleteInsertSuppression, vRcState.aFormuleRC_DecalageIndicEnAmont, vRcState.aCompterCachedEntre, vRcState.aIndex);
  }
  else if( ( ( TmrChampBI )   (   mrChampSource ) ).mrChampSource != null )
  {
    Result  = ( ( TmrChampBI )   (   mrChampSource ) ).mrChampSource.FormuleSQL(false, vRcState.aIsFiltreDeleteInsertSuppression, vRcState.aFormuleRC_DecalageIndicEnAmont, vRcState.aCompterCachedEntre, vRcState.aIndex);
  }
  else if( ( ( TmrChampBI )   (   mrChampSource ) ).CalculType ==  TCalculType.cBDD )
  {
    Result = mrChampSource.FormuleSQL(false, vRcState.aIsFiltreDeleteInsertSuppression, vRcState.aFormuleRC_DecalageIndicEnAmont, vRcState.aCompterCachedEntre, vRcState.aIndex);
  }
  else
  {
    throw new Exception(SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { FNom } ));
  }
}
else if( FCalculType == TCalculType.cInterne )
{
  gStr1 = "";
  gStr2 = "INTERNAL";
  gStr3 = "";
  if( vRcState.Report.GetConnexion() != null )
  {
    vvv1 = vRcState.Report.GetConnexion().SyntaxeSQL;
    gStr1 = vvv1.DelimTexteG;
    vvv2 = vRcState.Report.GetConnexion().SyntaxeSQL;
    gStr3 = vvv2.DelimTexteD;
  }
  Result = gStr1 + gStr2 + gStr3;
}
else
{
  // With a multi-query model and a source field that is itself calculated, the source's formula
  // text is used instead of this field's.
  if( ( vRcState.Report.mrModele != null )
    && ( vRcState.Report.mrModele.IsMultiRequete )
    && ( ! IsCalcule(true) )
    && ( IsCalcule(false) ) )
  {
    Result = ((TmrChampBI)(object)mrChampSource).TexteFormule;
  }
  else
  {
    Result = FTexteFormule;
  }
  // Zone and variable placeholders are replaced by their values. Symbol formulas use the symbol
  // calculation type and the real return type, and other formulas use FCalculType with a text
  // type.
  if( ( IsCalculeAvecZone() )
    || ( IsCalculeAvecVariable() ) )
  {
    if( FIsSymbole )
    {
      Result = ClassRemplacerZoneParValeur( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, vRcState.Report.GetConnexion(), Result, FValeurZoneList, CalculSymboleType(), false, true, GetTypeChampRetour() );
    }
    else
    {
      Result = ClassRemplacerZoneParValeur( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, vRcState.Report.GetConnexion(), Result, FValeurZoneList, FCalculType, false, false, TChampType.ftmrTexte );
    }
  }

  // Positions are 1-based and -1 means not found, so Result[vLongueur-2] is the character just
  // before the "[".
  vLongueur = mrCommun.Units.mrCommun.PositionCaractere(Result, '[' , 1, 0, 1);
  if( vLongueur != -1 )
  {
    do
    {
    // In a spreadsheet formula, R or C right before "[" marks a relative cell offset such as
    // R[-1]C[2], not a field. Its brackets are swapped for placeholder tokens so the scan moves
    // past them, and they are restored after the loop.
    if( ( FCalculType == TCalculType.cTableur ) &&  ( vLongueur > 1 ) 
      &&  ( ( Result[vLongueur-2] == 'C') || ( Result[vLongueur-2] == 'R') || ( Result[vLongueur-2] == 'c') || ( Result[vLongueur-2] == 'r') ) )
    {
         Result = SysUtils.StringReplace(  Result, "[", FormulaSyntax.cCrochetOuvrant, ((TReplaceFlags)0) );
         Result = SysUtils.StringReplace(  Result, "]", FormulaSyntax.cCrochetFermant, ((TReplaceFlags)0) );
         vLongueur = mrCommun.Units.mrCommun.PositionCaractere(Result, '[' , 1, 0, 1);
    }
    else
    {
     // Example: for "[Prix]*2", "[" is at 1 and "]" at 6, so vBoucle = 6-1-1 = 4. The name is
     // MidStr(2,4) = "Prix", and "[Prix]" (MidStr(1,6)) is replaced by the resolved name.
     vBoucle = mrCommun.Units.mrCommun.PositionCaractere(Result, ']' , 1, 0, 1) - vLongueur - 1;
     vNom = ResolveChampFormule(ref vRcState, this, StrUtils.MidStr(Result, vLongueur + 1, vBoucle), FAgregationFormule == TAgregationFormuleType.afChamp);
     Result = SysUtils.StringReplace(  Result,  StrUtils.MidStr(Result, vLongueur, vBoucle + 2 ), vNom, ((TReplaceFlags)2));
    }
    // Each pass removes or masks the first bracket, so searching again from the start moves
    // forward until no "[" is left.
    vLongueur = mrCommun.Units.mrCommun.PositionCaractere(Result, '[' , 1, 0, 1);
    }
    while( vLongueur != -1 );
  }
  // The spreadsheet formula is stored with a leading "=" as the field's text value, then returned
  // as a text literal for the query.
  if( FCalculType == TCalculType.cTableur )
  {
    Result = SysUtils.StringReplace(  Result,  FormulaSyntax.cCrochetOuvrant,  "[", ((TReplaceFlags)1));
    Result = SysUtils.StringReplace(  Result,  FormulaSyntax.cCrochetFermant,  "]", ((TReplaceFlags)1));
    SetValeurTexte("="+  Result);
    if( vRcState.Report.GetConnexion() != null )
    {
      // Embedded double quotes are doubled when they are also the text delimiter. For example
      // IF(A>1,"x","y") becomes "=IF(A>1,""x"",""y"")".
      if( vRcState.Report.GetConnexion().SyntaxeSQL.DelimTexteG == "\"" )
        Result = SysUtils.StringReplace(   Result,  "\"",  "\"\"", ((TReplaceFlags)1));

      vvv3 = vRcState.Report.GetConnexion().SyntaxeSQL;
      gStr1 = vvv3.DelimTexteG;
      gStr2 = "=";
      gStr3 = Result;
      vvv4 = vRcState.Report.GetConnexion().SyntaxeSQL;
      gStr4 = gStr1 + gStr2 + gStr3 + vvv4.DelimTexteD;
      Result = gStr4;
    }
    else
    {
      Result = "=" + Result;
    }
  }
}

// The coefficient multiplies the whole expression; for example a coefficient of 2 turns X into
// 2*(X).
if( GetIsAfficherCoeff() )
{
   Result = Coefficient+ "*("+Result+")";
}
// Aggregation is never applied to internal calculations. Delegated fields are aggregated as a
// whole, and calculated fields only in afFormule mode, because afChamp mode was passed to
// ResolveChampFormule while each reference was resolved.
if( ( aIsAvecAgregation ) && ( CalculType != TCalculType.cInterne ) )
{
  if( (!IsCalcule(false)) || (FAgregationFormule == TAgregationFormuleType.afFormule))
  {
    Result = ClassAjouterAgregation( Borland.Delphi.Units.System.GetMetaFromObject(this) as mrChamp.TmrChamp.FieldFactory, Result, FAgregation, false );
  }
}
return Result;
}

/// <summary>
/// Follows the same delegation chain as FormuleSQL. A field with its own calculation always reports
/// true, and a source field with internal or spreadsheet calculation and no source of its own
/// raises.
/// </summary>
public override bool IsFormuleSQLCalculed()
{
bool Result = false;

if( ! IsCalcule(false) )
{
  if( ((TmrReport)base.Owner).IsMultiReport )
  {
    Result = mrChampSource.IsFormuleSQLCalculed();
  }
  else if( ((TmrReport)base.Owner).mrModele.IsChargement )
  {
    Result = mrChampSource.IsFormuleSQLCalculed();
  }
  else if( ( ( TmrChampBI )   (   mrChampSource) ).mrChampSource != null )
  {
    Result = ((TmrChampBI)( mrChampSource )).mrChampSource.IsFormuleSQLCalculed();
  }
  else
  {
    switch( ( ( TmrChampBI )   (   mrChampSource) ).CalculType )
    {
        case TCalculType.cInterne:case TCalculType.cTableur:throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { FNom }));
    }
    Result = mrChampSource.IsFormuleSQLCalculed();
  }
}
else
{
  Result = true;
}
return Result;
}

/// <summary>
/// Adds to aChampList the fields this field's value ultimately depends on. It either follows the
/// source field or walks every bracketed reference in FTexteFormule, recursing into calculated
/// report fields.
/// </summary>
public override void  RemplirChampSourceUtilise(  mrChamp.TmrChampList aChampList,  bool aIsExclureAgreged,  bool aIsPourTable)
{
int vBoucle = 0, vLongueur;
TmrChamp vChamp;
String vchaine;
String vNom;
ChampListHolder vChampListHolder = new ChampListHolder();

vChampListHolder.aChampList = aChampList;
// IsCalcule(true) is false exactly when mrChampSource is set, so this branch handles delegated
// fields.
if( !IsCalcule(true) )
{
  if( ( ( TmrChampBI )   mrChampSource ).mrChampSource != null )
  {
    AddChampToList( ref vChampListHolder, ( ( TmrChampBI )   mrChampSource).mrChampSource );
  }
  else
  {

    switch( ( ( TmrChampBI )   mrChampSource ).CalculType )
    {
      case TCalculType.cInterne:case TCalculType.cTableur:throw new Exception(SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { mrChampSource.Nom } ));
    }
    ( ( TmrChampBI )   mrChampSource ).RemplirChampSourceUtilise( vChampListHolder.aChampList, aIsExclureAgreged, aIsPourTable );
  }
}
else
{
 vchaine = FTexteFormule;
  vLongueur = mrCommun.Units.mrCommun.PositionCaractere(vchaine, '[' , 1, 0, 1);
  if( vLongueur != -1 )
   {
    do
     {
      vBoucle = mrCommun.Units.mrCommun.PositionCaractere(vchaine, ']' , 1, 0, 1) - vLongueur - 1;
      // R/C cell offsets in spreadsheet formulas are not checked but are still removed below using
      // the same span.
      if( !( ( FCalculType == TCalculType.cTableur ) &&  ( vLongueur > 1 ) 
        &&  ( vchaine[vLongueur-2] == 'C' || vchaine[vLongueur-2] == 'R' || vchaine[vLongueur-2] == 'c' || vchaine[vLongueur-2] == 'r') ) )
       {
       vNom = StrUtils.MidStr(vchaine, vLongueur + 1, vBoucle);
       vChamp = FindChampByName(this, vNom);
       // The checks run in order: a cycle (the referenced report field already uses this one), a
       // reference to itself, then an unknown name, each raising a formatted error.
       if( ( vChamp != null ) && ( ( vChamp ) is TmrChampReport )
        && ( ( ( TmrChampReport )   vChamp ).IsUtilise(this, true) ) )
       {
         throw new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChpRecursif, new object[] { GetNom(), vChamp.Nom } ));
       }
      if( vChamp == this )
      {
      	throw(new Exception(SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ChampUtiliseLuiMeme, new object[] { FNom } ) ));
      }
      if( vChamp == null )
      {
        throw(new Exception(SysUtils.Format( mrResourceString.Units.mrResourceString.rs_ErrChampIntrouvableDansChampCalcule, new object[] { FNom, StrUtils.MidStr(vchaine, vLongueur + 1, vBoucle) } ) ));
      }
      if( ( ( vChamp ) is TmrChampReport ) )
      {
        ( ( TmrChampReport )   vChamp ).RemplirChampSourceUtilise(vChampListHolder.aChampList,  aIsExclureAgreged, aIsPourTable);
      }
      else if( !( ( vChamp ) is TmrChampBI ) )
      {
        			AddChampToList( ref vChampListHolder, vChamp );
      }
      else if( ( (   ( TmrChampBI ) vChamp ) ).mrChampSource != null )
      {
      				AddChampToList( ref vChampListHolder, ( ( TmrChampBI )   vChamp ).mrChampSource );
      }
      else if( vChamp.IsChampSource() )
      {
      		AddChampToList( ref vChampListHolder, vChamp );
      }
      else if( ( ( TmrChampBI )   vChamp ).CalculType ==  TCalculType.cBDD )
      {
      				( ( TmrChampBI )   vChamp ).RemplirChampSourceUtilise( vChampListHolder.aChampList, aIsExclureAgreged, aIsPourTable );
      }
      else if( ( ( ( TmrChampBI )   vChamp ).CalculType ==  TCalculType.cInterne ) || ( ( ( TmrChampBI )   vChamp ).CalculType ==  TCalculType.cTableur ) )
      {
        throw(new Exception(SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ChampTransformeInterditModSsChargement, new object[] { vChamp.Nom } ) ));
      }
       }
      // The reference is removed from the working copy rather than skipped, so each pass finds the
      // next "[" at the start and the loop ends once no bracket is left, or at a "[" that no "]"
      // closes.
      if( vBoucle < 0 ) break;
      vchaine = SysUtils.StringReplace(   vchaine,  StrUtils.MidStr(vchaine, vLongueur, vBoucle + 2 ), "", ((TReplaceFlags)2));
        vLongueur = mrCommun.Units.mrCommun.PositionCaractere(vchaine, '[' , 1, 0, 1);
      }
      while( vLongueur != -1 );
    }
  }
}

/// <summary>
/// Appends to aNomChampList the bare names of the bracketed references in TexteFormule, without
/// resolving them.
/// </summary>
public void RemplirNomChampUtilised( TStringList aNomChampList)
{
  int vBoucle, vLongueur;
  String vNom;
  String vchaine;

  vchaine = TexteFormule;

  vLongueur = mrCommun.Units.mrCommun.PositionCaractere(vchaine, '[' , 1, 0, 1);
  if( vLongueur != -1 )
   {
  do
   {
    vBoucle =  mrCommun.Units.mrCommun.PositionCaractere(vchaine, ']' , 1, 0, 1) - vLongueur - 1;
    // For an R/C cell offset the bracket pair is stripped and the offset text stays. The search
    // then restarts.
    if( ( CalculType == TCalculType.cTableur ) &&  ( vLongueur > 1 ) 
        &&  ( ( vchaine[vLongueur-2] == 'C') || ( vchaine[vLongueur-2] == 'R') || ( vchaine[vLongueur-2] == 'c') || ( vchaine[vLongueur-2] == 'r') ) )
     {
         vchaine = SysUtils.StringReplace(  vchaine,  "[", "", ((TReplaceFlags)0) );
         vchaine = SysUtils.StringReplace(  vchaine,  "]", "", ((TReplaceFlags)0) );
         vLongueur = mrCommun.Units.mrCommun.PositionCaractere(vchaine, '[' , 1, 0, 1);
     }
    else
     {
    // A missing "]", or one before the "[", gives a negative length and ends the scan.
    if( vBoucle < 0 ) break;
    vNom = StrUtils.MidStr(vchaine, vLongueur, vBoucle + 2 );
    vchaine = SysUtils.StringReplace(  vchaine,  vNom, "", ((TReplaceFlags)2));
    // Strips the brackets: "[Prix]" gives "Prix".
    aNomChampList.Add(StrUtils.MidStr(vNom, 2, vNom.Length - 2));
    vLongueur = mrCommun.Units.mrCommun.PositionCaractere(vchaine, '[' , 1, 0, 1);
     }
  }
  while( vLongueur != -1 );
  }
}

/// <summary>
/// Counts zones case-insensitively. Each pass removes one "{name" and adds one while
/// ClassIsFormulePossedeName still finds a zone, so "{Name:A}+{name:B}" gives 2.
/// </summary>
public int CountZoneDansFormule()
{
int Result;
string vchaine;
vchaine = SysUtils.LowerCase(  FTexteFormule );
Result = 0;
while( ClassIsFormulePossedeName( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, vchaine ) )
{
 vchaine = SysUtils.StringReplace(  vchaine,  "{name", "", ((TReplaceFlags)0));
 Result = Result + 1;
}
return Result;
}

/// <summary>
/// Returns the trimmed text between ":" and "}" of the zero-based aIndex-th zone; for example
/// "{name: Ville }" at index 0 gives Ville. The bound check runs only when GLOBAL_TEST is set.
/// </summary>
public string GetZoneDsFormule(int aIndex)
{
int vDebut = 1;
int vPosNom;
int vFin;
int vEgale;
if( mrConstante.Units.mrConstante.GLOBAL_TEST && (  aIndex > CountZoneDansFormule() - 1 ) )
   {
    throw new Exception("ZoneDsFormule["+  SysUtils.IntToStr(aIndex) +"] : Index Hors Limite");
   }
// The loop runs aIndex+1 times, and each pass starts searching just after the previous "}".
// Lowercasing keeps lengths, so the positions match the original text.
do
{
  vPosNom = StrUtils.PosEx("{name",  SysUtils.LowerCase(  FTexteFormule ), vDebut);
  vEgale = StrUtils.PosEx(":",  FTexteFormule,  vPosNom);
  vFin = StrUtils.PosEx("}",  SysUtils.LowerCase(  FTexteFormule ), vDebut);
 vDebut = vFin + 1 ;
 aIndex = aIndex - 1;
}
while( aIndex != - 1 );
return SysUtils.Trim(   StrUtils.MidStr(  FTexteFormule , vEgale + 1, vFin - vEgale - 1));
}

/// <summary>
/// Unchecked fields and symbol fields are never offered as formula candidates; every other case is
/// decided by the base class.
/// </summary>
public override bool IsFormulePossible()
{
bool Result;
if( !IsChecked )
{
  Result = false;
}
else if( FIsSymbole )
{
    Result = false;
}
else
{
      Result = base.IsFormulePossible();
}
return Result;
}

/// <summary>
/// Returns the formula text with zones and variables replaced when it has any, otherwise the raw
/// formula text. Symbol formulas here use FCalculType, not the symbol calculation type.
/// </summary>
public override string GetTexteFormuleInterprete()
{
string Result;
if( ( IsCalculeAvecZone() )
  || ( IsCalculeAvecVariable() ) )
{
  if( FIsSymbole )
  {
    Result = ClassRemplacerZoneParValeur( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, ( ( TmrReport )   Owner ).GetConnexion(), GetTexteFormule(), FValeurZoneList, FCalculType, false, true, GetTypeChampRetour());
  }
  else
  {
    Result = ClassRemplacerZoneParValeur( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, ( ( TmrReport )   Owner ).GetConnexion(), GetTexteFormule(), FValeurZoneList, FCalculType, false, false, TChampType.ftmrTexte);
  }
}
else
{
  Result = GetTexteFormule();
}
return Result;
}

/// <summary>
/// Builds the identifier once and caches it. It is the SQL alias, plus a suffix for the field's
/// function, plus the field's index in List; for example alias CA, column, index 3 gives CA_CO3.
/// </summary>
public string UniqueID()
{
String Result;
if (SysUtils.CompareStr( FUniqueID, "")==0)
{
  FUniqueID = AliasSQL;
  switch( FFonction )
  { 
    case TFonctionType.fLigne:FUniqueID = FUniqueID +"_LI"; break;
    case TFonctionType.fColonne:FUniqueID = FUniqueID +"_CO"; break;
    case TFonctionType.fIndicateur:FUniqueID = FUniqueID +"_IN"; break;
    case TFonctionType.fListing:FUniqueID = FUniqueID +"_LG"; break;
    case TFonctionType.fRupture:FUniqueID = FUniqueID +"_RU"; break;
    case TFonctionType.fCondition:case TFonctionType.fConditionMemorise:case TFonctionType.fConditionTri:FUniqueID = FUniqueID +"_CD"; break;
    case TFonctionType.fSeuilCouleur:FUniqueID = FUniqueID +"_SC"; break;
  }
  if( List != null )
  {
    FUniqueID = FUniqueID+ SysUtils.IntToStr(List.IndexOf( this));
  }
}
Result = FUniqueID;
return Result;
}
/// <summary>
/// Reaches the project as the owner of the owning report.
/// </summary>
public override TmrComponent GetProjet()
{
TmrComponent Result = ( ( TmrProjet )   ( ( TmrReport )   Owner ).Owner );
return Result;
}

public override TmrComponent GetModele()
{
TmrComponent Result = ( ( TmrReport )   Owner ).mrModele;
return Result;
}

/// <summary>
/// True when there is no source field. With aIsUniqueCalculDansReport set, any source makes it
/// false. Otherwise it is true only if the source is not database-calculated and is owned by a
/// model that is not loading.
/// </summary>
public bool IsCalcule(bool aIsUniqueCalculDansReport)
{
bool Result;

if( mrChampSource == null )
{
  Result = true;
}
else if( aIsUniqueCalculDansReport )
{
  Result = false;
}
else
{
  Result = ( ( TmrChampBI )   ( mrChampSource) ).CalculType != TCalculType.cBDD && ( ( mrChampSource.Owner) is TmrModele) && ! ( ( TmrModele )   (mrChampSource.Owner) ).IsChargement;
}
return Result;
}

/// <summary>
/// True when percentage, cumulative or variation mode differs from the plain value mode, or when
/// the field is calculated.
/// </summary>
public bool IsBasedSurOperationCenter()
{
bool Result;

Result =  Pourcentage.Mode != mrConstante.TOperationIndicateurType.aValeur 
  || Cumul.Mode != mrConstante.TOperationIndicateurType.aValeur 
  || DifferenceVariation.Mode != mrConstante.TOperationIndicateurType.aValeur 
  || IsCalcule(false);

return Result;
}


/// <summary>
/// True only for calculated fields whose formula text contains a zone.
/// </summary>
public bool IsCalculeAvecZone()
{
bool Result;
Result =  IsCalcule(false) && ClassIsFormulePossedeName( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, FTexteFormule);
return Result;
}

/// <summary>
/// True for checked podium fields whose podium value contains a zone.
/// </summary>
public bool IsPodiumAvecZone()
{
bool Result;
Result =  FIsChecked && FIsPodium && ClassIsFormulePossedeName( Borland.Delphi.Units.System.GetMetaFromObject(this) as TmrChampReport.AggregateInfo, FPodium.Valeur);
return Result;
}

	}
}
