// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Reflection;
using System.Windows;

namespace DevExpress.Xpf.LayoutControl;

/// <summary>Resource key of a layout-control theme resource.</summary>
public class LayoutControlThemeKeyExtension : ResourceKey
{
    public LayoutControlThemeKeyExtension() { }

    public LayoutControlThemeKeyExtension(LayoutControlThemeKeys resourceKey) => ResourceKey = resourceKey;

    public LayoutControlThemeKeys ResourceKey { get; set; }
    public override Assembly Assembly => typeof(LayoutControlThemeKeyExtension).Assembly;
    public override bool Equals(object obj) => obj is LayoutControlThemeKeyExtension other && other.ResourceKey == ResourceKey;
    public override int GetHashCode() => ResourceKey.GetHashCode();
}
