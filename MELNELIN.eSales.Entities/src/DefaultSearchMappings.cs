/*
 * Stores a user's default search: id, user, search type and query text.
 */
namespace MELNELIN.eSales.Entities
{
    public class DefaultSearchMappings
    {   
        public int SearchId { get; set; }
        public string UserId { get; set; }
        public string SearchType { get; set; }
        public string SearchQuery { get; set; }
    }
}
