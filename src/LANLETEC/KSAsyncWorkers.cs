// Namespace that a file names in a using line and takes nothing from.
namespace LANLETEC.KSAsyncWorkers {}
