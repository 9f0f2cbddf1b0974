/*
 * Address and VAT id fields built by UstidPruefungDataViewModelMapper from the own company's id
 * and the customer address.
 */
namespace CYLATRO.Wawi.Editors.Adressen.UstId.ViewModel
{
	public interface IUstidPruefungAdressDataViewModel
	{
		string Firma { get; set;	}

		string Ort { get; set; }

		string UmstId { get; set; }

		string KundeUmstId { get; set; }

		string Plz { get; set; }

		string Strasse { get; set; }

		string PruefFirmenName { get; set; }
	}
}
