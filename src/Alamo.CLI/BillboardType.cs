/*
 * Billboard modes numbered 0 to 7; default(BillboardType) is Disable because its value is 0.
 */
namespace Alamo.CLI
{
    public enum BillboardType
        {
            Face = 2,
            Sun = 7,
            SunlightGlow = 6,
            ZAxisWind = 5,
            ZAxisLight = 4,
            ZAxisView = 3,
            Parallel = 1,
            Disable = 0,
        }
}
