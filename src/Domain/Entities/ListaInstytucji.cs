/*
 * Wraps a list of Instytucja objects in a single Instytucje property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaInstytucji
	{
		public List<Instytucja> Instytucje { set; get; }

	}
}
