/*
 * Gives Delphi-style short names to TSeekOrigin members and to System.Xml WriteState, Formatting
 * and XmlNodeType values. The seek names are compile-time constants. The XML names are mutable
 * static fields that __initialization fills when the static constructor runs, before the
 * dependency constructors and the empty hook.
 */
namespace Devart.Dac.Units
{

using System.Xml;
using System.Runtime.CompilerServices;

public sealed partial class CRTypes
{
    /* PROCEDURES AND FUNCTIONS DECLARATION */

    public const Borland.Vcl.TSeekOrigin soFromBeginning = Borland.Vcl.TSeekOrigin.soBeginning;
    public const Borland.Vcl.TSeekOrigin soFromCurrent = Borland.Vcl.TSeekOrigin.soCurrent;
    public const Borland.Vcl.TSeekOrigin soFromEnd = Borland.Vcl.TSeekOrigin.soEnd;

    /// <summary>
    /// These fields are not readonly, so any code that can reach them can reassign them; each holds
    /// its enum's default until __initialization assigns it.
    /// </summary>
    public static WriteState wsAttribute;
    public static WriteState wsClosed;
    public static WriteState wsContent;
    public static WriteState wsElement;
    public static WriteState wsStart;
    public static Formatting fmtNone;
    public static Formatting fmtIndented;
    public static XmlNodeType ntNone;
    public static XmlNodeType ntElement;
    public static XmlNodeType ntAttribute;
    public static XmlNodeType ntEndElement;
    public static XmlNodeType ntComment;
    public static XmlNodeType ntDeclaration;
    public static XmlNodeType ntDocumentType;
    public static XmlNodeType ntText;

    static CRTypes() 
    {
        // Runs before the dependency constructors; the assignments touch only System.Xml enums, so
        // none of those units is needed.
        __initialization();

        RuntimeHelpers.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.Classes).TypeHandle);
        RuntimeHelpers.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);

        InitializeTypesHook();
    }

    public static void InitializeTypesHook() {
    }

    
    /* INITIALIZATION AND FINALIZATION CODE */

    // -----------------------------------
    // ---------- PRIVATE AREA -----------
    // -----------------------------------

    private static void __initialization() {
        wsAttribute = WriteState.Attribute;
        wsClosed = WriteState.Closed;
        wsContent = WriteState.Content;
        wsElement = WriteState.Element;
        wsStart = WriteState.Start;
        fmtNone = Formatting.None;
        fmtIndented = Formatting.Indented;
        ntNone = XmlNodeType.None;
        ntElement = XmlNodeType.Element;
        ntAttribute = XmlNodeType.Attribute;
        ntEndElement = XmlNodeType.EndElement;
        ntComment = XmlNodeType.Comment;
        // The short name drops the Xml prefix: ntDeclaration maps to XmlNodeType.XmlDeclaration,
        // and no member named Declaration is used.
        ntDeclaration = XmlNodeType.XmlDeclaration;
        ntDocumentType = XmlNodeType.DocumentType;
        ntText = XmlNodeType.Text;
    }
}
}
