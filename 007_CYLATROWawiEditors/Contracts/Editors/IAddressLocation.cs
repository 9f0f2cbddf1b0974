using System.ComponentModel;
using CYLATRO.Data.Contracts.TransferObjects.CommonSelectors;

namespace CYLATRO.Wawi.Editors.Contracts.Adresse;

/// <summary>
/// The location part of an address as edited: street, postal code, city, state and country.
/// </summary>
public interface IAddressLocation : INotifyPropertyChanged
{
    string Street { get; }

    string ZipCode { get; }

    string City { get; }

    string State { get; }

    LandDto Country { get; }
}
