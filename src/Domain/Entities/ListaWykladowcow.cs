/*
 * Wraps a list of Wykladowca objects in a single Wykladowcy property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaWykladowcow
	{
		public List<Wykladowca> Wykladowcy { set; get; }

	}
}
