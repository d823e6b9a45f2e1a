/*
 * Wraps an OCI timestamp descriptor, keeping its handle and a null indicator in small unmanaged
 * cells that native calls can read and write in place. The descriptor is allocated lazily on first
 * access to OCIDateTime, and it is freed only when this object allocated it; handles adopted
 * through the setter stay with their owner. Text conversions use an OCI format string; when that
 * string is empty, it is built from the current short date and long time formats. The date-time
 * and component setters rebuild the whole value through Construct, and a thread-locked list finds
 * and clears object types by name and service context.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace Devart.Odac
{
  [Borland.Delphi.TUnitName("Devart.Odac.OraClassesUni")]
  public partial class OraDateTime: Devart.Dac.TSharedObject
  {
    /// <summary>
    /// Descriptor kinds passed to OCIDescriptorAlloc and OCIDescriptorFree; only TIMESTAMP_TZ gets
    /// a zone suffix in the default format.
    /// </summary>
    private const uint OCI_DTYPE_TIMESTAMP = 68;
    private const uint OCI_DTYPE_TIMESTAMP_TZ = 69;
    private const uint OCI_DTYPE_TIMESTAMP_LTZ = 70;

    /// <summary>
    /// Unmanaged cell of pointer size that holds the descriptor handle; hOCIDateTime reads and
    /// writes through it, and OCIDateTimePtr hands out its address.
    /// </summary>
    internal IntPtr phOCIDateTime;
    /// <summary>
    /// Kind used both to allocate and to free the descriptor, so it must not change while a
    /// descriptor exists; SetDescriptorType frees first for this reason.
    /// </summary>
    internal uint FDescriptorType;
    internal byte FPrecision;
    /// <summary>
    /// OCI format text for string conversion; empty means it is rebuilt by SetFormat("") on the
    /// next conversion.
    /// </summary>
    internal string FFormat;
    /// <summary>
    /// True only when AllocDateTime created the current descriptor; FreeDateTime frees the
    /// descriptor only in that case.
    /// </summary>
    internal bool FNativeHandle;
    /// <summary>
    /// Unmanaged two-byte indicator: -1 marks null and 0 marks a value.
    /// </summary>
    internal IntPtr FIndicator;
    /// <summary>
    /// Formats the descriptor through OCIDateTimeToText into a buffer of 255 OCI characters; a null
    /// value gives an empty string without touching OCI.
    /// </summary>
    internal String GetAsString()
    {
        String Result;
      if (IsNull)
        Result = "";
      else
      {
        // Builds the default format from the locale settings when none has been set.
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFormat, "") == 0)
          SetFormat("");
        uint Size;
        // The buffer size is in bytes, so 255 characters are scaled by the OCI character width of
        // the current Unicode mode.
        Size = (uint)(255 *
          Devart.Odac.Units.OraCall.SizeOfCharOCI(
            Devart.Odac.Units.OraCall.OCIUnicode));
        IntPtr OCIBuffer = Marshal.AllocHGlobal((int)Size);
        int FormatLen = 0;
        IntPtr OCIFormat = Devart.Odac.Units.OraCall.StringToHGlobalOCI(
          FFormat, ref FormatLen,
          Devart.Odac.Units.OraCall.OCIUnicode);
        try
        {
          try
          {
            // Size goes in as the buffer capacity and comes back as the length written, which is
            // then used to read the result.
            Devart.Odac.Units.OraCall.Check(
              Devart.Odac.Units.OraCall.OCIDateTimeToText(
                Devart.Odac.Units.OraCall.hOCIEnv,
                Devart.Odac.Units.OraCall.hOCIError,
                OCIDateTime, OCIFormat, (byte)FormatLen,
                this.Precision, IntPtr.Zero,
                0, ref Size, OCIBuffer), IntPtr.Zero);
            Result = Devart.Odac.Units.OraCall.PtrToStringOCI(
              OCIBuffer, (int)Size,
              Devart.Odac.Units.OraCall.OCIUnicode);
          }
          catch(OraError2 E)
          {
            // This OCI error code and conversion errors give an empty string instead of raising.
            if (E.ErrorCode == 1877)
              Result = "";
            else
              throw;
          }
          catch (Borland.Delphi.EConvertError)
          {
            Result = "";
          }
        }
        finally
        {
          // Both buffers are released whether the conversion succeeds or fails.
          Marshal.FreeHGlobal(OCIBuffer);
          Devart.Odac.Units.OraCall.FreeStringOCI(OCIFormat,
            Devart.Odac.Units.OraCall.OCIUnicode);
        }
      }
        return Result;
    }

    /// <summary>
    /// Parses text into a fresh descriptor and keeps the old one until the parse succeeds; empty
    /// text only marks the value null and keeps the descriptor.
    /// </summary>
    internal void SetAsString([In] String Value)
    {
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(Value, "") == 0)
        Marshal.WriteInt16(this.FIndicator, -1);
      else
      {
        if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(FFormat, "") == 0)
          SetFormat("");
        // Detaching the current handle makes the OCIDateTime getter below allocate a new
        // descriptor for the parse.
        IntPtr TmpOCIDateTime = this.hOCIDateTime;
        this.hOCIDateTime = IntPtr.Zero;

        int ValueLen = 0;
        IntPtr OCIBuffer = Devart.Odac.Units.OraCall.StringToHGlobalOCI(
          Value, ref ValueLen,
          Devart.Odac.Units.OraCall.OCIUnicode);
        int FormatLen = 0;
        IntPtr OCIFormat = Devart.Odac.Units.OraCall.StringToHGlobalOCI(
          FFormat, ref FormatLen,
          Devart.Odac.Units.OraCall.OCIUnicode);
        try
        {
          try 
          {
            Devart.Odac.Units.OraCall.Check(
              Devart.Odac.Units.OraCall.OCIDateTimeFromText(
                Devart.Odac.Units.OraCall.hOCIEnv,
                Devart.Odac.Units.OraCall.hOCIError,
                OCIBuffer, ValueLen, OCIFormat, (byte)FormatLen,
                IntPtr.Zero, 0, this.OCIDateTime), IntPtr.Zero);
          }
          catch
          {
            // On failure the handles are swapped back, so the old value is restored and the new,
            // half-filled descriptor ends up in TmpOCIDateTime to be freed below.
            IntPtr t = TmpOCIDateTime;
            TmpOCIDateTime = hOCIDateTime;
            hOCIDateTime = t;
            throw;
          }
          Marshal.WriteInt16(this.FIndicator, 0);
        }
        finally
        {
          Devart.Odac.Units.OraCall.FreeStringOCI(OCIBuffer,
            Devart.Odac.Units.OraCall.OCIUnicode);
          Devart.Odac.Units.OraCall.FreeStringOCI(OCIFormat,
            Devart.Odac.Units.OraCall.OCIUnicode);
          // Frees whichever descriptor is left over: the old one after success, or the new one
          // after failure.
          if (TmpOCIDateTime != IntPtr.Zero)
            Devart.Odac.Units.OraCall.OCIDescriptorFree(TmpOCIDateTime,
              FDescriptorType);
        }
      }
    }

    /// <summary>
    /// Combines the date and time parts into a TDateTime; a null value gives 0.
    /// </summary>
    internal Borland.Delphi.TDateTime GetAsDateTime()
    {
        Borland.Delphi.TDateTime            Result;
      int                                             Status;
      short                                           Year = 0;
      byte                                            Month = 0, Day = 0,
                                                      Hour = 0, Minute = 0, Second = 0;
      uint                                            MSec = 0;

      if (this.IsNull)
        Result = 0;
      else
      {
        this.GetDate(ref Year, ref Month, ref Day);
        this.GetTime(ref Hour, ref Minute, ref Second, ref MSec);
        Borland.Delphi.TDateTime D = Borland.Vcl.Units.SysUtils.EncodeDate((ushort)Year, (ushort)Month, (ushort)Day);
        // Six divisions by 10 turn the nanosecond fraction into milliseconds, e.g. 250000000
        // becomes 250.
        for (Status = 6; Status > 0; Status--)
          MSec /= 10;
        Borland.Delphi.TDateTime T = Borland.Vcl.Units.SysUtils.EncodeTime((ushort)Hour, (ushort)Minute, (ushort)Second,
          (ushort)MSec);
        // For dates before the TDateTime epoch the day part is negative while the time fraction
        // still counts forward, so the time is subtracted to move toward later times.
        if (D < 0)
          Result = D - T;
        else
          Result = D + T;
      }
        return Result;
    }

    internal void SetAsDateTime(Borland.Delphi.TDateTime Value)
    {
      ushort Year = 0, Month = 0, Day = 0;
      // E.g. 12:30:45.250 decodes to MSec 250, which is passed below as 250000000 nanoseconds.
      Borland.Vcl.Units.SysUtils.DecodeDate(Value, ref Year, ref Month, ref Day);
      ushort Hour = 0, Minute = 0, Second = 0, MSec = 0;
      Borland.Vcl.Units.SysUtils.DecodeTime(Value, ref Hour, ref Minute, ref Second, ref MSec);
      // The millisecond part is passed on as a fraction in nanoseconds. The time zone is
      // passed as empty.
      this.Construct((short)Year, (byte)Month, (byte)Day, (byte)Hour, (byte)Minute, (byte)Second, (uint)MSec * 1000000u, "");
    }

    /// <summary>
    /// Reads the zone name into a 255-byte buffer and takes the length that OCI writes back into
    /// Size.
    /// </summary>
    internal String GetTimeZone()
    {
        String Result;
      uint Size;
      IntPtr OCIBuffer;
      Size = 255;
      OCIBuffer = Marshal.AllocHGlobal((int)Size);
      try
      {
        Devart.Odac.Units.OraCall.Check(
          Devart.Odac.Units.OraCall.OCIDateTimeGetTimeZoneName(
            Devart.Odac.Units.OraCall.hOCIEnv,
            Devart.Odac.Units.OraCall.hOCIError, this.OCIDateTime, OCIBuffer, ref Size),
          IntPtr.Zero);
        Result = Marshal.PtrToStringAnsi(OCIBuffer, (int)Size);
      }
      finally
      {
        Marshal.FreeHGlobal(OCIBuffer);
      }
        return Result;
    }

    /// <summary>
    /// The handle lives in unmanaged memory, so every read goes through the cell rather than a
    /// field.
    /// </summary>
    internal IntPtr GethOCIDateTime()
    {
        IntPtr Result;
      Result = Marshal.ReadIntPtr(this.phOCIDateTime);
        return Result;
    }

    internal void SethOCIDateTime(IntPtr Value)
    {
      Marshal.WriteIntPtr(this.phOCIDateTime, Value);
    }

    /// <summary>
    /// Accessing the handle this way allocates a descriptor when none exists, so even getters that
    /// only read can create one.
    /// </summary>
    internal IntPtr GetOCIDateTime()
    {
        IntPtr                              Result;
      this.AllocDateTime();
      Result = this.hOCIDateTime;
        return Result;
    }

    /// <summary>
    /// Adopts an external descriptor after freeing any owned one; it is marked as not owned so
    /// FreeDateTime leaves it alone, and a non-zero handle clears the null flag.
    /// </summary>
    internal void SetOCIDateTime([In] IntPtr Value)
    {
      this.FreeDateTime();
      this.hOCIDateTime = Value;
      if (Value != IntPtr.Zero)
      {
        this.FNativeHandle = false;
        this.IsNull = false;
      }
    }

    /// <summary>
    /// A descriptor allocated with one kind cannot be reused as another, so a change drops the
    /// current one and the next access allocates the new kind.
    /// </summary>
    internal void SetDescriptorType([In] uint Value)
    {
      if (FDescriptorType != Value)
      {
        this.FreeDateTime();
        FDescriptorType = Value;
      }
    }

    /// <summary>
    /// Returns the address of the handle cell, allocating a descriptor first, so native code can
    /// read or replace the handle in place.
    /// </summary>
    internal IntPtr GetOCIDateTimePtr()
    {
        IntPtr                              Result;
      this.AllocDateTime();
      Result = this.phOCIDateTime;
        return Result;
    }

    /// <summary>
    /// A missing descriptor goes to the assertion helper; otherwise OCIDateTimeCheck reports
    /// problems as flag bits, and any non-zero result raises the invalid-timestamp message.
    /// </summary>
    internal void CheckValid()
    {
      uint Res = 0;
      if (hOCIDateTime == IntPtr.Zero)
        Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure",
          "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15717);
      Devart.Odac.Units.OraCall.Check(
        Devart.Odac.Units.OraCall.OCIDateTimeCheck(
        Devart.Odac.Units.OraCall.hOCIEnv,
        Devart.Odac.Units.OraCall.hOCIError, hOCIDateTime, ref Res),
        IntPtr.Zero);
      if (Res != 0)
        throw new Exception(
          Borland.Delphi.Units.System.__n1ed976cf218efd4876055e6d(typeof(Devart.Odac.Units.OraConstsUni), "Devart.Odac.OraConstsUni:SInvalidTimeStamp"));
    }

    /// <summary>
    /// An empty argument builds an OCI format from ShortDateFormat and LongTimeFormat; any other
    /// argument is stored as it is. E.g. "dd.mm.yyyy" and "hh:nn:ss" with Precision 6, separators
    /// '.' and ':' give "DD.MM.YYYY HH24:MI:SS.FF".
    /// </summary>
    internal void SetFormat([In] String AFormat)
    {
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(AFormat, "") == 0)
      {
        FFormat = "";
        int i = 1;
        int L;
        int k;
        string s = Borland.Vcl.Units.SysUtils.ShortDateFormat;
        L = s == null ? 0 : s.Length;
        // Indices are one-based as in the locale format strings, hence s[i - 1]; each case
        // consumes one token and advances i.
        if (i <= L)
        {
          do
          {
            // Runs of one to four 'd' become fmDDfm, DD, DY and fmDAYfm; a fifth 'd' starts a new
            // token. The fm pairs toggle OCI fill mode so single-letter forms drop leading zeros.
            switch (char.ToLower(s[i - 1]))
            {
              case 'd':
              {
                ++i;
                if (i <= L)
                {
                  if (char.ToLower(s[i - 1]) == 'd')
                  {
                    ++i;
                    if (i <= L)
                    {
                      if (char.ToLower(s[i - 1]) == 'd')
                      {
                        ++i;
                        if (i <= L)
                        {
                          if (char.ToLower(s[i - 1]) == 'd')
                          {
                            ++i;
                            FFormat = FFormat + "fmDAYfm";
                            break;
                          }
                        }
                        FFormat = FFormat + "DY";
                        break;
                      }
                    }
                    FFormat = FFormat + "DD";
                    break;
                  }
                }
                FFormat = FFormat + "fmDDfm";
                break;
              }
              // Runs of one to four 'm' map to fmMMfm, MM, MON and MONTH, in the same way as the
              // day runs.
              case 'm':
              {
                ++i;
                if (i <= L)
                {
                  if (char.ToLower(s[i - 1]) == 'm')
                  {
                    ++i;
                    if (i <= L)
                    {
                      if (char.ToLower(s[i - 1]) == 'm')
                      {
                        ++i;
                        if (i <= L)
                        {
                          if (char.ToLower(s[i - 1]) == 'm')
                          {
                            ++i;
                            FFormat = FFormat + "MONTH";
                            break;
                          }
                        }
                        FFormat = FFormat + "MON";
                        break;
                      }
                    }
                    FFormat = FFormat + "MM";
                    break;
                  }
                }
                FFormat = FFormat + "fmMMfm";
                break;
              }
              case 'g':
              {
                ++i;
                FFormat = FFormat + "E";
                break;
              }
              // Quoted literals are copied with both quote characters turned into double quotes,
              // which OCI expects around literal text. An unterminated quote copies the rest of
              // the string and appends a closing double quote.
              case '"':
              case '\'':
              {
                k = i;
                ++i;
                i = Borland.Delphi.Units.System.Pos(s[k - 1].ToString(), Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, L - i + 1));
                if (i != 0)
                {
                  // The found position counts from just after the opening quote, so adding k + 1
                  // gives the index just past the closing quote; e.g. with the opening quote at 4
                  // and a found position of 3, i becomes 8.
                  i = i + k + 1;
                  Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref s, k - 1, '"');
                  Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref s, i - 1 - 1, '"');
                  FFormat = FFormat + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, i - k);
                }
                else
                {
                  i = L + 1;
                  FFormat = FFormat + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, i - k) + "\"";
                }
                break;
              }
              // Any other character, such as y or a separator, is copied upper-cased, so yyyy
              // becomes YYYY.
              default:
              {
                FFormat = FFormat +
                  Borland.Vcl.Units.SysUtils.UpperCase(s[i - 1].ToString());
                ++i;
                break;
              }
            }
          }
          while (!(i > L));
        }
        // A space separates the date part from the time part.
        FFormat = FFormat + " ";
        s = Borland.Vcl.Units.SysUtils.LongTimeFormat;
        L = s == null ? 0 : s.Length;
        i = 1;
        if (i <= L)
        {
          do
          {
            switch (char.ToLower(s[i - 1]))
            {
              case '"':
              case '\'':
              {
                k = i;
                ++i;
                i = Borland.Delphi.Units.System.Pos(s[k - 1].ToString(), Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, L - i + 1));
                if (i != 0)
                {
                  i = i + k + 1;
                  Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref s, k - 1, '"');
                  Borland.Delphi.Units.System.__ncafe2d68e7e29d260da0ace1(ref s, i - 1 - 1, '"');
                  FFormat = FFormat + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, i - k);
                }
                else
                {
                  i = L + 1;
                  FFormat = FFormat + Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, i - k) + "\"";
                }
                break;
              }
              // The colon placeholder becomes the locale time separator.
              case ':':
              {
                ++i;
                FFormat = FFormat + Borland.Vcl.Units.SysUtils.TimeSeparator;
                break;
              }
              // Any run of 't' becomes the AM meridian marker.
              case 't':
              {
                ++i;
                while (i <= L && char.ToLower(s[i - 1]) == 't')
                  ++i;
                FFormat = FFormat + "AM";
                break;
              }
              case 'a':
              case 'p':
              {
                if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 3)) == "A/P")
                {
                  FFormat = FFormat + "AM";
                  i = i + 3;
                }
                else
                  if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 4)) == "AMPM")
                  {
                    FFormat = FFormat + "AM";
                    i = i + 4;
                  }
                  else
                    if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 5)) == "AM/PM")
                    {
                      FFormat = FFormat + "AM";
                      i = i + 5;
                    }
                    else
                    {
                      FFormat = FFormat +
                        Borland.Vcl.Units.SysUtils.UpperCase(s[i - 1].ToString());
                      ++i;
                    }
                break;
              }
              // Looks backward from the end of the format for an A/P, AMPM or AM/PM marker or a
              // lowercase 't' to choose 12-hour or 24-hour output; hh then gives HH12 or HH24, and
              // a single h gives the fill-mode form.
              case 'h':
              {
                ++i;
                k = L;
                string ah = "24";
                while (k > i)
                {
                  if (s[k - 1] == 'A' || s[k - 1] == 'a')
                  {
                    if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, 3)) == "A/P" ||
                      Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, 4)) == "AMPM" ||
                      Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, k, 5)) == "AM/PM")
                    {
                      ah = "12";
                      break;
                    }
                  }
                  else
                    if (s[k - 1] == 't')
                    {
                      ah = "12";
                      break;
                    }
                  k = k - 1;
                }
                if (i <= L)
                {
                  if (char.ToLower(s[i - 1]) == 'h')
                  {
                    ++i;
                    FFormat = FFormat + "HH" + ah;
                    break;
                  }
                }
                FFormat = FFormat + "fmHH" + ah + "fm";
                break;
              }
              // Minutes may be written with n or m, and a mixed pair such as nm also counts as two
              // letters.
              case 'n':
              case 'm':
              {
                ++i;
                if (i <= L)
                {
                  if (char.ToLower(s[i - 1]) == 'n' || char.ToLower(s[i - 1]) == 'm')
                  {
                    ++i;
                    FFormat = FFormat + "MI";
                    break;
                  }
                }
                FFormat = FFormat + "fmMIfm";
                break;
              }
              case 's':
              {
                ++i;
                string j;
                // A fraction of seconds is appended after the seconds only when Precision is
                // positive and the format has no z token, which supplies its own FF.
                if (Precision > 0 && Borland.Vcl.Units.SysUtils.AnsiPos("Z", Borland.Vcl.Units.SysUtils.UpperCase(s)) == 0)
                  j = Borland.Vcl.Units.SysUtils.DecimalSeparator + "FF";
                else
                  j = "";
                if (i <= L)
                {
                  if (char.ToLower(s[i - 1]) == 's')
                  {
                    ++i;
                    FFormat = FFormat + "SS" + j;
                    break;
                  }
                }
                FFormat = FFormat + "fmSSfm" + j;
                break;
              }
              // Any run of z becomes a single FF fraction token.
              case 'z':
              {
                FFormat = FFormat + "FF";
                ++i;
                while (!(i > L))
                {
                  if (char.ToLower(s[i - 1]) == 'z')
                    ++i;
                  else
                    break;
                }
                break;
              }
              default:
              {
                if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 3)) == "A/P")
                {
                  FFormat = FFormat + "AM";
                  i = i + 3;
                }
                else
                  if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 4)) == "AMPM")
                  {
                    FFormat = FFormat + "AM";
                    i = i + 4;
                  }
                  else
                    if (Borland.Vcl.Units.SysUtils.UpperCase(Borland.Delphi.Units.System.__n96faef23f3f411bd0cf79c45(s, i, 5)) == "AM/PM")
                    {
                      FFormat = FFormat + "AM";
                      i = i + 5;
                    }
                    else
                    {
                      FFormat = FFormat +
                        Borland.Vcl.Units.SysUtils.UpperCase(s[i - 1].ToString());
                      ++i;
                    }
                break;
              }
            }
          }
          while (!(i > L));
        }
        // Only zoned timestamps get the zone-offset tokens.
        if (FDescriptorType == OCI_DTYPE_TIMESTAMP_TZ)
          FFormat = FFormat + " TZH:TZM";
      }
      else
        FFormat = AFormat;
    }

    internal IntPtr hOCIDateTime
    {
      get
      {
        return GethOCIDateTime();
      }
      set
      {
        SethOCIDateTime(value);
      }
    }

    /// <summary>
    /// Starts null with no descriptor and precision 6; the data type code chooses the descriptor
    /// kind, and for code 111 a global switch decides between the local-zone and plain kinds.
    /// </summary>
    public OraDateTime(ushort DataType)
    {
      this.phOCIDateTime = Marshal.AllocHGlobal(IntPtr.Size);
      Marshal.WriteIntPtr(this.phOCIDateTime, IntPtr.Zero);
      this.FIndicator = Marshal.AllocHGlobal(2);
      Marshal.WriteInt16(this.FIndicator, -1);
      this.FPrecision = 6;
      this.hOCIDateTime = IntPtr.Zero;
      switch (DataType)
      {
        case 31:
        case 109:
          FDescriptorType = OCI_DTYPE_TIMESTAMP;
          break;
        case 110:
          FDescriptorType = OCI_DTYPE_TIMESTAMP_TZ;
          break;
        case 111:
          if (Devart.Odac.Units.OraClasses.OldTimeStampLTZRepresentation)
            FDescriptorType = OCI_DTYPE_TIMESTAMP_LTZ;
          else
            FDescriptorType = OCI_DTYPE_TIMESTAMP;
          break;
        default:
          Borland.Delphi.Units.System.__na9e2653a6652c9751c5e0669("Assertion failure",
            "D:\\Projects\\Delphi\\Dac\\Oracle\\Source\\OraClasses.pas", 15410);
          break;
      }
    }

    /// <summary>
    /// The descriptor must be freed before its handle cell, because FreeDateTime reads and writes
    /// through that cell.
    /// </summary>
    public override void  Dispose()
    {
      if (!Disposed_)
      {
        FreeDateTime();
        Marshal.FreeHGlobal(this.phOCIDateTime);
        Marshal.FreeHGlobal(this.FIndicator);
        base.Dispose();
        Disposed_ = true;
      }
    }

    /// <summary>
    /// Allocates a descriptor of the current kind only when none exists; it initializes OCI first
    /// if needed and marks the descriptor as owned.
    /// </summary>
    public void AllocDateTime()
    {
      if (hOCIDateTime == IntPtr.Zero)
      {
        if (!Devart.Odac.Units.OraCall.OCIInited)
          Devart.Odac.Units.OraClasses.OCIInit();
        IntPtr Handle = this.hOCIDateTime;
        Devart.Odac.Units.OraCall.Check(
          Devart.Odac.Units.OraCall.OCIDescriptorAlloc(
          Devart.Odac.Units.OraCall.hOCIEnv,
          ref Handle,
          this.FDescriptorType, 0, IntPtr.Zero), IntPtr.Zero);
        this.hOCIDateTime = Handle;
        this.FNativeHandle = true;
      }
    }

    /// <summary>
    /// Clears the handle and marks the value null in every case, but calls OCIDescriptorFree only
    /// for owned descriptors.
    /// </summary>
    public void FreeDateTime()
    {
      if (this.hOCIDateTime != IntPtr.Zero)
      {
        if (this.FNativeHandle)
          Devart.Odac.Units.OraCall.Check(
            Devart.Odac.Units.OraCall.OCIDescriptorFree(hOCIDateTime,
            FDescriptorType), IntPtr.Zero);
        this.hOCIDateTime = IntPtr.Zero;
        Marshal.WriteInt16(this.FIndicator, -1);
        this.FNativeHandle = false;
      }
    }

    public virtual void Disconnect()
    {
      this.FreeDateTime();
    }

    /// <summary>
    /// Returns the OCIDateTimeCompare result, which is negative, zero or positive; both sides go
    /// through the allocating getter.
    /// </summary>
    public int Compare(OraDateTime Dest)
    {
        int                                             Result = 0;
      Devart.Odac.Units.OraCall.Check(
        Devart.Odac.Units.OraCall.OCIDateTimeCompare(
          Devart.Odac.Units.OraCall.hOCIEnv,
          Devart.Odac.Units.OraCall.hOCIError,
          this.OCIDateTime,
          Dest.OCIDateTime, ref Result),
        IntPtr.Zero);
        return Result;
    }

    public bool GetIsNull()
    {
        bool                                Result;
      short Ind = Marshal.ReadInt16(this.FIndicator);
      Result = Ind == -1;
        return Result;
    }

    public void SetIsNull(bool Value)
    {
      if (Value)
        Marshal.WriteInt16(this.FIndicator, -1);
      else
        Marshal.WriteInt16(this.FIndicator, 0);
    }

    /// <summary>
    /// Fills the descriptor from its parts, with FSec in nanoseconds; a non-empty zone is
    /// marshalled to an OCI string, and an empty zone passes a zero pointer with length 0.
    /// </summary>
    public void Construct(short Year, byte Month, byte Day,
      byte Hour, byte Min, byte Sec, uint FSec, string TimeZone)
    {
      int S;      
      int Len = 0;
      IntPtr PTmp;
      if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(TimeZone, "") != 0)
        PTmp = Devart.Odac.Units.OraCall.StringToHGlobalOCI(TimeZone,
          ref Len, Devart.Odac.Units.OraCall.OCIUnicode);
      else
      {
        PTmp = IntPtr.Zero;
        Len = 0;
      }
      S = Devart.Odac.Units.OraCall.OCIDateTimeConstruct(
        Devart.Odac.Units.OraCall.hOCIEnv,
        Devart.Odac.Units.OraCall.hOCIError,
        this.OCIDateTime, Year, Month, Day,
        Hour, Min, Sec, FSec, PTmp, Len);
      // The zone buffer is freed before the status is checked, so an error does not leak it.
      Devart.Odac.Units.OraCall.FreeStringOCI(PTmp,
        Devart.Odac.Units.OraCall.OCIUnicode);
      Devart.Odac.Units.OraCall.Check(S, IntPtr.Zero);
      // Marked non-null only after Check has not raised.
      Marshal.WriteInt16(this.FIndicator, 0);
    }

    public void GetDate(ref short Year, ref byte Month, ref byte Day)
    {
      Devart.Odac.Units.OraCall.Check(
        Devart.Odac.Units.OraCall.OCIDateTimeGetDate(
        Devart.Odac.Units.OraCall.hOCIEnv,
        Devart.Odac.Units.OraCall.hOCIError, this.OCIDateTime,
        ref Year, ref Month, ref Day),
        IntPtr.Zero);
    }

    /// <summary>
    /// Keeps the current time and, for zoned kinds, the current zone. A failure while reading the
    /// zone is ignored, so the zone stays null in that case.
    /// </summary>
    public void SetDate(short Year, byte Month, byte Day)
    {
      byte                                            Hour = 0, Min = 0, Sec = 0;
      uint                                            FSec = 0;
      string                                          TimeZone = null;      

      this.GetTime(ref Hour, ref Min, ref Sec, ref FSec);
      if (this.DescriptorType != OCI_DTYPE_TIMESTAMP)
        try
        {
          TimeZone = this.TimeZone;
        }
        catch (OraError2)
        {
        }
      this.Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
    }

    public void GetTime(ref byte Hour, ref byte Min, ref byte Sec,
      ref uint FSec)
    {
      Devart.Odac.Units.OraCall.Check(
        Devart.Odac.Units.OraCall.OCIDateTimeGetTime(
          Devart.Odac.Units.OraCall.hOCIEnv,
          Devart.Odac.Units.OraCall.hOCIError, this.OCIDateTime,
          ref Hour, ref Min, ref Sec, ref FSec),
        IntPtr.Zero);
    }

    /// <summary>
    /// Keeps the current date and, for zoned kinds, the current zone; an error while reading the
    /// zone propagates here.
    /// </summary>
    public void SetTime(byte Hour, byte Min, byte Sec, uint FSec)
    {
      short                                           Year = 0;      
      byte                                            Month = 0, Day = 0;      
      string                                          TimeZone;      

      this.GetDate(ref Year, ref Month, ref Day);
      if (this.DescriptorType != OCI_DTYPE_TIMESTAMP)
        TimeZone = this.TimeZone;
      else
        TimeZone = "";
      this.Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
    }

    public void GetTimeZoneOffset(ref sbyte Hour, ref sbyte Min)
    {
      Devart.Odac.Units.OraCall.Check(
        Devart.Odac.Units.OraCall.OCIDateTimeGetTimeZoneOffset(
          Devart.Odac.Units.OraCall.hOCIEnv,
          Devart.Odac.Units.OraCall.hOCIError, this.OCIDateTime,
          ref Hour, ref Min), IntPtr.Zero);
    }

    /// <summary>
    /// Rebuilds the value with an offset string built from the two parts, keeping date and time,
    /// then validates the result with CheckValid.
    /// </summary>
    public void SetTimeZoneOffset(sbyte TZHour, sbyte TZMin)
    {
      short                                           Year = 0;      
      byte                                            Month = 0, Day = 0;
      byte                                            Hour = 0, Min = 0, Sec = 0;
      uint                                            FSec = 0;
      string                                          TimeZone;      

      this.GetDate(ref Year, ref Month, ref Day);
      this.GetTime(ref Hour, ref Min, ref Sec, ref FSec);
      TimeZone = "";
      if (TZHour >= 0)
        TimeZone += "+";
      TimeZone += Borland.Vcl.Units.SysUtils.IntToStr(TZHour) + ":";
      if (TZMin >= 0)
        TimeZone += "+";
      TimeZone += Borland.Vcl.Units.SysUtils.IntToStr(TZMin);
      this.Construct(Year, Month, Day, Hour, Min, Sec, FSec, TimeZone);
      this.CheckValid();
    }

    [Browsable(false)]
    public uint DescriptorType
    {
      get
      {
        return FDescriptorType;
      }
      set
      {
        this.SetDescriptorType(value);
      }
    }

    [Browsable(false)]
    public IntPtr OCIDateTime
    {
      get
      {
        return this.GetOCIDateTime();
      }
      set
      {
        this.SetOCIDateTime(value);
      }
    }

    [Browsable(false)]
    public IntPtr OCIDateTimePtr
    {
      get
      {
        return this.GetOCIDateTimePtr();
      }
    }

    [Browsable(false)]
    public String Format
    {
      get
      {
        return FFormat;
      }
      set
      {
        SetFormat(value);
      }
    }

    [Browsable(false)]
    public byte Precision
    {
      get
      {
        return FPrecision;
      }
      set
      {
        FPrecision = value;
      }
    }

    [Browsable(false)]
    public String TimeZone
    {
      get
      {
        return GetTimeZone();
      }
    }

    [Browsable(false)]
    public String AsString
    {
      get
      {
        return this.GetAsString();
      }
      set
      {
        this.SetAsString(value);
      }
    }

    [Browsable(false)]
    public Borland.Delphi.TDateTime AsDateTime
    {
      get
      {
        return this.GetAsDateTime();
      }
      set
      {
        this.SetAsDateTime(value);
      }
    }

    [Browsable(false)]
    public bool IsNull
    {
      get
      {
        return this.GetIsNull();
      }
      set
      {
        this.SetIsNull(value);
      }
    }

  }
}
namespace Devart.Odac
{
  [Borland.Delphi.TUnitName("Devart.Odac.OraObjectsUni")]
  public partial class OraObjectTypeList: Borland.Vcl.TThreadList
  {
    /// <summary>
    /// Normalizes the name, then searches linearly under the list lock for an entry whose
    /// upper-cased name and service context both match; returns the first match, or null.
    /// </summary>
    public Devart.Dac.TObjectType FindType(IntPtr SvcCtx, String Name)
    {
        Devart.Dac.TObjectType                  Result;
      Borland.Vcl.TList List;
        int                                     i;
        int Count;
      Name = Devart.Odac.Units.OraClasses.OCISQLInfo.NormalizeName(Name, false,
        false);
      Result = null;
      List = this.LockList();
      try
      {
        Count = List.Count;
        for (i = 0; i < Count; i++)
        {
          if (Borland.Delphi.Units.System.__n5c13c701d68c16d38d30a747(
                 Devart.Dac.Units.CRFunctions._UpperCase(
                   (List.get_Items(i) as Devart.Dac.TObjectType).Name), Name) == 0 &&
             (List.get_Items(i) as OraObjectType).FSvcCtx == SvcCtx)
          {
            Result = List.get_Items(i) as Devart.Dac.TObjectType;
            break;
          }
        }
      }
      finally
      {
        this.UnlockList();
      }
        return Result;
    }

    /// <summary>
    /// With LeaveTypes set, matching entries are only flagged invalid and stay in the list.
    /// Otherwise each matching entry gets an extra reference, has its attributes cleared, and is
    /// then released.
    /// </summary>
    public void ClearTypes(IntPtr SvcCtx, bool LeaveTypes)
    {
      OraObjectType Item;      
        int i;
      Borland.Vcl.TList List = this.LockList();
        int Count;
      try
      {
        Count = List.Count;
        for (i = 0; i < Count; i++)
        {
          Item = List.get_Items(i) as OraObjectType;
          if (Item.FSvcCtx == SvcCtx)
            if (LeaveTypes)
              Item.FValid = false;
            else
              Item.AddRef();
        }
        // The early return still runs the finally block, so the list is unlocked.
        if (LeaveTypes)
          return;
        Count = List.Count;
        for (i = 0; i < Count; i++)
        {
          Item = List.get_Items(i) as OraObjectType;
          if (Item.FSvcCtx == SvcCtx)
            Item.ClearAttributes();
        }
        // The index moves only past entries that do not match, so the loop ends only if each
        // Release takes its entry out of the list.
        for (i = 0; i < List.Count; )
        {
          Item = List.get_Items(i) as OraObjectType;
          if (Item.FSvcCtx == SvcCtx)
            Item.Release();
          else
            i++;
        }
      }
      finally
      {
        this.UnlockList();
      }
    }
  }
}
