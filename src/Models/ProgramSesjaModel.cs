/*
 * Holds one session of the program (times, place, session name and id, topic and details), each
 * assigned from the matching constructor argument.
 */
using System;

namespace BraraVo.Models
{
    class ProgramSesjaModel
    {
        public DateTime CzasStart { get; set; }
        /// <summary>
        /// Nullable, so a session may have no end time, which stays null rather than becoming a
        /// default DateTime.
        /// </summary>
        public DateTime? CzasStop { get; set; }
        public string Miejsce { get; set; }
        public string NazwaSesji { get; set; }
        public string IdSesji { get; set; }
        public string Temat { get; set; }
        public string Szczegoly { get; set; }


        public ProgramSesjaModel(DateTime CzasStart, DateTime? CzasStop, string Miejsce, string NazwaSesji, string IdSesji, string Temat, string Szczegoly)
        {
            this.CzasStart = CzasStart;
            this.CzasStop = CzasStop;
            this.Miejsce = Miejsce;
            this.NazwaSesji = NazwaSesji;
            this.IdSesji = IdSesji;
            this.Temat = Temat;
            this.Szczegoly = Szczegoly;
        }
    }
}
