/*
 * Declares an internal class with only an empty public constructor.
 */
namespace DordaVel
{
    internal class syncfusion
    {
        public syncfusion()
        {
        }
    }
}
