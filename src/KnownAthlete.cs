/*
 * One row per athlete for the grid. The list is a BindingList so a bound grid can follow it, and
 * GetAthlete looks athletes up by bib.
 */
using System;
using System.ComponentModel;
using System.Linq;

namespace Client
{
    public class KnownAthlete
    {
        public int BibNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public int Age { get; set; }
        public string CurrentStatus { get; set; }
        public DateTime StartTime { get; set; }
        public double DistanceCovered { get; set; }
        public DateTime FinishedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }

    public class KnownAthleteList : BindingList<KnownAthlete>
    {
        /// <summary>
        /// Returns the first athlete with that bib, or null when none matches.
        /// </summary>
        public KnownAthlete GetAthlete(int bibNumber) => this.FirstOrDefault(a => a.BibNumber == bibNumber);
    }
}
