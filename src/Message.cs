/*
 * Turns a comma-separated datagram into a message object. The first field names the class, and the
 * rest fill its public properties in order, converted with the invariant culture so that "3000.5"
 * parses with a dot in any locale.
 */
using System;
using System.Globalization;

namespace Base.Messages
{
    // A datagram holds the class name, then the properties in declared order.
    public abstract class Message
    {
        public static Message Decode(string text)
        {
            var fields = text.Split(',');
            // Throws when the first field names no type in Base.Messages.
            var message = (Message)Activator.CreateInstance(Type.GetType("Base.Messages." + fields[0], true));
            var properties = message.GetType().GetProperties();
            // For "RaceStarted,City 10K,10000", Name gets "City 10K" and CourseLength gets 10000.
            // Too few fields throw, and extra fields are ignored.
            for (var i = 0; i < properties.Length; i++)
                properties[i].SetValue(message,
                    Convert.ChangeType(fields[i + 1], properties[i].PropertyType, CultureInfo.InvariantCulture));
            return message;
        }
    }

    public class RaceStarted : Message
    {
        public string Name { get; set; }
        public int CourseLength { get; set; }
    }

    public class NewAthlete : Message
    {
        public int BibNumber { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Gender { get; set; }
        public int Age { get; set; }
    }

    public class AthleteStatus : Message
    {
        public int BibNumber { get; set; }
        public string Status { get; set; }
        public DateTime StartTime { get; set; }
        public double DistanceCovered { get; set; }
        public DateTime FinishedTime { get; set; }
        public DateTime LastUpdatedTime { get; set; }
    }
}
