using SQLite;

namespace BraraVo.Domain.Entities
{
	/// <summary>
	/// Holds only a generated ID and an image address.
	/// </summary>
	public class Instytucja
	{
		[PrimaryKey, AutoIncrement]
		public int ID { set; get; }

        public string ImageUrl { set; get; }
	}
}
