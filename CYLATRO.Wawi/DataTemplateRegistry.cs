using System.Reflection;
using System.Windows;
using CYLATRO.Infrastructure.Modularity;

namespace CYLATRO.Wawi
{
    /// <summary>
    /// Puts a data template "view model type → view" into the application's resources for each
    /// view; a module's assembly brings its views as the types marked with the view marker
    /// (<c>IViewFor&lt;TViewModel&gt;</c>).
    /// </summary>
    public sealed class DataTemplateRegistry : IDataTemplateRegistry
    {
        private readonly ResourceDictionary _resources;
        private readonly Type _viewMarker;

        public DataTemplateRegistry(ResourceDictionary resources, Type viewMarker)
        {
            _resources = resources;
            _viewMarker = viewMarker;
        }

        public bool RegisterAssembly(Assembly assembly)
        {
            var views = assembly.GetTypes()
                                .Where(type => !type.IsAbstract && typeof(FrameworkElement).IsAssignableFrom(type))
                                .SelectMany(type => type.GetInterfaces()
                                                        .Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == _viewMarker)
                                                        .Select(i => (View: type, ViewModel: i.GetGenericArguments()[0])))
                                .ToList();

            foreach (var (view, viewModel) in views)
                Register(view, viewModel);

            return views.Count > 0;
        }

        public void Register(Type viewType, Type viewModelType)
        {
            _resources[new DataTemplateKey(viewModelType)] = new DataTemplate(viewModelType)
            {
                VisualTree = new FrameworkElementFactory(viewType),
            };
        }
    }
}
