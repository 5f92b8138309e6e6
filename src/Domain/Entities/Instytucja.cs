/*
 * Maps one institution row in local SQLite: an auto-incremented integer key and four text columns.
 */
using SQLite;

namespace BraraVo.Domain.Entities
{
    public class Instytucja
    {
        [PrimaryKey, AutoIncrement]
        public int ID { get; set; }
        public string Typ { get; set; }
        public string Nazwa { get; set; }
        public string Logo { get; set; }
        public string ImageUrl { get; set; }
    }
}
