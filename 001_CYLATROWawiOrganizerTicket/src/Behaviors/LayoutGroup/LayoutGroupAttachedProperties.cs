namespace CYLATRO.Wawi.Organizer.Ticket.Behaviors.LayoutGroup
{
    using System.Windows;

    /// <summary>
    /// Lets XAML mark elements whose clicks ExpandLayoutGroupOnClickBehavior must ignore. The value
    /// defaults to false.
    /// </summary>
    internal static class LayoutGroupAttachedProperties
    {
        #region Properties

        /// <summary>
        /// Registered as a normal property owned by FrameworkElement, but used through the
        /// attached-style Get/Set accessors below.
        /// </summary>
        public static readonly DependencyProperty SkipLayoutGroupExpandAndCollapseProperty =
            DependencyProperty.Register(
                "SkipLayoutGroupExpandAndCollapse",
                typeof(bool),
                typeof(FrameworkElement),
                new PropertyMetadata(false));
        #endregion

        #region Methods

        public static void SetSkipLayoutGroupExpandAndCollapse(DependencyObject element, bool value)
        {
            element.SetValue(SkipLayoutGroupExpandAndCollapseProperty, value);
        }

        public static bool GetSkipLayoutGroupExpandAndCollapse(DependencyObject element)
        {
            return (bool)element.GetValue(SkipLayoutGroupExpandAndCollapseProperty);
        }
        #endregion
    }
}
