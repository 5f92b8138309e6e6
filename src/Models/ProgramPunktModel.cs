/*
 * Plain data holder for one program item: start and stop times, place, a session id, topic and
 * details, each filled from the matching constructor argument and left settable.
 */
using System;

namespace BraraVo.Models
{
    class ProgramPunktModel
    {
        public DateTime CzasStart { get; set; }
        /// <summary>
        /// The stop time is a required DateTime here, unlike the nullable stop time of
        /// ProgramSesjaModel.
        /// </summary>
        public DateTime CzasStop { get; set; }
        public string Miejsce { get; set; }
        public string IdSesji { get; set; }
        public string Temat { get; set; }
        public string Szczegoly { get; set; }


        public ProgramPunktModel(DateTime CzasStart, DateTime CzasStop, string Miejsce, string IdSesji, string Temat, string Szczegoly)
        {
            this.CzasStart = CzasStart;
            this.CzasStop = CzasStop;
            this.Miejsce = Miejsce;
            this.IdSesji = IdSesji;
            this.Temat = Temat;
            this.Szczegoly = Szczegoly;
        }
    }
}
