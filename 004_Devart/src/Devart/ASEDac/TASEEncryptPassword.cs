/*
 * Byte-backed enumeration of three password encryption modes: disable 0, require 1, prefer 2.
 */
namespace Devart.ASEDac {
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    public enum TASEEncryptPassword : byte {
        
        epDisable = 0,
        
        epRequire = 1,
        
        epPrefer = 2,
    }
}
