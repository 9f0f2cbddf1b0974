/*
 * Holds the attachment whitelist in memory: allowed file types and trusted senders, each list with
 * its own on/off switch. The aggregate starts with both switches off and both lists empty until
 * Initialize swaps in loaded components. Callers ask a Can… method before the matching Update… and
 * the aggregate then edits its own instances in place. Sender values are normalized to trimmed
 * lower case, with domains cut to the part after the last "@", and compared case-insensitively
 * within the same type.
 */
using CYLATRO.Wawi.Organizer.Ticket.Core.Contracts.AnhangWhitelist;

namespace CYLATRO.Wawi.Organizer.Ticket.Core.Domain.AnhangWhitelist
{
    /// <summary>The allowed file types with their on/off switch.</summary>
    public sealed class ErlaubteDateitypenAggregate
    {
        public ErlaubteDateitypenAggregate(bool aktiv, IEnumerable<ErlaubterDateityp> dateitypen)
        {
            Aktiv = aktiv;
            Dateitypen = dateitypen.ToList();
        }

        /// <summary>
        /// The setter is internal so outside this assembly only the aggregate changes the switch.
        /// </summary>
        public bool Aktiv { get; internal set; }

        internal List<ErlaubterDateityp> Dateitypen { get; }
    }

    /// <summary>The trusted senders with their on/off switch.</summary>
    public sealed class VertrauenswuerdigeAbsenderAggregate
    {
        public VertrauenswuerdigeAbsenderAggregate(bool aktiv, IEnumerable<VertrauenswuerdigerAbsender> absender)
        {
            Aktiv = aktiv;
            Absender = absender.ToList();
        }

        public bool Aktiv { get; internal set; }

        internal List<VertrauenswuerdigerAbsender> Absender { get; }
    }

    public sealed class AnhangWhitelistAggregate : IAnhangWhitelistAggregate
    {
        /// <summary>
        /// Defaults keep the getters usable before Initialize is called: switches read false and
        /// the lists are empty.
        /// </summary>
        private ErlaubteDateitypenAggregate _dateitypen = new(false, Enumerable.Empty<ErlaubterDateityp>());
        private VertrauenswuerdigeAbsenderAggregate _absender = new(false, Enumerable.Empty<VertrauenswuerdigerAbsender>());

        public bool IstErlaubteDateitypenAktiv => _dateitypen.Aktiv;

        public bool IstVertrauenswuerdigeAbsenderAktiv => _absender.Aktiv;

        internal ErlaubteDateitypenAggregate ErlaubteDateitypen => _dateitypen;

        internal VertrauenswuerdigeAbsenderAggregate VertrauenswuerdigeAbsender => _absender;

        /// <summary>
        /// Replaces both components by reference, so later edits change the very objects the caller
        /// passed in.
        /// </summary>
        public void Initialize(ErlaubteDateitypenAggregate erlaubteDateitypen, VertrauenswuerdigeAbsenderAggregate vertrauenswuerdigeAbsender)
        {
            _dateitypen = erlaubteDateitypen;
            _absender = vertrauenswuerdigeAbsender;
        }

        /// <summary>
        /// True only when the new value differs from the current one, so setting an unchanged
        /// switch reports nothing to do.
        /// </summary>
        public bool CanUpdateErlaubteDateitypenGlobalAktiv(bool aktiv) => aktiv != _dateitypen.Aktiv;

        public void UpdateErlaubteDateitypenGlobalAktiv(bool aktiv) => _dateitypen.Aktiv = aktiv;

        public bool CanUpdateVertrauenswuerdigeAbsenderGlobalAktiv(bool aktiv) => aktiv != _absender.Aktiv;

        public void UpdateVertrauenswuerdigeAbsenderGlobalAktiv(bool aktiv) => _absender.Aktiv = aktiv;

        public IEnumerable<IErlaubterDateityp> GetDateitypen() => _dateitypen.Dateitypen;

        /// <summary>
        /// Adds the entry as given, without normalizing or checking for duplicates; saving
        /// normalizes and removes duplicates later.
        /// </summary>
        public void AddDateityp(ErlaubterDateityp dateityp) => _dateitypen.Dateitypen.Add(dateityp);

