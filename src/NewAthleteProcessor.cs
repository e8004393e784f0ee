/*
 * Adds the athlete described by a NewAthlete message to the main form's known-athlete list, unless
 * one with that bib number is already there. A missing form or sender, or a message of another
 * type, is logged as an error and ignored.
 */
using System.Net;
using Base.Messages;
using log4net;

namespace Client.Processor
{
    public class NewAthleteProcessor : IProcessor
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(NewAthleteProcessor));
        public void Execute(MainForm context, Message message, IPEndPoint senderEndPoint)
        {
            if (context == null || senderEndPoint == null)
            {
                Log.Error("Either there's no context or senderEndPoint");
                return;
            }

            if (!(message is NewAthlete m))
            {
                Log.Error("Invalid NewAthleteProcessor message");
                return;
            }
            
            // Check if an athlete with the same bib number is already known
            var athlete = context.KnownAthletes.GetAthlete(m.BibNumber);

            // A repeated bib number is skipped without logging, so the first record's names,
            // gender and age stay in place.
            if (athlete != null)
                return;
            
            // otherwise: add
            athlete = new KnownAthlete
            {
                BibNumber = m.BibNumber,
                FirstName = m.FirstName,
                LastName = m.LastName,
                Gender = m.Gender,
                Age = m.Age
            };
            
            context.KnownAthletes.Add(athlete);
        }

    }
}
