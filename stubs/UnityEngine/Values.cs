// Stand-in for the engine's value types and small services: vectors, rotations, rectangles, random numbers,
// time and the log.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 right { get { return new Vector2(1, 0); } }

        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }

        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public Vector3(float x, float y) : this(x, y, 0) { }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }

        public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // Rotates about z, then x, then y, the angles in degrees.
        public static Quaternion Euler(Vector3 euler)
        {
            double toHalfRadians = Math.PI / 360;
            double cx = Math.Cos(euler.x * toHalfRadians), sx = Math.Sin(euler.x * toHalfRadians);
            double cy = Math.Cos(euler.y * toHalfRadians), sy = Math.Sin(euler.y * toHalfRadians);
            double cz = Math.Cos(euler.z * toHalfRadians), sz = Math.Sin(euler.z * toHalfRadians);
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        // Both ends included.
        public static float Range(float min, float max)
        {
            return min + (max - min) * generator.Next(0, 16777217) / 16777216f;
        }

        // The top value excluded.
        public static int Range(int min, int max)
        {
            return generator.Next(min, max);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at a sixtieth of a second, so every frame lasts the same; Unity measures the real
        /// time between frames.
        /// </summary>
        public static float deltaTime { get { return 1f / 60f; } }

        /// <summary>
        /// Moved only by Engine.Frame, one deltaTime a frame, so it follows the count of frames run
        /// rather than the real clock as in Unity.
        /// </summary>
        public static float time { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}
