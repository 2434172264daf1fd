/*
 * Describes a receipt number range from From to To, together with a progression flag.
 */
namespace AlraNix.DTO
{
    public class ReceiptNumberProgressionDTO
    {
        public int From { get; set; }
        public int To { get; set; }
        public bool Progession { get; set; }
    }
}
