/*
 * An empty class whose only member is a default constructor.
 */
namespace Alamo.CLI
{
    public class DirectX9
    {
        public DirectX9()
            : base()
        {
        }
    }
}
