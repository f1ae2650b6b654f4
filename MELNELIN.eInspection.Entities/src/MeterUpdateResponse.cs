/*
 * Mirrors the request nesting and returns the same InspectionQueue shape inside
 * SubmitInspResponse, so processResult and error come back in one object.
 */
namespace MELNELIN.eInspection.Entities
{
    public class MeterUpdateResponse
    {
        public SubmitInspResponse submitInspResponse { get; set; }
    }
    public class SubmitInspResponse
    {
        public InspectionQueue inspectionQueue { get; set; }
    }
}
