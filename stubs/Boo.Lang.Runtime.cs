// Stands in for Boo.Lang, which NuGet does not serve: src/ only names this namespace and calls nothing in it.
namespace Boo.Lang.Runtime { }
