namespace MELNELIN.eInspection.Data.Entities
{
    /// <summary>
    /// Values are implicit, so reordering changes stored numbers; EXTEND is default.
    /// </summary>
    public enum DataBaseType
    {
        EXTEND,
        LOCAL,
        JOB,
        // The names the data classes pass, each joined to the database it means.
        Extend = EXTEND,
        Default = EXTEND,
        ExtendedOffline = EXTEND,
        STORE_PROCEDURE = EXTEND,
        SqlServer = LOCAL,
        FW_SP = LOCAL,
        Application = LOCAL,
        PRIMARY = LOCAL,
        Offline = LOCAL,
        READER = LOCAL,
        SQL = LOCAL,
        OfflineDMS = JOB
    }
}
