/*
 * A plain data holder pairing a string ID with a boolean Group flag.
 */
namespace ArcMiraViaTools
{
    public class ToolbarItem
    {
        public string ID { get; set; }
        public bool Group { get; set; }
    }
}
