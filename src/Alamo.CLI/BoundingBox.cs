/*
 * Min and Max corners, built from a native box by reading its two Vector3 fields.
 */
namespace Alamo.CLI
{
    public struct BoundingBox
    {
        public unsafe BoundingBox(Alamo.BoundingBox* native)
        {
            Min = new Vector3(&native->Min);
            Max = new Vector3(&native->Max);
        }

        public Vector3 Min;
        public Vector3 Max;
    }
}
