/*
 * Pairs a menu entry's kind, Browse or About, with its display title.
 */
namespace MisaNor.Models
{
    public enum MenuItemType
    {
        Browse,
        About
    }
    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Title { get; set; }
    }
}
