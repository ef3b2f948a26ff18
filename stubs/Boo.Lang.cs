// Stand-in for the Boo.Lang runtime: the game's scripts only name these namespaces in using
// directives, so they are declared empty. Compiled into the game's assembly (see stubs/UnityEngine.csproj).
namespace Boo.Lang { }
namespace Boo.Lang.Runtime { }
