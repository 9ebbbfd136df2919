/*
 * Plain data holder for an entry with identifier, text and description.
 */
namespace MisaNor.Models
{
    public class Item
    {
        public string Id { get; set; }
        public string Text { get; set; }
        public string Description { get; set; }
    }
}
