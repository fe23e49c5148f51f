/*
 * Holds thirteen numbered string slots, each starting empty rather than null.
 */
namespace LANVITO.Models
{
    public class JonghapSuip
    {
        /// <summary>
        /// The slots carry no meaning beyond their number, so whatever fills them and whatever
        /// reads them must agree on the same numbering.
        /// </summary>
        public string tbItem01 { get; set; } = "";
        public string tbItem02 { get; set; } = "";
        public string tbItem03 { get; set; } = "";
        public string tbItem04 { get; set; } = "";
        public string tbItem05 { get; set; } = "";
        public string tbItem06 { get; set; } = "";
        public string tbItem07 { get; set; } = "";
        public string tbItem08 { get; set; } = "";
        public string tbItem09 { get; set; } = "";
        public string tbItem10 { get; set; } = "";
        public string tbItem11 { get; set; } = "";
        public string tbItem12 { get; set; } = "";
        public string tbItem13 { get; set; } = "";
    }
}
