// Plain stand-in for the DevExpress WPF suite (not its code): the XAML namespaces the program's views use.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core.DataSources")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/themes", "DevExpress.Xpf.Core")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid.LookUp")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/layoutcontrol", "DevExpress.Xpf.LayoutControl")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/richedit", "DevExpress.Xpf.RichEdit")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/mvvm", "DevExpress.Mvvm.UI.Interactivity")]
