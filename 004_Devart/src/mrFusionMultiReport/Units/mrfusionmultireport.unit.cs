/*
 * Orders records (TmrEnregistrement) and groups (TmrGroupe) when several reports are merged. Each
 * record comparison walks the mrLienVirtuelList of virtual links on Item1's report and finds each
 * linked field's position in mrMultiReport_ChpList1 and mrMultiReport_ChpList2. It compares the
 * two records' values at those positions through TmrChampReport.ClassCompareValeur and stops at
 * the first link that gives a non-zero difference, mapping its sign through that field's sort
 * order. The group comparison reuses the heterogeneous record comparison on each group's first
 * record.
 */
using System;
using mrConstante.Units;
using mrChampReport.Units;

using mrCommun.Units;
using mrJointure.Units;
using mrReport.Units;
using mrMoteurDimension.Units;

using mrChampReport;
using mrJointure;
using mrReport;
using mrMoteurDimension;

namespace mrFusionMultiReport.Units
{
  //type mrFusionMultiReport
  public sealed class mrFusionMultiReport
  {
    /// <summary>
    /// Runs the class constructors of the referenced units before this unit's own initialization,
    /// so their static state, such as mrConstante.cEmpty used by the comparisons, is set before any
    /// comparison can run.
    /// </summary>
    static mrFusionMultiReport()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampReport.Units.mrChampReport).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrMoteurDimension.Units.mrMoteurDimension).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrReport.Units.mrReport).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
      RunInitialization();
    }

    /// <summary>
    /// Takes object parameters so it fits an untyped comparison callback; both arguments are cast
    /// to TmrEnregistrement, so any other type throws InvalidCastException. Only Item1's report
    /// supplies the link list and the two field lists.
    /// </summary>
    public static int CompareEnregistrementFusionMultiReportHomogene(object Item1, object Item2)
    {
      int result;//Variables Locales
      int i, j;
      double l;

      TmrEnregistrement tmrEnregistrement_Item1 = (TmrEnregistrement)Item1;//Variables Locales
      TmrEnregistrement tmrEnregistrement_Item2 = (TmrEnregistrement)Item2;//Variables Locales
      result = 0;

      TmrReport tmrReport_tmrEnregistrement_Item1 = (TmrReport)(TmrReport)tmrEnregistrement_Item1.mrReport;
      TmrLienVirtuelList mrLienVirtuelList = tmrReport_tmrEnregistrement_Item1.mrLienVirtuelList;
      // Links are tried in list order and the first non-zero difference decides, so earlier links
      // take precedence; with an empty link list the result stays 0 and the records count as
      // equal.
      for (int index = 0; index < mrLienVirtuelList.Count; index++)//Boucle For Tantque
      {
        // Each lookup tries the link's mrChamp1 first and falls back to mrChamp2, since either
        // side of the link may be the field held in that list.
        i = tmrReport_tmrEnregistrement_Item1.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[index].mrChamp1);
        if (i == -1)
        {
          i = tmrReport_tmrEnregistrement_Item1.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[index].mrChamp2);
        }

        j = tmrReport_tmrEnregistrement_Item1.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[index].mrChamp1);
        if (j == -1)
        {
          j = tmrReport_tmrEnregistrement_Item1.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[index].mrChamp2);
        }

        // A link whose field is missing from either list counts as equal (l = 0), so the loop goes
        // on to the next link.
        if ((i == -1) || (j == -1))
        {
          l = 0;
        }
        else
        {
          // Both records are read at index i from ChpList1, and j only decides whether the link
          // applies. When both values are null, empty or cEmpty they are passed unchanged;
          // otherwise a cEmpty marker on either side becomes an empty string before comparing.
          if ((string.IsNullOrEmpty(tmrEnregistrement_Item1[i]) || (tmrEnregistrement_Item1[i] == (mrConstante.Units.mrConstante.cEmpty))) && (string.IsNullOrEmpty(tmrEnregistrement_Item2[i]) || (tmrEnregistrement_Item2[i] == (mrConstante.Units.mrConstante.cEmpty))))
          {
            // Item2's value is passed before Item1's, together with the return type and the
            // descending flag of the link's mrChamp1.
            l = TmrChampReport.ClassCompareValeur(TmrChampReport.AggregateInfo.gjd, tmrEnregistrement_Item2[i], tmrEnregistrement_Item1[i], ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).TypeChampRetour, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant);
          }
          else
          {
            string string1_1 = tmrEnregistrement_Item1[i];
            if (string1_1 == (mrConstante.Units.mrConstante.cEmpty))
            {
              string1_1 = "";
            }

            string string2_1 = tmrEnregistrement_Item2[i];
            if (string2_1 == (mrConstante.Units.mrConstante.cEmpty))
            {
              string2_1 = "";
            }

            l = TmrChampReport.ClassCompareValeur(TmrChampReport.AggregateInfo.gjd, string2_1, string1_1, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).TypeChampRetour, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant);
          }
        }

        // Worked example: for an ascending field, l = 3 gives -1 and l = -2 gives 1; for a
        // tDecroissant field the same values give 1 and -1. Either way the loop stops at this
        // link.
        if (l != 0)
        {
          if (l > 0)
          {
            result = Borland.Vcl.Units.Math.IfThen(((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant, 1, (1) * (-1));
            break;
          }
          else 
          {
            if (l < 0)
            {
              result = Borland.Vcl.Units.Math.IfThen(((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant, (1) * (-1), 1);
              break;
            }
            else
            {
              break;
            }
          }


        }
      }


      return result;
    }
    //function CompareEnregistrementFusionMultiReportHomogene

    public static int CompareEnregistrementFusionMultiReportHeterogene(TmrEnregistrement Item1, TmrEnregistrement Item2)
    {
      // Works like the homogeneous comparison, except Item1 is read at position i of
      // mrMultiReport_ChpList1 and Item2 at position j of mrMultiReport_ChpList2, so the two
      // records may hold their fields in different layouts. The parameters are already typed, so
      // no cast is done.
      int result;//Variables Locales
      int i, j;
      double l;

      result = 0;

      TmrReport tmrReport_Item1 = (TmrReport)Item1.mrReport;
      TmrLienVirtuelList mrLienVirtuelList = tmrReport_Item1.mrLienVirtuelList;
      for (int index = 0; index < mrLienVirtuelList.Count; index++)//Boucle For Tantque
      {
        i = tmrReport_Item1.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[index].mrChamp1);
        if (i == -1)
        {
          i = tmrReport_Item1.mrMultiReport_ChpList1.IndexOf(mrLienVirtuelList[index].mrChamp2);
        }

        j = tmrReport_Item1.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[index].mrChamp1);
        if (j == -1)
        {
          j = tmrReport_Item1.mrMultiReport_ChpList2.IndexOf(mrLienVirtuelList[index].mrChamp2);
        }

        if ((i == -1) || (j == -1))
        {
          l = 0;
        }
        else
        {
          // The empty test and cEmpty handling match the homogeneous version, but apply to
          // Item1[i] and Item2[j].
          if ((string.IsNullOrEmpty(Item1[i]) || (Item1[i] == (mrConstante.Units.mrConstante.cEmpty))) && (string.IsNullOrEmpty(Item2[j]) || (Item2[j] == (mrConstante.Units.mrConstante.cEmpty))))
          {
            l = TmrChampReport.ClassCompareValeur(TmrChampReport.AggregateInfo.gjd, Item2[j], Item1[i], ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).TypeChampRetour, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant);
          }
          else
          {
            string string1_1 = Item1[i];
            if (string1_1 == (mrConstante.Units.mrConstante.cEmpty))
            {
              string1_1 = "";
            }

            string string2_1 = Item2[j];
            if (string2_1 == (mrConstante.Units.mrConstante.cEmpty))
            {
              string2_1 = "";
            }

            l = TmrChampReport.ClassCompareValeur(TmrChampReport.AggregateInfo.gjd, string2_1, string1_1, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).TypeChampRetour, ((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant);
          }
        }

        // Same sign mapping as above: with l > 0 the result is 1 only for a descending field, and
        // with l < 0 it is -1 only for a descending field.
        if (l != 0)
        {
          if (l > 0)
          {
            result = Borland.Vcl.Units.Math.IfThen(((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant, 1, (1) * (-1));
            break;
          }
          else
          {
            if (l < 0)
            {
              result = Borland.Vcl.Units.Math.IfThen(((TmrChampReport)mrLienVirtuelList[index].mrChamp1).Tri == mrConstante.TTriType.tDecroissant, (1) * (-1), 1);
              break;
            }
            else
            {
              break;
            }
          }
        }
      }

      return result;
    }
    //function CompareEnregistrementFusionMultiReportHeterogene

    public static int CompareGroupeFusionMultiReport(TmrGroupe Item1, TmrGroupe Item2)
    {
      // Groups are ordered only by their first records, so a group's later records never affect
      // its place.
      int result;//Variables Locales
      result = 0;

      if ((Item1.mrEnregistrementList.Count > 0) && (Item2.mrEnregistrementList.Count > 0))
      {
        result = CompareEnregistrementFusionMultiReportHeterogene(Item1.mrEnregistrementList[0], Item2.mrEnregistrementList[0]);
      }
      else
      {
        // When either group is empty, a test message is shown and the empty group sorts first. An
        // empty Item1 gives -1 even if Item2 is also empty, and an empty Item2 alone gives 1.
        mrCommun.Units.mrCommun.mrShowMessageTest("J\'ai un groupe vide !", false);

        if (Item1.mrEnregistrementList.Count == 0)
        {
          result = (1) * (-1);
        }
        else
        {
          result = 1;
        }
      }

      return result;
    }
    //function CompareGroupeFusionMultiReport

    public static void RunInitialization()
    {
    }

    private static class FusionMultiReportHolder
    {
      private static TmrFusionMultiReport TmrFusionMultiReport;
    }
  }


} //# mrFusionMultiReport.Units
