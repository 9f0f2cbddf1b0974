/*
 * Finds the Kunde or Lieferant behind tickets from their recipient mail addresses, stores each
 * match on the ticket, and hands the tickets to the Vorgang detection worker.
 * ErkenneAnsprechpartnerAsync reads each ticket's mail entities on one batch connection and
 * filters them. It turns them into AnsprechpartnerMailAdress values through the aggregate, then
 * lets the repository and the contact matcher resolve addresses to contacts before merging them
 * back onto ticket keys. The ticket-to-Kunde and ticket-to-Lieferant maps are written on the same
 * connection, the affected tickets are pushed to the worker, and the matches are returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CYLATRO.Data.Contracts.Keys;
using CYLATRO.Data.Contracts.Keys.Ticketsystem;
using CYLATRO.Database;
using CYLATRO.Shared.Extensions;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Kontakterkennung;
using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.Ticket;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository;
using CYLATRO.Wawi.Organizer.Ticket.Core.Repository.Entities;
using cylatroErrorHandling.Extensions;

namespace CYLATRO.Wawi.Organizer.Ticket.ApplicationServices.Vorgangserkennung
{
 // ReSharper disable once ClassNeverInstantiated.Global
 internal class AnsprechpartnerErkennungService : Core.Contracts.Vorgangserkennung.IAnsprechpartnerErkennungService
 {
  private readonly IAnsprechpartnererkennungRepository _ansprechpartnererkennungRepository;
  private readonly Core.Contracts.Vorgangserkennung.IVorgangserkennungWorker _vorgangserkennungWorker;
  private readonly Core.Domain.Kontakterkennung.IKontakterkennungKontaktMatcher _kontakterkennungKontaktMatcher;

  /// <summary>
  /// CodeGuard rejects each null dependency, so the fields are never null afterwards.
  /// </summary>
  public AnsprechpartnerErkennungService(IAnsprechpartnererkennungRepository ansprechpartnererkennungRepository, Core.Contracts.Vorgangserkennung.IVorgangserkennungWorker vorgangserkennungWorker, Core.Domain.Kontakterkennung.IKontakterkennungKontaktMatcher kontakterkennungKontaktMatcher)
  {
   CodeGuard.ArgumentNotNull(ansprechpartnererkennungRepository, nameof(ansprechpartnererkennungRepository));
   CodeGuard.ArgumentNotNull(vorgangserkennungWorker, nameof(vorgangserkennungWorker));
   CodeGuard.ArgumentNotNull(kontakterkennungKontaktMatcher, nameof(kontakterkennungKontaktMatcher));

   _ansprechpartnererkennungRepository = ansprechpartnererkennungRepository;
   _vorgangserkennungWorker = vorgangserkennungWorker;
   _kontakterkennungKontaktMatcher = kontakterkennungKontaktMatcher;
  }

  /// <summary>
  /// Passes straight through to the repository without opening the batch connection that
  /// ErkenneAnsprechpartnerAsync uses.
  /// </summary>
  public IList<TicketKey> GetTicketsOhneAnsprechpartner() => _ansprechpartnererkennungRepository.GetTicketsOhneAnsprechpartner();

  /// <summary>
  /// AntwortTyp is cast to NachrichtTyp by number, so the stored numbers must line up with that
  /// enum's values.
  /// </summary>
  private AnsprechpartnerMailAdress CreateAnsprechpartnerMailAdressFrom(RelevanteTicketsFuerAnsprechpartnerErkennungEntity arg)
  {
   return new AnsprechpartnerMailAdress(arg.TicketKey, arg.Email, (NachrichtTyp) arg.AntwortTyp);
  }

  /// <summary>
  /// Joins each address to its matched contact by the Mailadress string and drops addresses with no
  /// dictionary entry. The HashSet collapses identical tuples, so two addresses yielding the same
  /// ticket and contact give one tuple.
  /// </summary>
  private ISet<(TicketKey ticketKey, KundeKey kundeKey, LieferantKey lieferantKey)> MergeMatchingEntitiesWithMailadressTicketKeyRelations(ISet<AnsprechpartnerMailAdress> mailAdressenMitTicketKeys, Dictionary<string, MatchingKundeOrLieferant> mailAdressWithKundeOrLieferantDictionary)
  {
   var tuples = new HashSet<(TicketKey ticketKey, KundeKey kundeKey, LieferantKey lieferantKey)>();

   foreach (var mailAdress in mailAdressenMitTicketKeys)
   {
    MatchingKundeOrLieferant entity = mailAdressWithKundeOrLieferantDictionary.ContainsKey(mailAdress.Mailadress) ? mailAdressWithKundeOrLieferantDictionary[mailAdress.Mailadress] : null;

    if (entity is not null)
    {
     tuples.Add((mailAdress.Key, entity.Kunde, entity.Lieferant));
    }
   }

   return tuples;
  }

  public async Task<IReadOnlyCollection<Core.Contracts.Vorgangserkennung.ErkannterKontakt>> ErkenneAnsprechpartnerAsync(IReadOnlyCollection<TicketKey> ticketKeys)
  {
   // A null collection throws; an empty one returns an empty list before any database connection
   // is opened.
   CodeGuard.ArgumentNotNull(ticketKeys, nameof(ticketKeys));

   if (!ticketKeys.Any())
   {
    return new List<Core.Contracts.Vorgangserkennung.ErkannterKontakt>();
   }

   Dictionary<TicketKey, KundeKey> ticketsMitKunden;
   Dictionary<TicketKey, LieferantKey> ticketsMitLieferanten;

   // Every repository read and both writes share this batch connection, and each early return
   // inside still disposes it through using.
   using (var connection = DbConnectionManager.Current.GetDatabaseConnection().BeginBatch())
   {
    var ticketKeysWithEmpfaengerMailadressesAsync = await _ansprechpartnererkennungRepository.GetTicketKeysWithEmpfaengerMailadressesAsync(ticketKeys, connection);

    //Prüfung auf fehlende Ansprechpartner
    if (!ticketKeysWithEmpfaengerMailadressesAsync.Any())
    {
     return new List<Core.Contracts.Vorgangserkennung.ErkannterKontakt>();
    }

    // Flattens the entities of all tickets and drops duplicates. It keeps only rows whose
    // Vorgaenge and Ansprechpartner are not yet detected and whose email is not blank.
    List<RelevanteTicketsFuerAnsprechpartnerErkennungEntity> relevanteTickets = ticketKeysWithEmpfaengerMailadressesAsync
                                                                                .Values
                                                                                .SelectMany(mail =>
                                                                                   mail)
                                                                                .Distinct()
                                                                                .Where(entity =>
                                                                                   !entity.nVorgaengeErkannt &&
                                                                                   !entity.nAnsprechpartnerBereitsErkannt &&
                                                                                   !string.IsNullOrWhiteSpace(entity.Email))
                                                                                .ToList();

    // With nothing left to match, tickets still lacking Vorgang detection are pushed to the worker
    // anyway, the set removing repeated keys, and no contact is returned.
    if (relevanteTickets.IsEmpty())
    {
     ISet<TicketKey> relevanteTicketKeys = new HashSet<TicketKey>();

     foreach (var ticketKeyEntityPair in ticketKeysWithEmpfaengerMailadressesAsync.SelectMany(
        entity => entity.Value.Where(x => !x.nVorgaengeErkannt)
                        .Select(x => x.TicketKey))
     )
     {
      relevanteTicketKeys.Add(ticketKeyEntityPair);
     }

     _vorgangserkennungWorker.Push(relevanteTicketKeys);

     return new List<Core.Contracts.Vorgangserkennung.ErkannterKontakt>();
    }

    var ansprechpartnerMailAdressesAggregate =
     new AnsprechpartnerMailAdressesAggregate(relevanteTickets.Select(CreateAnsprechpartnerMailAdressFrom).ToList());

    // Only the aggregate's address set is queried and merged, not every relevant row.
    ISet<AnsprechpartnerMailAdress> mailAdressenMitTicketKeys = ansprechpartnerMailAdressesAggregate.GetRelevantMailadresses();

    List<LieferantKundeEmailMatchEntity> emailMatchingReadyEntities =
     await _ansprechpartnererkennungRepository.GetMatchingLieferantOrKundeByMailAsync(mailAdressenMitTicketKeys, connection);

    // Being a dictionary, the result maps each mail address to at most one
    // MatchingKundeOrLieferant.
    var mailAdressWithKundeOrLieferantDictionary =
     _kontakterkennungKontaktMatcher.GetMatchingKundeOrLieferantByEntity(emailMatchingReadyEntities);

    List<(TicketKey ticketKey, KundeKey kundeKey, LieferantKey lieferantKey)>
     matchingLieferantLieferantMitTicket
      = MergeMatchingEntitiesWithMailadressTicketKeyRelations(mailAdressenMitTicketKeys, mailAdressWithKundeOrLieferantDictionary).ToList();

    // With no match, nothing is written and no ticket is pushed to the worker.
    if (matchingLieferantLieferantMitTicket.IsEmpty())
    {
     return new List<Core.Contracts.Vorgangserkennung.ErkannterKontakt>();
    }

    // A tuple with a Kunde counts only as a Kunde, even if it also carries a Lieferant. For each
    // ticket the first contact seen wins: a later one of the same kind is skipped, and one of the
    // other kind throws, which is logged before the loop goes on. The tuples come from a HashSet,
    // so the order is not defined; for (T1,K5,null) and (T1,null,L3), T1 keeps K5 and L3 is logged
    // if K5 comes first, or the reverse.
    ticketsMitKunden = new Dictionary<TicketKey, KundeKey>();
    ticketsMitLieferanten = new Dictionary<TicketKey, LieferantKey>();
    foreach (var (ticketKey, kundeKey, lieferantKey) in matchingLieferantLieferantMitTicket)
    {
     try
     {
      if (kundeKey is not null)
      {
       if (ticketsMitLieferanten.ContainsKey(ticketKey))
        throw new InvalidOperationException($@"Es wurde bereits ein Lieferant zum Ticket {ticketKey.Identifier} erkannt ({kundeKey.kKunde} / {ticketsMitLieferanten[ticketKey].kLieferant})");

       if (ticketsMitKunden.ContainsKey(ticketKey))
        continue;

       ticketsMitKunden.Add(ticketKey, kundeKey);
      }
      else if (lieferantKey is not null)
      {
       if (ticketsMitKunden.ContainsKey(ticketKey))
        throw new InvalidOperationException($@"Es wurde bereits ein Kunde zum Ticket {ticketKey.Identifier} erkannt ({lieferantKey.kLieferant} / {ticketsMitKunden[ticketKey].kKunde})");

       if (ticketsMitLieferanten.ContainsKey(ticketKey))
        continue;

       ticketsMitLieferanten.Add(ticketKey, lieferantKey);
      }
     }
     catch (Exception e)
     {
      // WriteSilent logs without rethrowing, so one conflicting ticket does not stop the others.
      ExceptionWriter.WriteSilent(e, includeEnvironment: true);
     }
    }

    // Both maps are saved on the still-open connection, and a ticket is in at most one of them.
    await _ansprechpartnererkennungRepository.SetKundeForTicketsAsync(ticketsMitKunden, connection);
    await _ansprechpartnererkennungRepository.SetLieferantForTicketsAsync(ticketsMitLieferanten, connection);
   }

   // Runs after the connection is disposed, and the set unites both maps' keys so each updated
   // ticket is pushed once.
   _vorgangserkennungWorker.Push(new HashSet<TicketKey>(ticketsMitKunden.Keys.Concat(ticketsMitLieferanten.Keys).Distinct()));

   // Kunde matches come first, then Lieferant matches, one ErkannterKontakt per stored ticket.
   return ticketsMitKunden.Select(x => new Core.Contracts.Vorgangserkennung.ErkannterKontakt(x.Key, x.Value)).Concat(ticketsMitLieferanten.Select(x => new Core.Contracts.Vorgangserkennung.ErkannterKontakt(x.Key, x.Value)))
                          .ToList();
  }
 }

 /// <summary>
 /// Pairs a ticket with either a Kunde or a Lieferant; the constructor chosen decides which one,
 /// and the other property stays null. The service above returns the Core.Contracts type of the
 /// same name, not this class.
 /// </summary>
 public class ErkannterKontakt
 {
  public ErkannterKontakt(TicketKey ticket, KundeKey kunde)
  {
   Ticket = ticket;
   Kunde = kunde;
  }

  public ErkannterKontakt(TicketKey ticket, LieferantKey lieferant)
  {
   Ticket = ticket;
   Lieferant = lieferant;
  }

  public TicketKey Ticket { get; }
  public LieferantKey Lieferant { get; }
  public KundeKey Kunde { get; }
 }

 /// <summary>
 /// This class and VorgangserkennungStarted have no members, so only the type itself carries
 /// information.
 /// </summary>
 public sealed class VorgangserkennungEnded
 {
 }

 public sealed class VorgangserkennungStarted
 {
 }
}
