/*
 * Declares loader callbacks: one fills a row's column value by reference and sets an end flag, and
 * one reports percent progress.
 */
namespace Devart.Dac {
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    public delegate void TGetColumnDataEvent(object Sender, TDAColumn Column, int Row, [Borland.Vcl.Variant()] ref object Value, ref bool IsEOF);
    
    public delegate void TLoaderProgressEvent(object Sender, int Percent);
}
