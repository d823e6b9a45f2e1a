/*
 * Byte-backed application intent: read-write is 0 and is the default, read-only is 1.
 */
namespace Devart.Sdac {
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    public enum TApplicationIntent : byte {
        
        aiReadWrite = 0,
        
        aiReadOnly = 1,
    }
}