        /// <summary>Stored without a leading dot and in lower case (".PDF" → "pdf").</summary>
        public void UpdateDateityp(IErlaubterDateityp dateityp, string value)
        {
            // Only this assembly's own type can be edited; any other implementation of the
            // interface is silently ignored.
            if (dateityp is ErlaubterDateityp own)
            {
                own.Dateityp = NormalizeDateityp(value);
            }
        }

        public bool TryRemoveDateityp(IErlaubterDateityp dateityp) => dateityp is ErlaubterDateityp own && _dateitypen.Dateitypen.Remove(own);

        public IEnumerable<IVertrauenswuerdigerAbsender> GetAbsender() => _absender.Absender;

        /// <summary>
        /// Keeps an own instance as it is and copies any other implementation, without normalizing
        /// the value or checking for duplicates.
        /// </summary>
        public void AddNewAbsender(IVertrauenswuerdigerAbsender absender) =>
            _absender.Absender.Add(absender as VertrauenswuerdigerAbsender ?? new VertrauenswuerdigerAbsender(absender.Typ, absender.Absender));

        public void AddNewAbsender(AbsenderTyp typ, string absender)
        {
            var value = NormalizeAbsender(typ, absender);
            if (!DoesAbsenderExist(typ, value))
            {
                _absender.Absender.Add(new VertrauenswuerdigerAbsender(typ, value));
            }
        }

        public bool DoesAbsenderExist(AbsenderTyp typ, string absender)
        {
            var value = NormalizeAbsender(typ, absender);
            // Only entries of the same type count, so "example.org" as Domain and as Email are
            // different entries.
            return _absender.Absender.Any(a => a.Typ == typ && string.Equals(a.Absender, value, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>A value is allowed when it fits the type (an address has an "@", a domain none) and no other entry has it.</summary>
        public bool CanUpdateAbsender(IVertrauenswuerdigerAbsender absender, string value) => IsValid(absender, absender.Typ, value);

        public void UpdateAbsender(IVertrauenswuerdigerAbsender absender, string value)
        {
            if (absender is VertrauenswuerdigerAbsender own)
            {
                own.Absender = NormalizeAbsender(own.Typ, value);
            }
        }

        /// <summary>
        /// A sender with an empty value may always switch type; otherwise its current value must
        /// fit the new type and not collide with another entry of that type.
        /// </summary>
        public bool CanUpdateAbsenderTyp(IVertrauenswuerdigerAbsender absender, AbsenderTyp typ) =>
            string.IsNullOrEmpty(absender.Absender) || IsValid(absender, typ, absender.Absender);

        public void UpdateAbsenderTyp(IVertrauenswuerdigerAbsender absender, AbsenderTyp typ)
        {
            if (absender is VertrauenswuerdigerAbsender own)
            {
                own.Typ = typ;
            }
        }

        public bool RemoveAbsender(IVertrauenswuerdigerAbsender absender) => absender is VertrauenswuerdigerAbsender own && _absender.Absender.Remove(own);

        private bool IsValid(IVertrauenswuerdigerAbsender absender, AbsenderTyp typ, string value)
        {
            if (string.IsNullOrWhiteSpace(value) || (typ == AbsenderTyp.Email) != value.Contains('@'))
            {
                return false;
            }

            var normalized = NormalizeAbsender(typ, value);
            // Reference inequality skips the entry being edited, so keeping its own value counts
            // as valid.
            return !_absender.Absender.Any(a => !ReferenceEquals(a, absender) && a.Typ == typ && string.Equals(a.Absender, normalized, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Null becomes an empty string, and " .PDF" gives "pdf".
        /// </summary>
        internal static string NormalizeDateityp(string value) => (value ?? string.Empty).Trim().TrimStart('.').ToLowerInvariant();

        /// <summary>A domain is kept without "@" (for "kunde@example.org" as domain: "example.org").</summary>
        internal static string NormalizeAbsender(AbsenderTyp typ, string value)
        {
            var text = (value ?? string.Empty).Trim().ToLowerInvariant();
            // Any other type, such as Email, keeps the whole trimmed lower-case text.
            return typ == AbsenderTyp.Domain && text.Contains('@') ? text.Substring(text.LastIndexOf('@') + 1) : text;
        }
    }
}
