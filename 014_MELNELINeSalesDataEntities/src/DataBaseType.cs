namespace MELNELIN.eSales.Data.Entities
{
    /// <summary>
    /// Values follow declaration order; default is EXTEND, so reordering changes stored meanings.
    /// </summary>
    public enum DataBaseType
    {
        EXTEND,
        LOCAL,
        TENANT
    }
}
