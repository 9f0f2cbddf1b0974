/*
 * Builds attached bool properties whose change callback adds a behaviour to the element's
 * Interaction behaviours or removes it, remembering for each element and property which instance
 * it added so that the same instance can be taken off later.
 */
using System.Runtime.CompilerServices;
using System.Windows;
using DevExpress.Mvvm.UI.Interactivity;

namespace CYLATRO.Framework.UI.WPF.Behaviors
{
    /// <summary>
    /// An attached bool that attaches a behaviour to the element while it is true and takes it off
    /// again when it turns false.
    /// </summary>
    internal static class BehaviorSwitch
    {
        /// <summary>
        /// Weak keys let an element be collected along with its entry; the inner dictionary holds
        /// at most one behaviour per switch property.
        /// </summary>
        private static readonly ConditionalWeakTable<DependencyObject, Dictionary<DependencyProperty, Behavior>> AttachedBehaviors = new();

        internal static DependencyProperty Register(string name, Type ownerType, Func<Behavior> createBehavior)
        {
            return DependencyProperty.RegisterAttached(name, typeof(bool), ownerType,
                new PropertyMetadata(false, (element, e) => Toggle(element, e.Property, (bool)e.NewValue, createBehavior)));
        }

        private static void Toggle(DependencyObject element, DependencyProperty property, bool on, Func<Behavior> createBehavior)
        {
            var behaviors = Interaction.GetBehaviors(element);
            var attached = AttachedBehaviors.GetOrCreateValue(element);
            // Removing any earlier instance first keeps at most one behaviour per switch on an
            // element.
            if (attached.Remove(property, out var previous))
            {
                behaviors.Remove(previous);
            }

            // A null from createBehavior leaves the switch true with nothing attached.
            if (on && createBehavior() is { } behavior)
            {
                attached[property] = behavior;
                behaviors.Add(behavior);
            }
        }
    }
}
