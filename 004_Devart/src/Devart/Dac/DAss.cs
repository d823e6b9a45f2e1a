/*
 * Declares four byte-backed enumerations used across the data-access layer: check modes, loader
 * column data types, conversion result codes and connect-dialog option kinds.
 */
namespace Devart.Dac {
    using System.Data.Common;
    using Borland.Delphi;
    using Borland.Vcl;
    
    
    /// <summary>
    /// cmNone is 0, so a default-initialized field means no check.
    /// </summary>
    public enum TCheckMode : byte {
        
        cmNone = 0,
        
        cmException = 1,
        
        cmRefresh = 2,
    }
    
    public enum TDAColumnDataType : byte {
        
        ctString = 0,
        
        ctDate = 1,
        
        ctInteger = 2,
        
        ctUInteger = 3,
        
        ctFloat = 4,
    }
    
    /// <summary>
    /// csSuccess is 0, so a zero or default value reads as success, while every other member names
    /// one kind of failure or truncation.
    /// </summary>
    public enum TConvertStatus : byte {
        
        csSuccess = 0,
        
        csInvalidIntegerValue = 1,
        
        csInvalidNumericValue = 2,
        
        csInvalidDateTimeValue = 3,
        
        csInvalidBooleanValue = 4,
        
        csInvalidGUIDValue = 5,
        
        csInvalidIntervalValue = 6,
        
        csInvalidDataMapping = 7,
        
        csInvalidBinaryValue = 8,
        
        csValueOutOfRange = 9,
        
        csValueOverflow = 10,
        
        csInvalidValueScale = 11,
        
        csFractionTruncated = 12,
        
        csDataTruncated = 13,
        
        csStringTruncated = 14,
        
        csBinaryTruncated = 15,
    }
    
    /// <summary>
    /// Values run without gaps from 0 to 11, so a byte of 12 or more cast to this type has no named
    /// member.
    /// </summary>
    public enum TConnectDialogOptionKind : byte {
        
        okServer = 0,
        
        okUserName = 1,
        
        okPassword = 2,
        
        okDatabase = 3,
        
        okPort = 4,
        
        okDirect = 5,
        
        okAuthentication = 6,
        
        okRole = 7,
        
        okClientLibrary = 8,
        
        okProtocol = 9,
        
        okSchema = 10,
        
        okHome = 11,
    }
}
