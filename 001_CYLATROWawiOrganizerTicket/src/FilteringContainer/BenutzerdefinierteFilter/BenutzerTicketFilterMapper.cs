/*
 * Extension methods that convert a saved user search filter between the transfer DTO and the
 * FilterContainer domain object. The filter model travels as a string in FilterValue, so both
 * directions go through ErweiterteSucheFilterSerializer while the remaining fields are copied as
 * they are.
 */
namespace CYLATRO.Wawi.Organizer.Ticket.FilteringContainer.BenutzerdefinierteFilter
{
    using CYLATRO.Data.Contracts.TransferObjects.BenutzerEinstellungen;
    using CYLATRO.Data.DataGateway.Serialization;
    using CYLATRO.Wawi.Organizer.Ticket.Core.Domain.CustomFilter;

    internal static class BenutzerTicketFilterMapper
    {
        /// <summary>
        /// The DTO's FilterValue string is deserialized into a FilterModel, and the key, user key,
        /// mode, name and type are copied one to one.
        /// </summary>
        public static FilterContainer MapToTicketFilter(this BenutzerSucheFilterDto benutzerSucheFilterDto)
        {
            return new FilterContainer
            {
                Model = ErweiterteSucheFilterSerializer.Deserialize<FilterModel>(benutzerSucheFilterDto.FilterValue),
                BenutzerSuchfilterKey = benutzerSucheFilterDto.BenutzerSuchfilterKey,
                BenutzerKey = benutzerSucheFilterDto.BenutzerKey,
                Modus = benutzerSucheFilterDto.Modus,
                FilterBezeichnung = benutzerSucheFilterDto.FilterBezeichnung,
                SuchfilterTyp = benutzerSucheFilterDto.SuchfilterTyp,
            };
        }

        /// <summary>
        /// Inverse of MapToTicketFilter: the same five fields are copied back and Model is
        /// serialized into FilterValue, so a mapped-out-and-back container keeps its fields as far
        /// as the serializer reproduces the model.
        /// </summary>
        public static BenutzerSucheFilterDto MapFromTicketFilter(this FilterContainer ewsFilter)
        {
            var dto = new BenutzerSucheFilterDto
            {
                Modus = ewsFilter.Modus,
                BenutzerKey = ewsFilter.BenutzerKey,
                SuchfilterTyp = ewsFilter.SuchfilterTyp,
                FilterBezeichnung = ewsFilter.FilterBezeichnung,
                BenutzerSuchfilterKey = ewsFilter.BenutzerSuchfilterKey,
                FilterValue = ErweiterteSucheFilterSerializer.Serialize(ewsFilter.Model)
            };
            return dto;
        }
    }

}
