namespace MELNELIN.eInspection.Data.Entities
{
    /// <summary>
    /// Values are implicit, so reordering changes stored numbers; EXTEND is default.
    /// </summary>
    public enum DataBaseType
    {
        EXTEND,
        LOCAL,
        JOB
    }
}
