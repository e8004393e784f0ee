/*
 * Applies an AthleteStatus message to the matching athlete in the main form's known-athlete list.
 * A missing form or sender, a message of another type, or an unknown bib number is logged as an
 * error and ignored; otherwise the status fields are copied onto the athlete.
 */
using System.Net;
using Base.Messages;
using log4net;

namespace Client.Processor
{
    public class AthleteStatusProcessor : IProcessor
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(AthleteStatusProcessor));
        public void Execute(MainForm context, Message message, IPEndPoint senderEndPoint)
        {
            if (context == null || senderEndPoint == null)
            {
                Log.Error("Either there's no context or senderEndPoint");
                return;
            }

            // The pattern test also fails for a null message, so m is always non-null past this
            // point.
            if (!(message is AthleteStatus m))
            {
                Log.Error("Invalid AthleteStatus message");
                return;
            }

            // A status that arrives before its athlete is known is logged and dropped, not held
            // for later.
            var athlete = context.KnownAthletes.GetAthlete(m.BibNumber);

            if (athlete == null)
            {
                Log.Error($"Cannot find athlete {m.BibNumber}");
                return;
            }

            // A status older than the athlete's last update changes nothing; one as new or newer
            // overwrites all five fields.
            if (m.LastUpdatedTime < athlete.LastUpdatedTime)
                return;

            athlete.CurrentStatus = m.Status;
            athlete.StartTime = m.StartTime;
            athlete.DistanceCovered = m.DistanceCovered;
            athlete.FinishedTime = m.FinishedTime;
            athlete.LastUpdatedTime = m.LastUpdatedTime;

            Log.Debug($"Update athlete {athlete}");
        }
    }
}
