// A namespace CustomerSalesManager imports but uses nothing from: declared empty so the using resolves.
namespace MELNELIN.Transaction { }
