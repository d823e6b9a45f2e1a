// Stand-in: namespaces of the Delphi for .NET runtime and IDE packages that the converted code names
// only in using directives. Each gets one empty marker type so that the directive compiles.
// Hazard: namespace Borland.Delphi.System makes a bare System inside any namespace Borland.Delphi...
// block bind to it, and Borland.Vcl.SysUtils/Classes/Db/... capture SysUtils./Classes./Db. qualifiers
// inside namespace Borland.Vcl blocks: code there writes global::System and Borland.Vcl.Units.X.
namespace Borland.Delphi.System { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Classes { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.SysUtils { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Imports { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Data { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Interfaces { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Exceptions { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Controls { internal static class __NamespaceMarker { } }
namespace Borland.Delphi.Common { internal static class __NamespaceMarker { } }
namespace Borland.Data { internal static class __NamespaceMarker { } }
namespace Borland.Data.Common { internal static class __NamespaceMarker { } }
namespace Borland.VclRtl { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.SysUtils { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Design { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Classes { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Variants { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Dialogs { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Forms { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Graphics { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.XmlIntf { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.XmlDom { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.XmlDoc { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.ExtCtrls { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.VarUtils { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.StdCtrls { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Db { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.DateUtils { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Controls { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.ComCtrls { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Buttons { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Units.Davclasses { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.TypInfo { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Sysinit { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Stdvcl { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Stdctrls { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Designintf { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Design.VCLEditors { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Design.Designeditors { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Design.DesignIntf { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Design.Datasetdesigner { internal static class __NamespaceMarker { } }
namespace Borland.Vcl.Comctrls { internal static class __NamespaceMarker { } }
