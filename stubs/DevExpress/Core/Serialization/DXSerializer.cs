// Plain stand-in for the DevExpress WPF suite (not its code): only the members this program calls.
using System.Windows;

namespace DevExpress.Xpf.Core.Serialization;

/// <summary>Layout serialisation hooks: handlers are kept per object.</summary>
public static class DXSerializer
{
    public static void AddAllowPropertyHandler(DependencyObject d, AllowPropertyEventHandler handler) => Handlers(d).Add(handler);
    public static void RemoveAllowPropertyHandler(DependencyObject d, AllowPropertyEventHandler handler) => Handlers(d).Remove(handler);
    public static void AddShouldSerializeCollectionItemHandler(DependencyObject d, XtraShouldSerializeCollectionItemEventHandler handler) => Handlers(d).Add(handler);
    public static void RemoveShouldSerializeCollectionItemHandler(DependencyObject d, XtraShouldSerializeCollectionItemEventHandler handler) => Handlers(d).Remove(handler);

    private static readonly DependencyProperty HandlersProperty = DependencyProperty.RegisterAttached("Handlers", typeof(List<Delegate>), typeof(DXSerializer));

    private static List<Delegate> Handlers(DependencyObject d)
    {
        if (d.GetValue(HandlersProperty) is not List<Delegate> list)
        {
            list = new List<Delegate>();
            d.SetValue(HandlersProperty, list);
        }
        return list;
    }
}
