// Stand-in for Unity's math types (UnityEngine): Vector2, Vector3, Quaternion, Color, Mathf, Random, as Unity defines them.

namespace UnityEngine
{
    // Formatting helper: invariant culture, as Unity prints.
    internal static class MathFormat
    {
        public static string F(float v, string format)
        {
            return v.ToString(format, System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public override string ToString() => "(" + MathFormat.F(x, "F2") + ", " + MathFormat.F(y, "F2") + ")";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 one => new Vector3(1f, 1f, 1f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 down => new Vector3(0f, -1f, 0f);
        public static Vector3 forward => new Vector3(0f, 0f, 1f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);

        // Approximate equality, as Unity: squared distance below ~1e-5 squared.
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 9.99999944E-11f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

        public override bool Equals(object other) => other is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => System.HashCode.Combine(x, y, z);

        public float sqrMagnitude => x * x + y * y + z * z;
        public float magnitude => System.MathF.Sqrt(x * x + y * y + z * z);

        public Vector3 normalized
        {
            get
            {
                float m = magnitude;
                return m > 1E-05f ? this / m : zero;
            }
        }

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) =>
            new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

        // Unsigned angle in degrees; 0 when either vector is (near) zero.
        public static float Angle(Vector3 from, Vector3 to)
        {
            float denom = System.MathF.Sqrt(from.sqrMagnitude * to.sqrMagnitude);
            if (denom < 1E-15f)
            {
                return 0f;
            }
            float dot = Mathf.Clamp(Dot(from, to) / denom, -1f, 1f);
            return System.MathF.Acos(dot) * (180f / System.MathF.PI);
        }

        public override string ToString() =>
            "(" + MathFormat.F(x, "F2") + ", " + MathFormat.F(y, "F2") + ", " + MathFormat.F(z, "F2") + ")";
    }

    /// <summary>
    /// Quaternion defines no == or != here, unlike Unity, whose == counts two rotations as equal
    /// when their dot product is within a small epsilon of 1.
    /// </summary>
    public struct Quaternion
    {
        public float x, y, z, w;

        private const float Deg2Rad = System.MathF.PI / 180f;
        private const float Rad2Deg = 180f / System.MathF.PI;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity => new Quaternion(0f, 0f, 0f, 1f);

        // Hamilton product: (a * b) applies b first, then a.
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
            a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        // Rotates v: v' = v + w*t + q x t, where t = 2 (q x v).
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = 2f * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }

        // Degrees; applied Z first, then X, then Y.
        public static Quaternion Euler(float x, float y, float z)
        {
            float hx = x * Deg2Rad * 0.5f, hy = y * Deg2Rad * 0.5f, hz = z * Deg2Rad * 0.5f;
            Quaternion qx = new Quaternion(System.MathF.Sin(hx), 0f, 0f, System.MathF.Cos(hx));
            Quaternion qy = new Quaternion(0f, System.MathF.Sin(hy), 0f, System.MathF.Cos(hy));
            Quaternion qz = new Quaternion(0f, 0f, System.MathF.Sin(hz), System.MathF.Cos(hz));
            return qy * qx * qz;
        }

        public static Quaternion Euler(Vector3 euler) => Euler(euler.x, euler.y, euler.z);

        public Vector3 eulerAngles
        {
            get
            {
                // Needed entries of the rotation matrix.
                float m00 = 1f - 2f * (y * y + z * z), m02 = 2f * (x * z + w * y);
                float m10 = 2f * (x * y + w * z), m11 = 1f - 2f * (x * x + z * z), m12 = 2f * (y * z - w * x);
                float m20 = 2f * (x * z - w * y), m22 = 1f - 2f * (x * x + y * y);
                float ex = System.MathF.Asin(Mathf.Clamp(-m12, -1f, 1f)), ey, ez;
                if (System.MathF.Abs(m12) > 0.9999f)
                {
                    ez = 0f;
                    ey = System.MathF.Atan2(-m20, m00);
                }
                else
                {
                    ey = System.MathF.Atan2(m02, m22);
                    ez = System.MathF.Atan2(m10, m11);
                }
                return new Vector3(Wrap(ex * Rad2Deg), Wrap(ey * Rad2Deg), Wrap(ez * Rad2Deg));
            }
            set
            {
                this = Euler(value);
            }
        }

        // Maps degrees into [0, 360).
        private static float Wrap(float deg)
        {
            deg %= 360f;
            if (deg <= 0f)
            {
                deg += 360f;
            }
            return deg >= 360f ? 0f : deg;
        }

        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 zAxis = forward.normalized;
            if (zAxis.sqrMagnitude == 0f)
            {
                // A zero forward gives identity silently here, while Unity also logs that the look
                // rotation viewing vector is zero.
                return identity;
            }
            Vector3 xAxis = Vector3.Cross(upwards, zAxis).normalized;
            if (xAxis.sqrMagnitude == 0f)
            {
                // Up is parallel to forward: pick any perpendicular.
                Vector3 helper = System.MathF.Abs(zAxis.x) < 0.9f ? new Vector3(1f, 0f, 0f) : new Vector3(0f, 1f, 0f);
                xAxis = Vector3.Cross(helper, zAxis).normalized;
            }
            Vector3 yAxis = Vector3.Cross(zAxis, xAxis);

            // Matrix with columns xAxis, yAxis, zAxis -> quaternion.
            float m00 = xAxis.x, m01 = yAxis.x, m02 = zAxis.x;
            float m10 = xAxis.y, m11 = yAxis.y, m12 = zAxis.y;
            float m20 = xAxis.z, m21 = yAxis.z, m22 = zAxis.z;
            float trace = m00 + m11 + m22;
            if (trace > 0f)
            {
                float s = System.MathF.Sqrt(trace + 1f) * 2f;
                return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, 0.25f * s);
            }
            if (m00 > m11 && m00 > m22)
            {
                float s = System.MathF.Sqrt(1f + m00 - m11 - m22) * 2f;
                return new Quaternion(0.25f * s, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s);
            }
            if (m11 > m22)
            {
                float s = System.MathF.Sqrt(1f + m11 - m00 - m22) * 2f;
                return new Quaternion((m01 + m10) / s, 0.25f * s, (m12 + m21) / s, (m02 - m20) / s);
            }
            float s2 = System.MathF.Sqrt(1f + m22 - m00 - m11) * 2f;
            return new Quaternion((m02 + m20) / s2, (m12 + m21) / s2, 0.25f * s2, (m10 - m01) / s2);
        }

