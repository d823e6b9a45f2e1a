/*
 * Wraps an XMLTYPE object and keeps its text in an unmanaged, null-terminated ANSI buffer,
 * CacheValue, next to the native instance, FInstance. Text comes in through SetAsString or
 * LoadFromStream, or through ReadXML, which pulls it from the native instance in pieces over an
 * OCI stream. AllocObject turns cached text into a native instance on demand: through a temporary
 * CLOB above 4000 characters, otherwise through an OCI string. Extract, Transform, GetSchema,
 * Validate, Exists and IsSchemaBased call AllocObject first and then work on FInstance. A result
 * document gets its instance and indicator set directly, and its cached text stays empty until
 * ReadXML is called on it.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Resources;
using Borland.Vcl;
using Borland.Delphi;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
using Borland.Delphi.Units;
using static Devart.Odac.Units.OraCall;

namespace Devart.Odac 
{
[TUnitNameAttribute("Devart.Odac.OraObjects")]
public class TOraXML : TOraObject
{	
  #region Members

  /// <summary>
  /// Zero whenever no stream is open; CreateXMLStream and FreeXMLStream test it to avoid opening
  /// twice or closing nothing.
  /// </summary>
  internal IntPtr phOCIDescriptor;   // OCIStream
  /// <summary>
  /// Zero means null for GetIsNull, so a native instance without cached text still reads as null.
  /// </summary>
  internal IntPtr CacheValue;
  /// <summary>
  /// Written as -1 at construction and by SetIsNull, and as 0 after the indicator is fetched when
  /// OCIVersion &gt;= 10102; GetIndicatorPtr switches on it.
  /// </summary>
  internal IntPtr LocalIndicator;
  /// <summary>
  /// Holds LocalIndicator's address, so it can be handed out where a pointer to an indicator
  /// pointer is expected.
  /// </summary>
  internal IntPtr LocalIndicatorPtr;

  #endregion
  #region Private methods

  /// <summary>
  /// If OCIPStreamFromXMLType fails, the descriptor is freed and reset to zero before rethrowing,
  /// so a later call allocates afresh instead of reusing a half-built stream.
  /// </summary>
  internal void CreateXMLStream()
  {
    if (phOCIDescriptor == IntPtr.Zero)
    {
      CheckAlloc(true);
      Check(OCIDescriptorAlloc.Invoke(FOCIEnv, ref phOCIDescriptor, 74, 0, IntPtr.Zero));
      try
      {
        Check(OCIPStreamFromXMLType.Invoke(FOCIError, phOCIDescriptor, FInstance, 0));
      }
      catch
      {
        Check(OCIDescriptorFree.Invoke(phOCIDescriptor, 74));
        phOCIDescriptor = IntPtr.Zero;
        throw;
      }
    }
  }

  /// <summary>
  /// Besides closing and freeing the stream, this marks the instance native and passes it to
  /// base.FreeObject(true); none of this happens when no stream is open.
  /// </summary>
  internal void FreeXMLStream()
  {
    if (phOCIDescriptor != IntPtr.Zero)
    {
      Check(OCIPStreamClose.Invoke(FOCIError, phOCIDescriptor));
      Check(OCIDescriptorFree.Invoke(phOCIDescriptor, 74));
      phOCIDescriptor = IntPtr.Zero;
      FNativeInstance = true;
      base.FreeObject(true);
    }
  }

  internal string GetAsString()
  {
    string res = "";
    if (CacheValue != IntPtr.Zero)
      res = Marshal.PtrToStringAnsi(CacheValue);
    else
      res = "";
    return res;
  }

  /// <summary>
  /// Drops the current instance and text first, so null or empty input leaves the object null. The
  /// buffer is Value.Length + 1 bytes with the terminator at Value.Length: "abc" gives 4 bytes,
  /// with text in bytes 0–2 and a zero in byte 3.
  /// </summary>
  internal void SetAsString(string Value)
  {
    CheckType();
    FreeObject(true);
    if (!string.IsNullOrEmpty(Value))
    {
      CacheValue = Marshal.AllocHGlobal((Value != null ? Value.Length : 0) + 1);
      IntPtr AnsiValue = Marshal.StringToHGlobalAnsi(Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(Value)));
      MemUtils.StrCopy(CacheValue, AnsiValue);
      Marshal.FreeHGlobal(AnsiValue);
      Marshal.WriteByte(CacheValue, Value != null ? Value.Length : 0, 0);
    }
  }
  
  /// <summary>
  /// True only when LocalIndicator is nonzero and the base also reports null; Read and ReadXML skip
  /// streaming when it holds.
  /// </summary>
  internal Boolean ObjectIsNull()
  {
    Boolean res = ((Marshal.ReadInt16(LocalIndicator) != 0) && base.GetIsNull());

    return res;
  }
  
  #endregion
  #region Methods

  /// <summary>
  /// Closes any open stream before opening one, so reading runs on a newly opened stream rather
  /// than continuing an earlier one.
  /// </summary>
  internal void StartRead()
  {
    FreeXMLStream();
    CreateXMLStream();
  }
  /// <summary>
  /// Returns 0 without touching Dest for a null object. Count is widened to long because
  /// OCIPStreamRead takes it by reference and writes back the number of bytes actually read.
  /// </summary>
  internal uint Read(uint Count, IntPtr Dest)
  {
    uint res = 0;
    if (!ObjectIsNull())
    {
      CreateXMLStream();
      long l = Count;
      Check(OCIPStreamRead.Invoke(FOCIError, phOCIDescriptor, Dest, ref l, 0));
      res = (uint)l;
    }
    return res;
  }
  #endregion
  
  #region Property handlers

  protected internal override Boolean GetIsNull()
  {
    Boolean res = CacheValue == IntPtr.Zero;
  
    return res;
  }
  
  /// <summary>
  /// Value is not consulted: every call releases the objects, writes -1 to the indicator and frees
  /// the cached text.
  /// </summary>
  protected internal override void SetIsNull(Boolean Value)
  {
    FreeObjects();
    Marshal.WriteInt16(LocalIndicator, -1);
    if (CacheValue != IntPtr.Zero) 
    {
      Marshal.FreeHGlobal(CacheValue);
      CacheValue = IntPtr.Zero;
    }
  }

  /// <summary>
  /// Hands out LocalIndicatorPtr only while LocalIndicator is 0; otherwise defers to the base.
  /// </summary>
  protected internal override IntPtr GetIndicatorPtr()
  {
    IntPtr res;
    if (Marshal.ReadInt16(LocalIndicator) == 0)
      res = LocalIndicatorPtr;
    else
      res = base.GetIndicatorPtr();

    return res;
  }
  
  #endregion
  #region Service routines

  /// <summary>
  /// With no type set, resolves SYS.XMLTYPE from the shared registry and creates it only when the
  /// lookup fails or the registry is absent. A type that is already set must have DataType 116, or
  /// an error is raised.
  /// </summary>
  protected internal override void CheckType()
  {
    if (FObjectType == null)
    {
      TOraType t = null;
      if (OraObjects.ObjectTypes != null)
      {
        t = OraObjects.ObjectTypes.FindType(FSvcCtx, "SYS.XMLTYPE") as TOraType;
        SetObjectType(t);
      }
      if (t == null)
      {
        t = new TOraType(FSvcCtx, "SYS.XMLTYPE");
        SetObjectType(t);
        ObjectType.Release();
      }
    }
    else
      if (FObjectType.DataType != 116)
        Units.OraError.RaiseError("Type of object must be XML");
  }

  #endregion
  #region Initialization, Finalization
  /// <summary>
  /// Allocates both indicator cells here; Dispose frees them.
  /// </summary>
  public TOraXML([DefaultParameterValueAttribute(null)] TOraType ObjectType) : base(ObjectType)
  {
    if (ObjectType != null && ObjectType.DataType != 116)
      Units.OraError.RaiseError("Type of object must be XML");
    CacheValue = IntPtr.Zero;
    phOCIDescriptor = IntPtr.Zero;
    LocalIndicator = Marshal.AllocHGlobal(sizeof(Int16));
    Marshal.WriteInt16(LocalIndicator, -1);
    LocalIndicatorPtr = Marshal.AllocHGlobal(IntPtr.Size);
    Marshal.WriteIntPtr(LocalIndicatorPtr, LocalIndicator);
  }

  /// <summary>
  /// Disposed_ guards the frees so a second Dispose does not release the indicator memory twice.
  /// </summary>
  public override void Dispose()
  {
    if (!Disposed_)
    {
      Marshal.FreeHGlobal(LocalIndicator);
      Marshal.FreeHGlobal(LocalIndicatorPtr);
      base.Dispose();
      Disposed_ = true;
    }
  }
  #endregion

  #region TOraObject Methods

  /// <summary>
  /// Does nothing when an instance already exists, and delegates to FOwner when there is one.
  /// Non-null text becomes an instance built from source; null gets an empty instance from
  /// OCIXMLTypeNew. For example, 5000 characters go through a temporary CLOB, while 10 characters
  /// go through an OCI string.
  /// </summary>
  public override void AllocObject()
  {
    CheckType();
    CheckSession();
    if (FOwner == null)
    {
      if (FInstance == IntPtr.Zero)
      {
        if (!IsNull)
        {
          // At 4000 characters or fewer the text goes through the OCI string branch below.
          if (CacheValue != IntPtr.Zero && MemUtils.StrLen(CacheValue) > 4000)
          {
            TOraLob lob = new TOraLob(FSvcCtx);
            try
            {
              lob.CreateTemporary(TLobType.ltClob);
              lob.Write(0, (uint)MemUtils.StrLen(CacheValue), CacheValue);
              lob.WriteLob();
              IntPtr p = IntPtr.Zero;
              Check(OCIXMLTypeCreateFromSrc.Invoke(FSvcCtx, FOCIError, 10, 2, lob.OCILobLocator, 0, ref p));
              FInstance = p;
            }
            finally
            {
              // The temporary LOB is freed whether or not the create succeeds.
              lob.Free();
            }
          }
          else
          {
            IntPtr l = IntPtr.Zero;
            // Creates a temporary OCI string object to carry the text; the finally below frees it
            // even if the assign or the create throws.
            Check(OCIObjectNew.Invoke(FOCIEnv, FOCIError, FSvcCtx, 1, IntPtr.Zero, IntPtr.Zero, 10, 1, ref l));
            IntPtr p = MemUtils.OrdinalToPtr(out l);
            try
            {
              Check(OCIStringAssignText.Invoke(FOCIEnv, FOCIError, CacheValue, (uint)MemUtils.StrLen(CacheValue), p));
              IntPtr i = IntPtr.Zero;
              Check(OCIXMLTypeCreateFromSrc.Invoke(FSvcCtx, FOCIError, 10, 1, Marshal.ReadIntPtr(p), 0, ref i));
              FInstance = i;
            }
            finally
            {
              MemUtils.PtrToOrdinal(p, out l);
              Check(OCIObjectFree.Invoke(FOCIEnv, FOCIError, l, 1));
            }
          }
          // The indicator is fetched only once an instance exists and none has been fetched; on
          // OCIVersion >= 10102 the local indicator is also set to 0.
          if ((FIndicator == IntPtr.Zero) && (FInstance != IntPtr.Zero))
          {
            Check(OCIObjectGetInd.Invoke(FOCIEnv, FOCIError, FInstance, FIndicatorPtr));
            if (OCIVersion >= 10102)
              Marshal.WriteInt16(LocalIndicator, 0);
          }
        }
        else
        {
          IntPtr p = IntPtr.Zero;
          Check(OCIXMLTypeNew.Invoke(FSvcCtx, FOCIError, 10, "", 0, "", 0, ref p));
          FInstance = p;
          if ((FIndicator == IntPtr.Zero) && (FInstance != IntPtr.Zero))
            Check(OCIObjectGetInd.Invoke(FOCIEnv, FOCIError, FInstance, FIndicatorPtr));
        }
        FNativeInstance = true;
      }
    }
    else
      FOwner.ChildAlloc(this);
  }

  /// <summary>
  /// The name is normalized before comparing, so only names that normalize to SYS.XMLTYPE pass.
  /// </summary>
  public override void AllocObject(string TypeName)
  {
    if (OraClasses.OCISQLInfo.NormalizeName(TypeName, false, false) != "SYS.XMLTYPE")
      Units.OraError.RaiseError("Type of object must be XML");
    base.AllocObject(TypeName);
  }

  public override void AllocObject(IntPtr SvcCtx, string TypeName)
  {
    if (OraClasses.OCISQLInfo.NormalizeName(TypeName, false, false) != "SYS.XMLTYPE")
      Units.OraError.RaiseError("Type of object must be XML");
    base.AllocObject(SvcCtx, TypeName);
  }

  /// <summary>
  /// Replaces any current content with an instance built from the LOB, then ReadXML copies its text
  /// into CacheValue, so IsNull afterwards reflects the LOB's content.
  /// </summary>
  public void AllocObject(IntPtr SvcCtx, TOraLob OraLob)
  {
    FreeObject(true);
    OCISvcCtx = SvcCtx;
    CheckType();
    CheckSession();
    if (FOwner == null)
    {
      IntPtr p = IntPtr.Zero;
      Check(OCIXMLTypeCreateFromSrc.Invoke(FSvcCtx, FOCIError, 10, 2, OraLob.OCILobLocator, 0, ref p));
      FInstance = p;
      FNativeInstance = true;
      if ((FIndicator == IntPtr.Zero) && (FInstance != IntPtr.Zero))
        Check(OCIObjectGetInd.Invoke(FOCIEnv, FOCIError, FInstance, FIndicatorPtr));
      ReadXML();
    }
    else
      FOwner.ChildAlloc(this);
  }

  /// <summary>
  /// The stream is always closed. With cached text present, the text is freed and the base releases
  /// the instance; otherwise only the fields are cleared, without calling the base.
  /// </summary>
  public override void FreeObject([DefaultParameterValueAttribute(true)] Boolean FreeChild)
  {
    FreeXMLStream();
    if (CacheValue != IntPtr.Zero)
    {
      Marshal.FreeHGlobal(CacheValue);
      CacheValue = IntPtr.Zero;
      base.FreeObject(FreeChild);
    }
    else
    {
      FInstance = IntPtr.Zero;
      FIndicator = IntPtr.Zero;
      FNativeInstance = false;
    }
  }

  /// <summary>
  /// Copies the text, not the native instance; the target builds its own instance on its next
  /// AllocObject.
  /// </summary>
  public override void Assign(TOraObject Source)
  {
    FreeObject(true);
    TOraXML XML = Source as TOraXML;
    SetAsString(XML.AsString);
  }
  #endregion

  #region XML Methods

  /// <summary>
  /// Reads DefaultPieceSize - 1 bytes at a time, leaving room for a terminator, and appends each
  /// piece by reallocating. With pieces of 10 and 3 bytes: the first buffer is 11 bytes (s = 10);
  /// the second is 14 bytes, with the old 10 copied and then 4 bytes (3 plus terminator) at offset
  /// 10 (s = 13). The loop stops when a read returns 0.
  /// </summary>
  public void ReadXML()
  {
    if (CacheValue != IntPtr.Zero)
    {
      Marshal.FreeHGlobal(CacheValue);
      CacheValue = IntPtr.Zero;
    }
    if (!ObjectIsNull())
    {
      int size;
      int s = 0;
      StartRead();
      IntPtr p = Marshal.AllocHGlobal(MemData.DefaultPieceSize);
      try
      {
        do
        {
          size = (int)Read((uint)(MemData.DefaultPieceSize - 1), p);
          // Terminating the piece lets the copy below move size + 1 bytes, keeping the combined
          // buffer null-terminated.
          Marshal.WriteByte(p, size, 0);
          if (size != 0)
          {
            IntPtr NewValue = Marshal.AllocHGlobal(size + s + 1);
            if (s != 0)
              MemUtils.CopyBuffer(CacheValue, NewValue, s);
            MemUtils.CopyBuffer(p, CRFunctions.PtrOffset(NewValue, s), size + 1);
            if (CacheValue != IntPtr.Zero)
              Marshal.FreeHGlobal(CacheValue);
            s += size;
            CacheValue = NewValue;
          }
        }
        while (size != 0);
      }
      finally
      {
        Marshal.FreeHGlobal(p);
      }
      // Closes the stream once the text has been read completely.
      FreeXMLStream();
    }
  }

  /// <summary>
  /// Reads the whole stream from position 0, whatever its current position; an empty stream leaves
  /// the object null.
  /// </summary>
  public void LoadFromStream(TStream Stream)
  {
    CheckType();
    FreeObject(true);
    if (Stream.Size > 0)
    {
      CacheValue = Marshal.AllocHGlobal((int)(Stream.Size + 1));
      Byte[] Buffer = null;
      Buffer = new Byte[(int)(Stream.Size + 1)];
      Stream.Seek(0, TSeekOrigin.soBeginning);
      Stream.ReadBuffer(Buffer, (int)Stream.Size);
      Marshal.Copy(Buffer, 0, CacheValue, (int)Stream.Size);
      Marshal.WriteByte(CacheValue, (int)Stream.Size, 0);
    }
  }

  /// <summary>
  /// Writes the text without its terminator; a null object writes nothing.
  /// </summary>
  public void SaveToStream(TStream Stream)
  {
    Byte[] Buffer = null;
	if (CacheValue != IntPtr.Zero)
    {
      Buffer = new Byte[MemUtils.StrLen(CacheValue)];
      Marshal.Copy(CacheValue, Buffer, 0, MemUtils.StrLen(CacheValue));
      Stream.WriteBuffer(Buffer, MemUtils.StrLen(CacheValue));
    }
  }

  /// <summary>
  /// Does nothing when RetDoc is null. A null source makes RetDoc null. Otherwise RetDoc receives
  /// the extracted instance and its indicator, but no cached text.
  /// </summary>
  public void Extract(TOraXML RetDoc, string XPathExpr, [DefaultParameterValueAttribute("")] string NSmap)
  {
    IntPtr RetDocInstance = IntPtr.Zero;
    if (RetDoc != null)
    {
      AllocObject();
      RetDoc.FreeObject(true);
      RetDoc.CheckType();
      if (IsNull)
        RetDoc.SetIsNull(true);
      else
      {
        Check(OCIXMLTypeExtract.Invoke(FOCIError, FInstance, 10, Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(XPathExpr)),
          (uint)(XPathExpr != null ? XPathExpr.Length : 0), Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(NSmap)),
          (uint)(NSmap != null ? NSmap.Length : 0), ref RetDocInstance));
        RetDoc.FInstance = RetDocInstance;
        if ((RetDoc.FIndicator == IntPtr.Zero) && (RetDoc.FInstance != IntPtr.Zero))
        {
          Check(OCIObjectGetInd.Invoke(RetDoc.FOCIEnv, FOCIError, RetDoc.FInstance, RetDoc.FIndicatorPtr));
          if (OCIVersion >= 10102)
            Marshal.WriteInt16(RetDoc.LocalIndicator, 0);
        }
      }
    }
  }

  /// <summary>
  /// Raises "Function not supported" when OCIVersion is 9201 or at least 10102; only other versions
  /// reach the OCI call.
  /// </summary>
  public Boolean Exists(string XPathExpr, [DefaultParameterValueAttribute("")] string NSmap)
  {
    if (OCIVersion == 9201 || OCIVersion >= 10102)
      Units.OraError.RaiseError("Function not supported");
    AllocObject();
    Boolean ExistsValue;
    uint e = 0;
    Check(OCIXMLTypeExists.Invoke(FOCIError, FInstance, Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(XPathExpr)),
      (uint)(XPathExpr != null ? XPathExpr.Length : 0), Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(NSmap)),
      (uint)(NSmap != null ? NSmap.Length : 0), ref e));
    ExistsValue = e != 0;
    return ExistsValue;
  }

  /// <summary>
  /// Both this document and XSLDoc are allocated as native instances before the transform; RetDoc
  /// is filled as in Extract.
  /// </summary>
  public void Transform(TOraXML XSLDoc, TOraXML RetDoc)
  {
    IntPtr RetDocInstance = IntPtr.Zero;
    if (RetDoc != null)
    {
      AllocObject();
      RetDoc.FreeObject(true);
      RetDoc.CheckType();
      if (IsNull)
        RetDoc.SetIsNull(true);
      else
      {
        XSLDoc.AllocObject();
        Check(OCIXMLTypeTransform.Invoke(FOCIError, 10, FInstance, XSLDoc.FInstance, ref RetDocInstance));
        RetDoc.FInstance = RetDocInstance;
        if ((RetDoc.FIndicator == IntPtr.Zero) && (RetDoc.FInstance != IntPtr.Zero))
        {
          Check(OCIObjectGetInd.Invoke(RetDoc.FOCIEnv, FOCIError, RetDoc.FInstance, RetDoc.FIndicatorPtr));
          if (OCIVersion >= 10102)
            Marshal.WriteInt16(RetDoc.LocalIndicator, 0);
        }
      }
    }
  }

  /// <summary>
  /// When this object is null, SchemaURL and RootElem keep their incoming values; otherwise a zero
  /// length from OCI yields "".
  /// </summary>
  public void GetSchema(TOraXML SchemaDoc, ref string SchemaURL, ref string RootElem)
  {
    AllocObject();
    SchemaDoc.FreeObject(true);
    SchemaDoc.CheckType();
    IntPtr SchemaURLPtr = IntPtr.Zero;
    uint SchemaURLLen = 0;
    IntPtr RootElemPtr = IntPtr.Zero;
    uint RootElemLen = 0;
    IntPtr si = IntPtr.Zero;
    if (IsNull)
      SchemaDoc.SetIsNull(true);
    else
    {
      Check(OCIXMLTypeGetSchema.Invoke(FOCIError, FInstance, ref si, ref SchemaURLPtr, ref SchemaURLLen, ref RootElemPtr, ref RootElemLen));
      SchemaDoc.FInstance = si;
      if ((SchemaDoc.FIndicator == IntPtr.Zero) && (SchemaDoc.FInstance != IntPtr.Zero))
      {
        Check(OCIObjectGetInd.Invoke(SchemaDoc.FOCIEnv, FOCIError, SchemaDoc.FInstance, SchemaDoc.FIndicatorPtr));
        if (OCIVersion >= 10102)
          Marshal.WriteInt16(SchemaDoc.LocalIndicator, 0);
      }
      if (SchemaURLLen > 0)
        SchemaURL = Marshal.PtrToStringAnsi(SchemaURLPtr, (int)SchemaURLLen);
      else
        SchemaURL = "";
      if (RootElemLen > 0)
        RootElem = Marshal.PtrToStringAnsi(RootElemPtr, (int)RootElemLen);
      else
        RootElem = "";
    }
  }

  /// <summary>
  /// Allocates the instance first; a nonzero result from OCI means the document validates against
  /// SchemaURL.
  /// </summary>
  public Boolean Validate(string SchemaURL)
  {
    AllocObject();
    Boolean ValidateValue;
    uint v = 0;
    Check(OCIXMLTypeValidate.Invoke(FOCIError, FInstance, Borland.Delphi.Units.System.AnsiTextToString(Borland.Delphi.Units.System.ToAnsiText(SchemaURL)),
      (uint)(SchemaURL != null ? SchemaURL.Length : 0), ref v));
    ValidateValue = v != 0;
    return ValidateValue;
  }

  public Boolean IsSchemaBased()
  {
    AllocObject();
    Boolean IsSchemaBasedValue;
    uint s = 0;
    Check(OCIXMLTypeIsSchemaBased.Invoke(FOCIError, FInstance, ref s));
    IsSchemaBasedValue = s != 0;
    return IsSchemaBasedValue;
  }

  /// <summary>
  /// Reading gives "" for a null object; writing replaces the instance with the new text, as
  /// SetAsString does.
  /// </summary>
  [BrowsableAttribute(false)]
  public string AsString
  {
		get
		{
			string _AsString = GetAsString();
			return _AsString;
		}
		set
		{
			SetAsString(value);
		}
  }

  #endregion
}
}
