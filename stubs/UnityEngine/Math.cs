// Stand-in for the Unity engine: holds only what this game and its host call.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);

        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;
        internal Numerics.Vector3 numerics => new Numerics.Vector3(x, y, z);
        internal static Vector3 from(Numerics.Vector3 v) => new Vector3(v.X, v.Y, v.Z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    /// <summary>
    /// Rotations compose as in Unity: a * b turns by b, then by a.
    /// </summary>
    public struct Quaternion
    {
        private Numerics.Quaternion q;

        private Quaternion(Numerics.Quaternion q)
        {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(Numerics.Quaternion.CreateFromAxisAngle(Numerics.Vector3.Normalize(axis.numerics), angle * MathF.PI / 180));

        internal static Quaternion Inverse(Quaternion rotation) => new Quaternion(Numerics.Quaternion.Inverse(rotation.q));

        /// <summary>
        /// Turns forward (+z) onto the direction, with up as near to world up as it allows.
        /// </summary>
        internal static Quaternion LookRotation(Vector3 direction)
        {
            var f = Numerics.Vector3.Normalize(direction.numerics);
            var r = Numerics.Vector3.Normalize(Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f));
            var u = Numerics.Vector3.Cross(f, r);
            return new Quaternion(Numerics.Quaternion.CreateFromRotationMatrix(new Numerics.Matrix4x4(
                r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1)));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => Vector3.from(Numerics.Vector3.Transform(point.numerics, rotation.q));
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Time
    {
        /// <summary>
        /// Every frame lasts a fixed 1/60 s.
        /// </summary>
        public static float deltaTime => 1 / 60f;
    }

    public static class Random
    {
        private static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        /// <summary>
        /// From 0 to 1, both included.
        /// </summary>
        public static float value => generator.Next(0x1000001) / (float)0x1000000;

        /// <summary>
        /// The max is left out.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);

        /// <summary>
        /// The max is included.
        /// </summary>
        public static float Range(float min, float max) => min + (max - min) * value;

        public static float RandomRange(float min, float max) => Range(min, max);
    }
}
