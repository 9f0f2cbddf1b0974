/*
 * Picks a card template for each attachment. Admins always get the admin template; other users get
 * the shared or unshared template, chosen by the attachment's Shared flag.
 */
using System.Windows;
using System.Windows.Controls;
using CYLATRO.Infrastructure.Ioc;
using CYLATRO.Wawi.UserManagement.Contracts;
using DevExpress.Xpf.Grid;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments;

public class AttachmentContentTemplateSelector : DataTemplateSelector
{
    private readonly IUserAccountService _userAccountService;

    public AttachmentContentTemplateSelector()
    {
        // The user service is resolved here because this parameterless constructor gives the
        // selector no way to receive the service as an argument.
        var resolver = new InstanceResolver();
        _userAccountService = resolver.GetInstance<IUserAccountService>();
    }

    public DataTemplate SharedTemplate { get; set; }
    public DataTemplate TemplateAdmin { get; set; }
    public DataTemplate UnsharedTemplate { get; set; }

    public override DataTemplate SelectTemplate(object item, DependencyObject container)
    {
        // Any item that is not a card whose row is an AttachmentViewModel falls back to the base
        // selector.
        if (item is not CardData { Row: AttachmentViewModel atach })
            return base.SelectTemplate(item, container);

        // The admin check comes first, so admins see TemplateAdmin whatever the Shared flag is.
        // The current user is read on every call.
        if (_userAccountService.CurrentUser.UserIsAdmin)
            return TemplateAdmin;

        if (!atach.Shared)
            return UnsharedTemplate;
        return SharedTemplate;
    }
}
