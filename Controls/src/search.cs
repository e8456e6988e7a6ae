/*
 * Empty internal class whose only member is a parameterless constructor.
 */
namespace Controls
{
    internal class search
    {
        public search()
        {
        }
    }
}
