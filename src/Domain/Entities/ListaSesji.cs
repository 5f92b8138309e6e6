/*
 * Wraps a list of Sesja objects in a single Sesje property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaSesji
	{
		public List<Sesja> Sesje { set; get; }

	}
}
