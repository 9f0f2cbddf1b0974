using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.cylatro-software.de/Wawi/Framework/UI/WPF/AttachedProperties", "CYLATRO.Framework.UI.WPF.AttachedProperties")]
[assembly: XmlnsDefinition("http://schemas.cylatro-software.de/Wawi/Framework/UI/WPF/Behaviors", "CYLATRO.Framework.UI.WPF.Behaviors")]
[assembly: XmlnsDefinition("http://schemas.cylatro-software.de/Wawi/Contracts/MVCVM/View", "CYLATRO.Wawi.Contracts.Mvcvm.View")]
[assembly: XmlnsDefinition("http://schemas.cylatro-software.de/xaml/2018/wawi/style", "CYLATRO.Wawi.Style")]
[assembly: XmlnsDefinition("http://schemas.cylatro-software.de/xaml/2018/wawi/style", "CYLATRO.Wawi.Style.Controls")]
