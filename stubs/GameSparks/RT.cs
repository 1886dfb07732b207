// Stand-in for the GameSparks real-time SDK's data packet (GameSparks.RT): RTData holds RTVectors
// by index, as RTDataExtensions uses them. Nothing is sent over a network.
using System.Collections.Generic;

namespace GameSparks.RT
{
    public struct RTVector
    {
        public float? x, y, z, w;
        public RTVector(float x, float y) { this.x = x; this.y = y; z = null; w = null; }
        public RTVector(float x, float y, float z) : this(x, y) { this.z = z; }
        public RTVector(float x, float y, float z, float w) : this(x, y, z) { this.w = w; }
    }

    public class RTData
    {
        readonly Dictionary<uint, RTVector> vectors = new Dictionary<uint, RTVector>();
        public RTData SetRTVector(uint index, RTVector value) { vectors[index] = value; return this; }
        public RTVector? GetRTVector(uint index) => vectors.TryGetValue(index, out var v) ? v : null;
    }
}
