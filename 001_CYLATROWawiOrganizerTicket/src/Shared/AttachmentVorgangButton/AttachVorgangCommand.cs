/*
 * Gives the attach buttons' async command a named type; it adds no behaviour and passes both
 * delegates to DevExpress AsyncCommand<IVorgang>, so its parameter is an IVorgang.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;

// ReSharper disable once CheckNamespace
namespace CYLATRO.Wawi.Organizer.Ticket.Shared.AttachmentVorgangButton
{
    public sealed class AttachVorgangCommand : AsyncCommand<IVorgang>
    {
        public AttachVorgangCommand(Func<IVorgang?, Task?>? executeMethod, Func<IVorgang?, bool>? canExecuteMethod) : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
