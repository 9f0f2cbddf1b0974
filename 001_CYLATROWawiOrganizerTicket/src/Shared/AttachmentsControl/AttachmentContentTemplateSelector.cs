/*
 * Chooses the DevExpress card template for an attachment row: administrators get the admin
 * template, and other users get the shared or unshared template depending on the attachment's
 * Shared flag.
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using CYLATRO.Wawi.UserManagement.Contracts;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentsControl;

public class AttachmentContentTemplateSelector : DataTemplateSelector
{
    private readonly IUserAccountService _userAccountService;

    public AttachmentContentTemplateSelector()
    {
        // The service is resolved once per selector, but CurrentUser is read on every
        // SelectTemplate call.
        _userAccountService = new CYLATRO.Infrastructure.Ioc.InstanceResolver().GetInstance<IUserAccountService>();
    }
    
    public override DataTemplate? SelectTemplate(object? item, DependencyObject? container)
    {
        if (item is CardData { Row: AttachmentViewModel attachment })
        {
            // The admin check runs first, so an administrator sees TemplateAdmin whether or not
            // the attachment is shared.
            if (_userAccountService.CurrentUser.UserIsAdmin)
            {
                return TemplateAdmin;
            }

            if (!attachment.Shared)
            {
                return UnsharedTemplate;
            }

            return SharedTemplate;
        }

        // Anything that is not a card wrapping an AttachmentViewModel falls back to the base
        // selector.
        return base.SelectTemplate(item, container);
    }

    public DataTemplate SharedTemplate { get; set; }
    public DataTemplate TemplateAdmin { get; set; }
    public DataTemplate UnsharedTemplate { get; set; }
}
