namespace mrFormatReportArray
{
    /// <summary>
    /// The slots of a report's array of cell formats under the names the listing code uses; each
    /// is the slot of the matching cell disposition (TDispositionCelluleType).
    /// </summary>
    public enum TmrFormatIndice : byte
    {
        fhListingLibelle = mrFormatCellule.TDispositionCelluleType.rnpLibelleListing,
        fhListing = mrFormatCellule.TDispositionCelluleType.rnpLigne1Listing,
        fhZebre = mrFormatCellule.TDispositionCelluleType.rnpLigne2Listing,
        fhFiltreSommaireGauche = mrFormatCellule.TDispositionCelluleType.rnpLibelleFiltreRupture,
    }
}
