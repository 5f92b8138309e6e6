/*
 * Wraps a list of Licznik objects in a single Liczniki property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaLicznikow
	{
		public List<Licznik> Liczniki { set; get; }

	}
}
