/*
 * Wires the address, contact person, account data, history, VAT ID check and custom field editors
 * into the dependency container, with their dialog controllers, models, services and data
 * gateways. Configure is the module's registration entry point and passes the registrar to
 * RegisterTypes, which performs every registration. Two services are registered with
 * RegisterTypeInstance, so one shared object backs them. The other registrations use RegisterType.
 * The module adds nothing to navigation.
 */
using CYLATRO.Infrastructure.Modularity;
using CYLATRO.Infrastructure.Navigation;
using CYLATRO.Wawi.Editors.Adressen;
using CYLATRO.Wawi.Editors.Adressen.Model;
using CYLATRO.Wawi.Editors.Adressen.UstId;
using CYLATRO.Wawi.Editors.Adressen.UstId.Controller;
using CYLATRO.Wawi.Editors.Ansprechpartner;
using CYLATRO.Wawi.Editors.Bankverbindung;
using CYLATRO.Wawi.Editors.Contracts;
using CYLATRO.Wawi.Editors.Contracts.Adresse;
using CYLATRO.Wawi.Editors.Contracts.Ansprechpartner;
using CYLATRO.Wawi.Editors.Contracts.Bankverbindung;
using CYLATRO.Wawi.Editors.Contracts.Historie;
using CYLATRO.Wawi.Editors.Contracts.Repository;
using CYLATRO.Wawi.Editors.EigeneFelder.Presentation;
using CYLATRO.Wawi.Editors.Historie;
using CYLATRO.Wawi.Editors.Historie.InfoDialog;
using CYLATRO.Wawi.Editors.Kontodaten;
using CYLATRO.Wawi.Editors.Repositories;
using CYLATRO.Wawi.Editors.Services;
using CYLATRO.Data.DataGateway.Contracts.CommonSelector;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.Repository;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Business.Historie;
using CYLATRO.Wawi.Stammdaten.Core.Contracts.EigeneFelder;
using CYLATRO.Wawi.UserManagement.Contracts;
using CYLATRO.Wawi.Kundenverwaltung.Contracts.VatCheck.Dialog;
using IOC = CYLATRO.Infrastructure.Ioc;

namespace CYLATRO.Wawi.Editors;

public sealed class EditorsModule : ModuleBase
{
    #region Methods

    /// <summary>
    /// Registrations are grouped by editor. Several controllers are registered by their concrete
    /// type alone, so consumers must request that class itself rather than an interface.
    /// </summary>
    private void RegisterTypes(IOC.ITypeRegistrar typeRegistrar)
    {
        // No interface is given, so the container resolves this controller only as
        // AdresseEditorController.
        typeRegistrar.RegisterType<AdresseEditorController>();
        typeRegistrar.RegisterType<IAdresseEditorDialogController, AdresseEditorDialogController>();

        typeRegistrar.RegisterType<IAdresseEditorModel, AdresseEditorModel>();
        typeRegistrar.RegisterType<IAdresseEditorService, AdresseEditorService>();

        typeRegistrar.RegisterType<IAddressLocationController, AddressLocationController>();
        typeRegistrar.RegisterType<IAddressLocationService, AddressLocationService>();

        typeRegistrar.RegisterType<IAdresseDataGateway, AdresseDataGateway>();

        // An open generic mapping: any closed request such as IEigeneFelderContainerController<T>
        // resolves to EigeneFelderContainerController<T> with the same T, so one line covers every
        // entity type.
        typeRegistrar.RegisterType(typeof(IEigeneFelderContainerController<>), typeof(EigeneFelderContainerController<>));
        // The open generic model is mapped to itself, so each closed EigeneFelderContainerModel<T>
        // can be injected directly.
        typeRegistrar.RegisterType(typeof(EigeneFelderContainerModel<>), typeof(EigeneFelderContainerModel<>));

        typeRegistrar.RegisterType<IHistorieEditorController, HistorieEditorController>();
        typeRegistrar.RegisterType<IInfoDialogService, InfoDialogService>();

        // Both contact person controllers are registered without an interface and must be
        // requested by class.
        typeRegistrar.RegisterType<AnsprechpartnerEditorController>();
        typeRegistrar.RegisterType<AnsprechpartnerEditorDialogController>();
        typeRegistrar.RegisterType<IAnsprechpartnerEditorService, AnsprechpartnerEditorService>();

        typeRegistrar.RegisterType<KontodatenEditorController>();
        typeRegistrar.RegisterType<IKontodatenEditorDialogController, KontodatenEditorDialogController>();

        // Registered with RegisterTypeInstance: one instance serves all callers.
        typeRegistrar.RegisterTypeInstance<IBankverbindungEditorService, BankverbindungEditorService>();

        // Gateway for company data, used for company lookups and a company's VAT ID per country.
        typeRegistrar.RegisterType<IFirmaDataGateway, FirmaDataGateway>();

        // Controller for the VAT ID check. Its dialog controller and dialog service follow.
        typeRegistrar.RegisterType<UstIdPruefungController>();
        typeRegistrar.RegisterType<IUstIdPruefungDialogController, UstIdPruefungDialogController>();
        typeRegistrar.RegisterType<IUstIdValidationDialogService, UstIdValidationDialogService>();

        // One settings service for all history editors, so a filter saved in one reaches the others.
        typeRegistrar.RegisterTypeInstance<HistorySettingsService, HistorySettingsService>();

        // The data gateways and services the editors read and write through.
        typeRegistrar.RegisterType<ICommonSelectorDataGateway, CommonSelectorDataGateway>();
        typeRegistrar.RegisterType<IKundeDataGateway, KundeDataGateway>();
        typeRegistrar.RegisterType<IUstIdValidationDataGateway, UstIdValidationDataGateway>();
        typeRegistrar.RegisterType<IVatCheckService, VatCheckService>();
        typeRegistrar.RegisterType<IHistorieWriterService, HistorieWriterService>();
        typeRegistrar.RegisterType<IKundenHistorieService, KundenHistorieService>();
        typeRegistrar.RegisterType<IEigeneFelderService, EigeneFelderService>();
        typeRegistrar.RegisterType<IUserSettingsService, UserSettingsService>();
    }

    /// <summary>
    /// Module entry point for the container. All registrations happen in RegisterTypes.
    /// </summary>
    public override void Configure(IOC.ITypeRegistrar typeRegistrar)
    {
        RegisterTypes(typeRegistrar);
    }

    /// <summary>
    /// Left empty. This module registers no navigation targets.
    /// </summary>
    public override void ConfigureNavigationTargets(INavigationTargetRegistry navigation)
    {
    }

    #endregion
}
