/*
 * Holds a race's name, distance and source network end point.
 */
using System.Net;

namespace Base
{
    public class Race
    {
        public IPEndPoint Source { get; set; }
        public string Name { get; set; }
        public int Distance { get; set; }
    }
}
