/*
 * Wraps a list of Punkt objects in a single Punkty property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaPunktow
	{
		public List<Punkt> Punkty { set; get; }

	}
}
