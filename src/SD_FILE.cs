/*
 * Label prefixes, each ending in a colon: start, interval, event and endless.
 */
namespace DCmALink
{
    class SD_FILE
    {
        public const string start = "Start:";
        public const string interval = "Interval:";
        public const string Event = "Event:";
        public const string endless = "Endless:";
    }
}
