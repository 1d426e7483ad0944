// A stand-in for the Unity engine, not Unity itself: vectors, rotations and random numbers.
using System;
using System.Globalization;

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

        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        internal Quaternion normalized
        {
            get
            {
                float m = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
                return new Quaternion(x / m, y / m, z / m, w / m);
            }
        }

        /// <summary>
        /// Angles in degrees: a turn about z, then about x, then about y.
        /// </summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            double a = x * Math.PI / 360, b = y * Math.PI / 360, c = z * Math.PI / 360;
            double sx = Math.Sin(a), cx = Math.Cos(a), sy = Math.Sin(b), cy = Math.Cos(b), sz = Math.Sin(c), cz = Math.Cos(c);
            return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
        }

        /// <summary>
        /// Turns +z toward forward, keeping +y up: a pitch about x, then a turn about y.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward) =>
            Euler((float)(-Math.Asin(forward.y / forward.magnitude) * 180 / Math.PI), (float)(Math.Atan2(forward.x, forward.z) * 180 / Math.PI), 0);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Unity raises a UnityException with this message, while this stub throws an
        /// InvalidOperationException.
        /// </summary>
        static System.Random numbers => Engine.constructing
            ? throw new InvalidOperationException("Random is not allowed to be called from a MonoBehaviour constructor, "
                + "call it in Awake or Start instead.")
            : generator;

        /// <summary>
        /// The upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max) => numbers.Next(min, max);

        /// <summary>
        /// NextDouble stays below 1, so this stub never returns max, while Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);

        /// <summary>
        /// A uniformly random rotation.
        /// </summary>
        public static Quaternion rotation
        {
            get
            {
                double u = numbers.NextDouble(), a = 2 * Math.PI * numbers.NextDouble(), b = 2 * Math.PI * numbers.NextDouble();
                double s = Math.Sqrt(1 - u), t = Math.Sqrt(u);
                return new Quaternion((float)(s * Math.Sin(a)), (float)(s * Math.Cos(a)), (float)(t * Math.Sin(b)), (float)(t * Math.Cos(b)));
            }
        }
    }
}
