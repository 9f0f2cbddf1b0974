/*
 * Registers the list view's controllers and models with the IoC registrar, then adds its
 * translation provider and its XAML translation resource dictionary. The constructor only stores
 * the three injected services. Initialize is what uses them, in that order, so nothing is
 * registered until the host calls it.
 */
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Localization;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Wawi.Contracts.ListView;
using CYLATRO.Wawi.Contracts.Services;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;
using CYLATRO.Wawi.Style;

namespace CYLATRO.Wawi.ListView.Presentation
{
    [ModuleDependency("WawiWindowsModule")]
    public class ListViewModule : IModule
    {
        private readonly ITypeRegistrar m_typeRegistrar;
        private readonly ILocalizationService m_localizationService;
        private readonly IResourceService m_resourceService;

        public ListViewModule(ITypeRegistrar typeRegistrar, ILocalizationService localizationService, IResourceService resourceService)
        {
            m_typeRegistrar = typeRegistrar;
            m_localizationService = localizationService;
            m_resourceService = resourceService;
        }
        private void RegisterComponents(ITypeRegistrar registrar)
        {
            // This open generic mapping lets the registrar resolve IListViewController<T> to
            // ListViewController<T> for any item type T.
            registrar.RegisterType(typeof(IListViewController<>), typeof(ListViewController<>));
            registrar.RegisterType<ListViewEditorDialogController>();
            registrar.RegisterType<ListViewEditorController>();
            registrar.RegisterType<ColumnEditorController>();
            // ListLayoutModel is registered both behind IListLayoutModel and as itself, so it can
            // be resolved as either type.
            registrar.RegisterType<IListLayoutModel, ListLayoutModel>();
            registrar.RegisterType<ListLayoutModel>();
            registrar.RegisterType<ColumnEditorModel>();
        }
        private void RegisterResourceDictionary(IResourceService resourceService)
        {
            // The pack URI points at Translations.xaml inside the CYLATRO.Wawi.ListView assembly,
            // so the dictionary must be compiled into that assembly at that path.
            resourceService.AddResource(new Wawi.Style.SharedResourceDictionary(new System.Uri(@"pack://application:,,,/CYLATRO.Wawi.ListView;component/Presentation/Resources/Translations.xaml")));
        }
        private void RegisterTranslations(ILocalizationService localizationService)
        {
            ResourceLocalizationProvider provider = new ResourceLocalizationProvider(Properties.Resources.ResourceManager);
            localizationService.AddLocalizationProvider(provider);
        }

        public void Initialize()
        {
            RegisterComponents(m_typeRegistrar);
            RegisterTranslations(m_localizationService);
            RegisterResourceDictionary(m_resourceService);
        }
    }
}
