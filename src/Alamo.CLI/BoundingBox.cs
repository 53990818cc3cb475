namespace Alamo.CLI
{
    public struct BoundingBox
    {
        public Vector3 Min;
        public Vector3 Max;
    }
}
