/*
 * A style reports its argument names, and setArgsValues takes a string array of values.
 */
namespace MisaFen
{
    public interface ILHstyle
    {
        string[] getArgsNames();
        void setArgsValues(string[] args);
    }
}
