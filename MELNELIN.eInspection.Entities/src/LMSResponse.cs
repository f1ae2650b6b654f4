/*
 * Holds an error code, message, validation type and integer result with no serialization
 * attributes, so any name-based serializer uses these lowercase names as written.
 */
namespace MELNELIN.eInspection.Entities
{
    public class LMSResponse
    {
        public string errorCode { get; set; }
        public string errorMessage { get; set; }
        public string validationType { get; set; }
        public int result { get; set; }
    }
}
