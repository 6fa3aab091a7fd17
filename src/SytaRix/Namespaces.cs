// Namespaces that files of the program import without using any of their members.
namespace SytaRix.Models { }
namespace SytaRix.TPBot { }
namespace SytaRix.Coords { }
namespace SytaRix.Lorberix.Forms { }
namespace SytaRix.Lorberix.Abstracts { }
namespace Helpers { }
