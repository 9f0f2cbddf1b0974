/*
 * Gives the DevExpress AsyncCommand<IVorgang> a type of its own. The execute and can-execute
 * delegates go unchanged to the base, which receives the IVorgang as the command parameter.
 */
using System;
using System.Threading.Tasks;
using DevExpress.Mvvm;
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.Vorgangserkennung;

namespace CYLATRO.Wawi.Organizer.Ticket.Shared.Attachments
{
    public sealed class AttachVorgangCommand : AsyncCommand<IVorgang>
    {
        public AttachVorgangCommand
        (
            Func<IVorgang, Task> executeMethod,
            Func<IVorgang, bool> canExecuteMethod
        )
            : base(executeMethod, canExecuteMethod)
        {
        }
    }
}
