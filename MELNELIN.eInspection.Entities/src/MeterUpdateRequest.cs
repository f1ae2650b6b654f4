/*
 * Builds the nested body of a meter update: MeterUpdateRequest holds a SubmitInspRequest, which
 * holds one InspectionQueue with the unit, meter reading, rental position, service order and
 * result fields. None of these types carry serialization attributes, so name-based serializers
 * write the camelCase property names as keys, and renaming one changes the payload.
 * MeterUpdateResponse reuses InspectionQueue for the reply.
 */
namespace MELNELIN.eInspection.Entities
{
    public class MeterUpdateRequest
    {
        public SubmitInspRequest submitInspRequest { get; set; }
    }
    public class SubmitInspRequest
    {
        public InspectionQueue inspectionQueue { get; set; }
    }
    public class InspectionQueue
    {
        public string movementMemo { get; set; }
        public string unit { get; set; }
        public int inspectionActivity { get; set; }
        public int meterNumber { get; set; }
        public double meterReading { get; set; }
        public double lastReading { get; set; }
        public int meterReplaced { get; set; }
        public string userId { get; set; }
        public string empCode { get; set; }
        public int updateMode { get; set; }
        public string rentalContract { get; set; }
        public int rentalSet { get; set; }
        public int rentalPosition { get; set; }
        public int rentalSequence { get; set; }
        public int damage { get; set; }
        public string serviceOrder { get; set; }
        public int processResult { get; set; }
        public string error { get; set; }
        public int rentalUpdate { get; set; }
    }
}
