// Stand-in for Unity's maths types (Unity is not on these machines): the members that the game's
// scripts call. Quaternions hand on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 zero => new Vector2(0f, 0f);
        public static Vector2 right => new Vector2(1f, 0f);
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public Vector2 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        // As in Unity, vectors closer than 1e-5 count as equal.
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

        public static float Distance(Vector2 a, Vector2 b) => (a - b).magnitude;

        // Lands exactly on target once the step covers the rest of the way.
        public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta)
        {
            Vector2 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 right => new Vector3(1f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this / magnitude : zero;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0f ? target : current + d / m * maxDistanceDelta;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);

        internal static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        internal N.Vector3 N => new N.Vector3(x, y, z);
        internal static Vector3 From(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion AngleAxis(float angle, Vector3 axis) =>
            new Quaternion(N.Quaternion.CreateFromAxisAngle(axis.normalized.N, angle * Mathf.Deg2Rad));

        // Unity's order: z first, then x, then y.
        internal static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));

        internal static Quaternion Inverse(Quaternion a) => new Quaternion(N.Quaternion.Inverse(a.q));

        // The rotation whose z axis looks along forward and whose y axis is nearest to upwards.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            // A zero forward gives a rotation of NaN values in this stub, unlike Unity, which logs
            // a message and returns identity.
            N.Vector3 z = N.Vector3.Normalize(forward.N);
            N.Vector3 x = N.Vector3.Normalize(N.Vector3.Cross(upwards.N, z));
            N.Vector3 y = N.Vector3.Cross(z, x);
            var m = new N.Matrix4x4(x.X, x.Y, x.Z, 0, y.X, y.Y, y.Z, 0, z.X, z.Y, z.Z, 0, 0, 0, 0, 1);
            return new Quaternion(N.Quaternion.CreateFromRotationMatrix(m));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(N.Quaternion.Slerp(a.q, b.q, Mathf.Clamp01(t)));

        // Degrees in [0, 360), read back in Unity's z, x, y order.
        public Vector3 eulerAngles
        {
            get
            {
                float sx = Math.Clamp(2f * (q.W * q.X - q.Y * q.Z), -1f, 1f);
                float ex = MathF.Asin(sx);
                float ey = MathF.Atan2(2f * (q.W * q.Y + q.X * q.Z), 1f - 2f * (q.X * q.X + q.Y * q.Y));
                float ez = MathF.Atan2(2f * (q.W * q.Z + q.X * q.Y), 1f - 2f * (q.X * q.X + q.Z * q.Z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(float radians)
        {
            float d = radians * Mathf.Rad2Deg;
            return d < 0f ? d + 360f : d;
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) => Vector3.From(N.Vector3.Transform(v.N, a.q));
    }

    public static class Mathf
    {
        public const float Rad2Deg = 180f / MathF.PI;
        public const float Deg2Rad = MathF.PI / 180f;

        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Abs(float f) => MathF.Abs(f);
        public static float Atan2(float y, float x) => MathF.Atan2(y, x);
    }

    public enum Space { World, Self }

    public struct Color
    {
        public float r, g, b, a;

        public static Color yellow => new Color { r = 1f, g = 0.92f, b = 0.016f, a = 1f };
    }

    // Draws nothing: there is no editor here.
    public static class Gizmos
    {
        public static Color color;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
