/*
 * Holds the inbound and outbound email channel passwords as one serializable unit kept in the
 * secure vault. Both lists start empty and are only edited, never replaced.
 */
using System;
using System.Collections.Generic;
using cylatroCore.Classes.Encryption;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;

namespace CYLATRO.Wawi.Organizer.Ticket.Services.PasswordMigration;

[Serializable, System.Reflection.Obfuscation(Exclude = true)]
[SlotId(Slottype.Id.kSlotId2)]
public sealed class EmailKommunikationskanalPasswordsCryptoCategory
{
    public IList<EmailEingangskanalPassword> EingangskanalPasswords { get; } =
        new List<EmailEingangskanalPassword>();

    public IList<EmailAusgangskanalPassword> AusgangskanalPasswords { get; } =
        new List<EmailAusgangskanalPassword>();
}
