/*
 * Holds an LMS reply: error code and message, validation type, and an int result.
 */
namespace MELNELIN.eSales.Entities
{
    public class LMSResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public string validationType { get; set; }
        public int result { get; set; }
    }
}
