// Plain stand-in for the DevExpress WPF suite (not its code). The program imports these namespaces
// without using a type from them; one internal marker each lets the imports resolve.
namespace DevExpress.Mvvm.DataAnnotations { internal static class NamespaceMarker { } }
namespace DevExpress.Office.Export.Html { internal static class NamespaceMarker { } }
namespace DevExpress.Office.Internal { internal static class NamespaceMarker { } }
namespace DevExpress.Xpf.Printing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraRichEdit.View { internal static class NamespaceMarker { } }
