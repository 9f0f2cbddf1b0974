using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist
{
    /// <summary>
    /// Which attachment file types and which senders are trusted, so their attachments open without asking. Each change
    /// has a Can… check that tells whether it would keep the lists valid (no empty or duplicate entries).
    /// </summary>
    public interface IAnhangWhitelistAggregate
    {
        bool IstErlaubteDateitypenAktiv { get; }

        bool IstVertrauenswuerdigeAbsenderAktiv { get; }

        void Initialize(ErlaubteDateitypenAggregate erlaubteDateitypen, VertrauenswuerdigeAbsenderAggregate vertrauenswuerdigeAbsender);

        bool CanUpdateErlaubteDateitypenGlobalAktiv(bool aktiv);

        void UpdateErlaubteDateitypenGlobalAktiv(bool aktiv);

        bool CanUpdateVertrauenswuerdigeAbsenderGlobalAktiv(bool aktiv);

        void UpdateVertrauenswuerdigeAbsenderGlobalAktiv(bool aktiv);

        IEnumerable<IErlaubterDateityp> GetDateitypen();

        void AddDateityp(ErlaubterDateityp dateityp);

        void UpdateDateityp(IErlaubterDateityp dateityp, string value);

        bool TryRemoveDateityp(IErlaubterDateityp dateityp);

        IEnumerable<IVertrauenswuerdigerAbsender> GetAbsender();

        void AddNewAbsender(IVertrauenswuerdigerAbsender absender);

        void AddNewAbsender(AbsenderTyp typ, string absender);

        bool DoesAbsenderExist(AbsenderTyp typ, string absender);

        bool CanUpdateAbsender(IVertrauenswuerdigerAbsender absender, string value);

        void UpdateAbsender(IVertrauenswuerdigerAbsender absender, string value);

        bool CanUpdateAbsenderTyp(IVertrauenswuerdigerAbsender absender, AbsenderTyp typ);

        void UpdateAbsenderTyp(IVertrauenswuerdigerAbsender absender, AbsenderTyp typ);

        bool RemoveAbsender(IVertrauenswuerdigerAbsender absender);
    }
}
