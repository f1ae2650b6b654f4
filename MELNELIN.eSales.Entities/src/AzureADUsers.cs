/*
 * Holds one directory user's object id, user and login names, full, first and last names and
 * email, all as strings.
 */
namespace MELNELIN.eSales.Entities
{
    public class AzureADUsers
    {      
        public string ObjectId { get; set; }      
        public string userName { get; set; }
        public string loginName { get; set; }
        public string fullName { get; set; }
        public string firstName { get; set; }
        public string lastName { get; set; }
        public string emailId { get; set; }
    }
}
