using Xunit;

namespace MELNELIN.Tests.Data
{
    /// <summary>
    /// In-process tests over MariaDB run alone, after the parallel ones: beside them (the WCF proxy
    /// tests), the connection strings were once seen missing from the configuration under Mono.
    /// </summary>
    [CollectionDefinition("Database", DisableParallelization = true)]
    public class DatabaseCollection
    {
    }
}
