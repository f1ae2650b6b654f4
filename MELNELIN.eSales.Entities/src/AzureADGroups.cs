/*
 * Holds one directory group's name and id as strings, with camel-case property names.
 */
namespace MELNELIN.eSales.Entities
{
    public class AzureADGroups
    {      
        public string groupName { get; set; }      
        public string groupId { get; set; }
      
    }
}
