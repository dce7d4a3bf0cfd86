// Stand-in for the Unity engine's maths types: Vector2, Vector3, Quaternion, Mathf and Random.
// Quaternion work is handed to System.Numerics.
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    /// <summary>
    /// This stub defines no == operator, unlike Unity's Vector3, which compares approximately.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        internal Numerics.Vector3 N { get { return new Numerics.Vector3(x, y, z); } }

        internal static Vector3 From(Numerics.Vector3 v)
        {
            return new Vector3(v.X, v.Y, v.Z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).N.Length();
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp(t, 0, 1);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta || distance == 0 ? target : current + (target - current) / distance * maxDistanceDelta;
        }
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

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        private Numerics.Quaternion N { get { return new Numerics.Quaternion(x, y, z, w); } }

        private static Quaternion From(Numerics.Quaternion q)
        {
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        // Rotation whose local +Z points along forward, with Y up; a zero vector gives identity.
        public static Quaternion LookRotation(Vector3 forward)
        {
            Numerics.Vector3 f = forward.N;
            Numerics.Vector3 side = Numerics.Vector3.Cross(Numerics.Vector3.UnitY, f);
            if (f.LengthSquared() < 1e-12f)
            {
                return identity;
            }
            f = Numerics.Vector3.Normalize(f);
            side = side.LengthSquared() < 1e-12f ? Numerics.Vector3.UnitX : Numerics.Vector3.Normalize(side);
            Numerics.Vector3 up = Numerics.Vector3.Cross(f, side);
            Numerics.Matrix4x4 m = new Numerics.Matrix4x4(
                side.X, side.Y, side.Z, 0,
                up.X, up.Y, up.Z, 0,
                f.X, f.Y, f.Z, 0,
                0, 0, 0, 1);
            return From(Numerics.Quaternion.Normalize(Numerics.Quaternion.CreateFromRotationMatrix(m)));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return From(Numerics.Quaternion.Slerp(a.N, b.N, Mathf.Clamp(t, 0, 1)));
        }

        internal static Quaternion Inverse(Quaternion q)
        {
            return From(Numerics.Quaternion.Inverse(q.N));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return From(a.N * b.N);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            return Vector3.From(Numerics.Vector3.Transform(v.N, q.N));
        }

        // Degrees, applied Z first, then X, then Y, as Unity does.
        public Vector3 eulerAngles
        {
            get
            {
                float m12 = 2 * (y * z - x * w), m10 = 2 * (x * y + z * w), m11 = 1 - 2 * (x * x + z * z);
                float m02 = 2 * (x * z + y * w), m22 = 1 - 2 * (x * x + y * y);
                return new Vector3(
                    Degrees(System.MathF.Asin(Mathf.Clamp(-m12, -1, 1))),
                    Degrees(System.MathF.Atan2(m02, m22)),
                    Degrees(System.MathF.Atan2(m10, m11)));
            }
            set
            {
                const float toRadians = System.MathF.PI / 180;
                this = From(Numerics.Quaternion.CreateFromYawPitchRoll(value.y * toRadians, value.x * toRadians, value.z * toRadians));
            }
        }

        private static float Degrees(float radians)
        {
            float d = radians * 180 / System.MathF.PI;
            return d < 0 ? d + 360 : d;
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Clamp(t, 0, 1);
        }

        public static float Abs(float f)
        {
            return System.Math.Abs(f);
        }

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        // The maximum is left out.
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }

        // The maximum is included.
        public static float Range(float min, float max)
        {
            return min + (float)random.NextDouble() * (max - min);
        }
    }
}
