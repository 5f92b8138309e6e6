/*
 * Wraps a list of Powiadomienie objects in a single Powiadomienia property.
 */
using System.Collections.Generic;

namespace BraraVo.Domain.Entities
{
	internal class ListaPowiedomien
	{
		public List<Powiadomienie> Powiadomienia { set; get; }

	}
}
