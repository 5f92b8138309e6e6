/*
 * SQLite row keyed by the Nazwa string itself, so each Nazwa occurs once.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
	internal class Parametr
	{
		[PrimaryKey]
		public string Nazwa { set; get; }

		public string Wartosc { set; get; }

	}
}
