/*
 * Declares no members of its own, inheriting every tXSellGruppe column from XSellGruppeEntityBase.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace CYLATRO.Database.Entities.Settings.CrossSelling
{
	public class XSellGruppeEntity : XSellGruppeEntityBase
	{
	}
}
