/*
 * Detail levels run from Lowest at 0 to Highest at 4, so a larger number means more detail.
 */
namespace Alamo.CLI
{
    public enum ShaderDetail
        {
            Highest = 4,
            High = 3,
            Medium = 2,
            Low = 1,
            Lowest = 0,
        }
}
