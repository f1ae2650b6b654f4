/*
 * Pairs a manufacturer code with its description, both as strings.
 */
namespace MELNELIN.eSales.Entities
{
    public class ManufactureInfo
    {
        public string ManufacturerCode { get; set; }
        public string ManufacturerDesc { get; set; }
    }
}
