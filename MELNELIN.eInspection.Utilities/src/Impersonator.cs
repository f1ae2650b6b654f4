namespace MELNELIN.eInspection.Utilities
{
    /// <summary>
    /// Runs a using block as another Windows account (see MELNELIN.eInfra.DiagnosticsSetup.Impersonator,
    /// which does the work).
    /// </summary>
    public class Impersonator : MELNELIN.eInfra.DiagnosticsSetup.Impersonator
    {
        public Impersonator(string userName, string domainName, string password)
            : base(userName, domainName, password)
        {
        }
    }
}
