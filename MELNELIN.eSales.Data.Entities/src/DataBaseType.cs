namespace MELNELIN.eSales.Data.Entities
{
    /// <summary>
    /// Values follow declaration order; default is EXTEND, so reordering changes stored meanings.
    /// </summary>
    public enum DataBaseType
    {
        EXTEND,
        LOCAL,
        TENANT,
        // The names the data classes pass, each joined to the database it means.
        Baan = EXTEND,
        OnlyNAV = EXTEND,
        eSales = EXTEND,
        ExtendDB = EXTEND,
        Crm = LOCAL,
        eInfraWrite = LOCAL,
        RALVEVOHomeWarranty = LOCAL,
        Tenant = TENANT
    }
}
