/*
 * Per-vertex data: position, normal, texture coordinate, tangent and binormal, a System.Drawing
 * color, and up to four bone indices with matching float weights.
 */
using System.Drawing;

namespace Alamo.CLI
{
    public struct Vertex
    {
        public Vector3 Position;
        public Vector3 Normal;
        public Vector2 TexCoord;
        public Vector3 Tangent;
        public Vector3 Binormal;
        public Color Color;
        public byte BoneIndex0;
        public byte BoneIndex1;
        public byte BoneIndex2;
        public byte BoneIndex3;
        public float BoneWeight0;
        public float BoneWeight1;
        public float BoneWeight2;
        public float BoneWeight3;
    }
}
