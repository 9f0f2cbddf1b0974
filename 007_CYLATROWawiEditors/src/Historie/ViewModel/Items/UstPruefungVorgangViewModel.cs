/*
 * History entry whose key is a plain string for UstPruefenDetailsOeffnenCommand; the constructor's
 * text argument becomes Key, not Text.
 */
using CYLATRO.Wawi.Editors.Historie.Commands;
using CYLATRO.Wawi.Kundenverwaltung.Core.Contracts.Data.Historie;

namespace CYLATRO.Wawi.Editors.Historie.ViewModel.Items;

internal class UstPruefungVorgangViewModel : OpenableVorgangViewModelBase<string, UstPruefenDetailsOeffnenCommand>
{
    public UstPruefungVorgangViewModel(UstPruefenDetailsOeffnenCommand oeffnenCmd, string text) : base(oeffnenCmd, text)
    {
    }
}
