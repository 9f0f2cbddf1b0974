/*
 * Defines a bool attached property, default false, that marks elements whose clicks must not
 * expand or collapse the surrounding layout group. ExpandLayoutGroupOnClickBehavior reads it on
 * the element directly under the mouse.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.LayoutGroup
{
    using System.Windows;

    internal static class LayoutGroupAttachedProperties
    {
        #region Properties

        /// <summary>
        /// An attached property of this class, read and written through the Get/Set accessors below.
        /// </summary>
        public static readonly DependencyProperty SkipLayoutGroupExpandAndCollapseProperty =
            DependencyProperty.RegisterAttached(
                "SkipLayoutGroupExpandAndCollapse",
                typeof(bool),
                typeof(LayoutGroupAttachedProperties),
                new PropertyMetadata(false));
        #endregion

        #region Methods

        public static void SetSkipLayoutGroupExpandAndCollapse(DependencyObject element, bool value)
        {
            element.SetValue(SkipLayoutGroupExpandAndCollapseProperty, value);
        }

        public static bool GetSkipLayoutGroupExpandAndCollapse(DependencyObject element)
        {
            // The unboxing cast also works for elements that never had the property set, because
            // the metadata supplies the default false.
            return (bool)element.GetValue(SkipLayoutGroupExpandAndCollapseProperty);
        }
        #endregion
    }
}
