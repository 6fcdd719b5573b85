// Stand-in of the Unity engine (Unity is not on this machine): vectors, rotations, time and
// random numbers, the math done through System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Gives the scripts Unity's vector, rotation, color, time and random types, doing the math in
    /// System.Numerics. Rotations keep Unity's z, x, y order and give Euler angles in 0..360, and
    /// Slerp clamps t to 0..1 as Unity's does.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

        // Steps at most maxDistanceDelta toward target, landing on it when that is closer.
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        private N.Quaternion q;

        private Quaternion(N.Quaternion q) { this.q = q; }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        // Turns about z, then x, then y, as Unity's Euler does.
        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion(N.Quaternion.CreateFromYawPitchRoll(Radians(y), Radians(x), Radians(z)));

        // Faces forward with y up; a zero vector gives identity, as Unity's does.
        public static Quaternion LookRotation(Vector3 forward) =>
            ((N.Vector3)forward).LengthSquared() == 0 ? identity
            : new Quaternion(N.Quaternion.CreateFromRotationMatrix(N.Matrix4x4.CreateWorld(N.Vector3.Zero, -(N.Vector3)forward, N.Vector3.UnitY)));

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Slerp(a.q, b.q, Math.Clamp(t, 0, 1)));
        public static Quaternion Inverse(Quaternion rotation) => new Quaternion(N.Quaternion.Inverse(rotation.q));
        public static float Angle(Quaternion a, Quaternion b) => 2 * MathF.Acos(Math.Min(Math.Abs(N.Quaternion.Dot(a.q, b.q)), 1)) * 180 / MathF.PI;

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion rotation, Vector3 point) => N.Vector3.Transform(point, rotation.q);

        // Angles in 0..360 in Unity's order: z, then x, then y.
        public Vector3 eulerAngles => new Vector3(
            Degrees(MathF.Asin(Math.Clamp(2 * (q.W * q.X - q.Y * q.Z), -1, 1))),
            Degrees(MathF.Atan2(2 * (q.W * q.Y + q.X * q.Z), 1 - 2 * (q.X * q.X + q.Y * q.Y))),
            Degrees(MathF.Atan2(2 * (q.W * q.Z + q.X * q.Y), 1 - 2 * (q.X * q.X + q.Z * q.Z))));

        private static float Radians(float degrees) => degrees * MathF.PI / 180;
        private static float Degrees(float radians) => (radians * 180 / MathF.PI + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    /// <summary>
    /// Here time and deltaTime come only from the frame lengths Host.Frame is given and not from a
    /// real clock, so 50 frames of 0.02 s always read 1 s.
    /// </summary>
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Random
    {
        private static readonly System.Random generator = new System.Random();

        // The max is exclusive.
        public static int Range(int min, int max) => generator.Next(min, max);
    }
}
