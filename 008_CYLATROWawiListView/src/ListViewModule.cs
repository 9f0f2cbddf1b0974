/*
 * Plugs the list-view feature into the module host. Configure registers the controllers, layout
 * models, gateways and services with the type registrar. Startup then installs this assembly's
 * column-chooser factory and its table-view, tree-list and grid-control behavior factories into
 * the shared settings classes. It also merges this assembly's styles and translations into the
 * application resources, and registers the test-automation feature flag when a flag registrator
 * can be resolved. Startup resolves IResourceService, so it relies on the registration made in
 * Configure. Shutdown and navigation-target registration do nothing.
 */
using CYLATRO.Framework.UI.WPF.AttachedProperties;
using CYLATRO.Framework.UI.WPF.Behaviors.GridControl;
using CYLATRO.Framework.UI.WPF.Behaviors.TableView;
using CYLATRO.Framework.UI.WPF.Behaviors.TreeListView;
using CYLATRO.Data.Contracts.Gateways.Benutzer;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Infrastructure.Localization;
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Mvvm.Services;
using CYLATRO.Wawi.FeatureFlags.Core.Contracts;
using CYLATRO.Wawi.FeatureFlags.Core.Contracts.ApplicationsServices;
using CYLATRO.Wawi.ListView.ApplicationServices;
using CYLATRO.Wawi.ListView.Contracts;
using CYLATRO.Wawi.ListView.Contracts.ListViewEditor;
using CYLATRO.Wawi.ListView.Contracts.TableListView;
using CYLATRO.Wawi.ListView.GridControlBehavior;
using CYLATRO.Wawi.ListView.Presentation;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor;
using CYLATRO.Wawi.ListView.Presentation.ListViewEditor.ColumnEditor;
using CYLATRO.Wawi.ListView.Repository;
using CYLATRO.Wawi.UserManagement.Contracts.Repository;
using CYLATRO.WPF.Clipboard;
using CYLATRO.Wawi.ListView.TreeViewBehavior;
using CYLATRO.Wawi.ListView.TableListView;
using CYLATRO.Wawi.ListView.TableViewBehavior;
using System;
using DevExpress.Xpf.Core;

namespace CYLATRO.Wawi.ListView;

public class ListViewModule : ModuleBase
{
    private void RegisterTypes(ITypeRegistrar typeRegistrar)
    {
        // Master-Detail
        typeRegistrar.RegisterType(typeof(IListViewController<>), typeof(ListViewController<>));
        // The open generic interface is mapped to the open generic class. Any closed master-detail
        // controller with two type arguments then resolves to the matching
        // MasterDetailListViewController.
        typeRegistrar.RegisterType(typeof(IMasterDetailListViewController<,>), typeof(MasterDetailListViewController<,>));
        // These controllers are registered under their own type, with no interface, so callers
        // resolve the concrete class directly.
        typeRegistrar.RegisterType<ListViewEditorDialogController>();
        typeRegistrar.RegisterType<ListViewEditorController>();
        typeRegistrar.RegisterType<ColumnEditorController>();

        typeRegistrar.RegisterType(typeof(ITableListViewController<>), typeof(TableListViewController<>));
      

        // ListLayoutModel is registered both behind IListLayoutModel and under its own type, so it
        // can be resolved either way.
        typeRegistrar.RegisterType<IListLayoutModel, ListLayoutModel>();
        // registriere eine Instanz des ListLayoutModels, die von anderen Services verwendet werden kann
        typeRegistrar.RegisterType<ListLayoutModel>();
        typeRegistrar.RegisterType<ColumnEditorModel>();
        typeRegistrar.RegisterType<TableListViewLayoutService>();

        // The stores and services the list views use; one layout gateway keeps the layout cache.
        typeRegistrar.RegisterTypeInstance<ILayoutDataGateway, LayoutDataGateway>();
        // Unlike the layout gateway above, these are registered with RegisterType rather than
        // RegisterTypeInstance.
        typeRegistrar.RegisterType<IBenutzerDataGateway, BenutzerDataGateway>();
        typeRegistrar.RegisterType<IClipboardService, ClipboardService>();
        typeRegistrar.RegisterType<IResourceService, ResourceService>();
    }

    /// <summary>
    /// Called by the module host to register types; it only delegates to RegisterTypes.
    /// </summary>
    public override void Configure(ITypeRegistrar typeRegistrar)
    {
        RegisterTypes(typeRegistrar);
    }

    /// <summary>
    /// The Initialize calls go through static settings classes, so each factory is installed once
    /// for the process rather than per view.
    /// </summary>
    public override void Startup(IInstanceResolver instanceResolver)
    {
        GridViewSettings.InitializeColumnChooserFactory(new WawiColumnChooserFactory());

        // TreeView (AutoExpand etc.)
        TreeListViewSettings.InitializeBehaviorFactory(new TreeListViewSettingsBehaviorFactory());

        TableViewSettings.InitializeBehaviorFactory(new TableViewSettingsBehaviorFactory());
        
        GridControlSettings.InitializeBehaviorFactory(new GridControlSettingsBehaviorFactory());


        // Komponenteneigenen Styles werden dem ergänzt
        var resourceService = instanceResolver.GetInstance<IResourceService>();
        // Styles are merged before translations, and both go into the same resolved resource
        // service.
        RegisterGlobalComponentStyles(resourceService);
        RegisterTranslations(instanceResolver.GetInstance<ILocalizationService>(), resourceService);

        // TryGetInstance lets startup finish when no feature-flag registrator is registered; the
        // test-automation flag is then simply not registered.
        if (instanceResolver.TryGetInstance(out IFeatureFlagRegistrator featureFlagRegistrator))
        {
            featureFlagRegistrator.Register(ListViewFeatures.ListViewTestAutomationFeature);
        }
    }

    /// <summary>
    /// Merges the Generic.xaml theme dictionary through a pack URI, whose assembly name must match
    /// the name of this assembly.
    /// </summary>
    private static void RegisterGlobalComponentStyles(IResourceService resourceService)
    {
        resourceService.AddResource(new Uri("pack://application:,,,/CYLATRO.Wawi.ListView;component/Themes/Generic.xaml"));
    }

    /// <summary>
    /// The resource-based translations, then the XAML translation dictionary of this assembly.
    /// </summary>
    private static void RegisterTranslations(ILocalizationService localizationService, IResourceService resourceService)
    {
        // Strings from the assembly's generated Resources class become available through the
        // localization service via its ResourceManager.
        localizationService.AddLocalizationProvider(new ResourceLocalizationProvider(Properties.Resources.ResourceManager));
        // The XAML translation dictionary goes into the same resource service as the theme styles.
        resourceService.AddResource(new Uri("pack://application:,,,/CYLATRO.Wawi.ListView;component/Presentation/Resources/Translations.xaml"));
    }

    /// <summary>
    /// The static factories installed in Startup are not reset here.
    /// </summary>
    public override void Shutdown()
    {
        // we do not have anything for shutdown
    }

    public override void ConfigureNavigationTargets(INavigationTargetRegistry navigationTargetRegistry)
    {
        // we do not expect navigation targets
    }
}