        // Spherical interpolation along the shortest path, t clamped to [0, 1].
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp(t, 0f, 1f);
            float dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            if (dot < 0f)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                dot = -dot;
            }
            float wa, wb;
            if (dot > 0.9995f)
            {
                wa = 1f - t;
                wb = t;
            }
            else
            {
                float theta = System.MathF.Acos(dot), sin = System.MathF.Sin(theta);
                wa = System.MathF.Sin((1f - t) * theta) / sin;
                wb = System.MathF.Sin(t * theta) / sin;
            }
            Quaternion r = new Quaternion(wa * a.x + wb * b.x, wa * a.y + wb * b.y, wa * a.z + wb * b.z, wa * a.w + wb * b.w);
            float n = System.MathF.Sqrt(r.x * r.x + r.y * r.y + r.z * r.z + r.w * r.w);
            return n > 0f ? new Quaternion(r.x / n, r.y / n, r.z / n, r.w / n) : identity;
        }

        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
        }

        public override string ToString() =>
            "(" + MathFormat.F(x, "F5") + ", " + MathFormat.F(y, "F5") + ", " + MathFormat.F(z, "F5") + ", " + MathFormat.F(w, "F5") + ")";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color white => new Color(1f, 1f, 1f, 1f);

        public override string ToString() =>
            "RGBA(" + MathFormat.F(r, "F3") + ", " + MathFormat.F(g, "F3") + ", " + MathFormat.F(b, "F3") + ", " + MathFormat.F(a, "F3") + ")";
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            if (System.MathF.Abs(target - current) <= maxDelta)
            {
                return target;
            }
            return current + System.MathF.Sign(target - current) * maxDelta;
        }

        public static float Clamp(float value, float min, float max) => value < min ? min : (value > max ? max : value);
        public static int Clamp(int value, int min, int max) => value < min ? min : (value > max ? max : value);
        public static float Abs(float f) => System.MathF.Abs(f);
        public static int Abs(int value) => System.Math.Abs(value);
    }

    // UnityEngine.Random: one shared, re-seedable generator.
    public static class Random
    {
        private static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            // The seed drives System.Random, so it yields different numbers than the same seed
            // does in Unity, whose generator is another algorithm.
            rng = new System.Random(seed);
        }

        // Integer in [min, max); min when max <= min.
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);

        // Float in [min, max], never beyond max.
        public static float Range(float min, float max)
        {
            float v = min + (float)rng.NextDouble() * (max - min);
            return min <= max ? Mathf.Clamp(v, min, max) : v;
        }

        // Uniform unit quaternion (Shoemake's method).
        public static Quaternion rotation
        {
            get
            {
                float u1 = (float)rng.NextDouble(), u2 = (float)rng.NextDouble(), u3 = (float)rng.NextDouble();
                float a = System.MathF.Sqrt(1f - u1), b = System.MathF.Sqrt(u1);
                float t2 = 2f * System.MathF.PI * u2, t3 = 2f * System.MathF.PI * u3;
                return new Quaternion(a * System.MathF.Sin(t2), a * System.MathF.Cos(t2), b * System.MathF.Sin(t3), b * System.MathF.Cos(t3));
            }
        }
    }
}
