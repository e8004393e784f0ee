/*
 * Builds a new race from a RaceStarted message, in meters per the log, and stores it on the main
 * form with the sender as its source.
 */
using System.Net;
using Base;
using Base.Messages;
using log4net;

namespace Client.Processor
{
    public class RaceStartedProcessor :IProcessor
    {
        private static readonly ILog Log = LogManager.GetLogger(typeof(RaceStartedProcessor));

        public void Execute(MainForm context, Message message, IPEndPoint senderEndPoint)
        {
            if (context == null || senderEndPoint == null)
            {
                Log.Error("Either there's no context or senderEndPoint");
                return;
            }


            if (!(message is RaceStarted m))
            {
                Log.Error("Invalid RaceStarted message");
                return;
            }

            Log.Debug($"Started Race {m.Name}, {m.CourseLength} meters");

            // There is no check for an existing race: each RaceStarted message replaces
            // context.Race, so the last one received wins.
            context.Race = new Race
            {
                Source = senderEndPoint,
                Name = m.Name,
                Distance =  m.CourseLength
            };
        }
    }
}
