// A stand-in for the Unity engine: vectors, time, random numbers, input, the application, saved
// preferences and the screen.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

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

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3(0, 0, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);

        /// <summary>
        /// Moves towards the target as a critically damped spring that takes about smoothTime;
        /// velocity carries the state between frames. Left as it is when deltaTime is 0.
        /// </summary>
        public static Vector3 SmoothDamp(Vector3 current, Vector3 target, ref Vector3 currentVelocity, float smoothTime)
        {
            return new Vector3(Damp(current.x, target.x, ref currentVelocity.x, smoothTime),
                Damp(current.y, target.y, ref currentVelocity.y, smoothTime),
                Damp(current.z, target.z, ref currentVelocity.z, smoothTime));
        }

        static float Damp(float current, float target, ref float velocity, float smoothTime)
        {
            float deltaTime = Time.deltaTime;
            if (deltaTime == 0)
                return current;
            // A smoothTime of 0 makes omega infinite here, whereas Unity raises smoothTime to at
            // least 0.0001.
            float omega = 2 / smoothTime, x = omega * deltaTime;
            float decay = 1 / (1 + x + 0.48f * x * x + 0.235f * x * x * x);
            float change = current - target, step = (velocity + omega * change) * deltaTime;
            velocity = (velocity - omega * step) * decay;
            float result = target + (change + step) * decay;
            if ((target > current) == (result > target))
            {
                velocity = 0;
                return target;
            }
            return result;
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public static class Time
    {
        public static float timeScale = 1;

        /// <summary>A frame is 0.02 seconds, scaled.</summary>
        public static float deltaTime => 0.02f * timeScale;
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static int seed { set => generator = new System.Random(value); }

        /// <summary>Excludes max; min when max is not above it.</summary>
        public static int Range(int min, int max) => max > min ? generator.Next(min, max) : min;

        /// <summary>Includes both ends.</summary>
        public static float Range(float min, float max) => min + (max - min) * (generator.Next(0x1000001) / (float)0x1000000);
    }

    public enum KeyCode { Return, Escape, KeypadEnter }

    public static class Input
    {
        public static Vector3 mousePosition => Engine.MousePosition;
        public static bool GetKeyDown(KeyCode key) => Engine.Keys.Contains(key);
        /// <summary>
        /// GetKey and GetKeyDown read the same set here, whereas in Unity GetKeyDown is true only
        /// in the frame the key went down.
        /// </summary>
        public static bool GetKey(KeyCode key) => Engine.Keys.Contains(key);
        public static bool GetMouseButtonDown(int button) => button == 0 && Engine.MouseDown;
        public static bool GetMouseButtonUp(int button) => button == 0 && Engine.MouseUp;
        /// <summary>
        /// Any other axis name gives 0 here, whereas Unity throws for an axis that is not defined.
        /// </summary>
        public static float GetAxis(string axisName) => axisName == "Horizontal" ? Engine.Horizontal : 0;
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the next frame.</summary>
        public static void LoadLevel(string name) => Engine.PendingLevel = name;
        public static void Quit() => Engine.Quitting = true;
    }

    /// <summary>Kept in a file in the working folder, so the values outlast the program.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, int> Read() => File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Dictionary<string, int> values = Read();
            values[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll() => File.Delete(FileName);
    }

    public static class Screen
    {
        /// <summary>
        /// The screen is fixed at 480 by 640 here, whereas Unity reports the real window.
        /// </summary>
        public static int width => 480;
        public static int height => 640;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }
}
