using System.Linq;

namespace MELNELIN.eSales.ZensaTra
{
    /// <summary>
    /// Joins the rows of the replies that a lookup asked of several companies, one company a request.
    /// </summary>
    internal static class ReplyRows
    {
        /// <summary>
        /// The rows kept so far followed by those of the next company's reply; either may be null.
        /// </summary>
        internal static T[] Join<T>(T[] kept, T[] added)
        {
            return (kept ?? new T[0]).Concat(added ?? new T[0]).ToArray();
        }
    }
}
