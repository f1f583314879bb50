/*
 * Stand-in for the Unity engine's value types and maths: Vector2, Vector3, Quaternion (a turn
 * about z only, as a 2D game needs), Color, Mathf and Random.
 */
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

        public static Vector2 zero
        {
            get { return new Vector2(0f, 0f); }
        }

        public static Vector2 operator +(Vector2 a, Vector2 b)
        {
            return new Vector2(a.x + b.x, a.y + b.y);
        }

        public static Vector2 operator *(Vector2 a, float d)
        {
            return new Vector2(a.x * d, a.y * d);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0f);
        }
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

        public static Vector3 forward
        {
            get { return new Vector3(0f, 0f, 1f); }
        }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 operator *(Vector3 a, float d)
        {
            return new Vector3(a.x * d, a.y * d, a.z * d);
        }

        /** Moves current toward target by at most maxDistanceDelta, never past it. */
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 offset = target - current;
            float distance = offset.magnitude;
            return distance <= maxDistanceDelta || distance == 0f ? target : current + offset * (maxDistanceDelta / distance);
        }
    }

    /** A turn of angle degrees about z, counter-clockwise. */
    public struct Quaternion
    {
        readonly float angle;

        Quaternion(float angle)
        {
            this.angle = angle;
        }

        public static Quaternion identity
        {
            get { return new Quaternion(0f); }
        }

        /** The turn as Unity shows it: z from 0 to 360. */
        public Vector3 eulerAngles
        {
            get { return new Vector3(0f, 0f, (angle % 360f + 360f) % 360f); }
        }

        /// <summary>
        /// Only the sign of axis.z is used, so an axis with z above 0 gives a counter-clockwise
        /// turn, below 0 a clockwise one, and any axis with z of 0 (Vector3.up, say) gives no turn
        /// at all, where Unity's AngleAxis turns about the whole axis in 3D.
        /// </summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            return new Quaternion(angle * Math.Sign(axis.z));
        }

        public static Quaternion Inverse(Quaternion rotation)
        {
            return new Quaternion(-rotation.angle);
        }

        /** Turns from a toward b by the fraction t, clamped to 0..1, the short way round. */
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            float delta = ((b.angle - a.angle) % 360f + 540f) % 360f - 180f;
            return new Quaternion(a.angle + delta * Mathf.Clamp(t, 0f, 1f));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.angle + b.angle);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double radians = rotation.angle * Math.PI / 180.0;
            float cos = (float)Math.Cos(radians);
            float sin = (float)Math.Sin(radians);
            return new Vector3(point.x * cos - point.y * sin, point.x * sin + point.y * cos, point.z);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public static class Mathf
    {
        public const float Rad2Deg = 57.29578f;

        public static float Clamp(float value, float min, float max)
        {
            return value < min ? min : value > max ? max : value;
        }

        public static float Atan2(float y, float x)
        {
            return (float)Math.Atan2(y, x);
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /** A whole number from min up to, not including, max. */
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
