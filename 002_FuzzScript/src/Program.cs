/*
 * Entry point that runs only the timing comparison of both paths.
 */
namespace FuzzScript
{
    class Program
    {
        static void Main(string[] args)
        {
            FuzzScriptTestRoutines testers = new FuzzScriptTestRoutines();

            testers.Compare();
        }
    }
}
