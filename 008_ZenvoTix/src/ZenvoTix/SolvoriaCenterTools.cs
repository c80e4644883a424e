// MyTerminalManager imports namespace SolvoriaCenterTools but uses nothing from it; nothing else
// defines it, so it is declared here (empty) for that import.
namespace SolvoriaCenterTools
{
}
