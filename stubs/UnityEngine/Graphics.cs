// Stand-in for the Unity engine: visual components, which only keep what was last asked of them.
using System;

namespace UnityEngine
{
    public class Light : Component
    {
        public float intensity = 1;
    }

    public class Animator : Component
    {
        public string lastTrigger;
        public string lastState;

        public void SetTrigger(string name)
        {
            lastTrigger = name;
        }

        public void Play(string stateName)
        {
            lastState = stateName;
        }
    }

    public class Animation : Component
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }
    }

    /// <summary>
    /// Interpolates linearly between its keys; a looping curve wraps time over its keys' span.
    /// </summary>
    public class AnimationCurve
    {
        readonly float[] times;
        readonly float[] values;
        readonly bool loop;

        internal AnimationCurve(float[] times, float[] values, bool loop)
        {
            this.times = times;
            this.values = values;
            this.loop = loop;
        }

        public float Evaluate(float time)
        {
            int last = times.Length - 1;
            float span = times[last] - times[0];
            if (loop && span > 0)
            {
                time = times[0] + ((time - times[0]) % span + span) % span;
            }
            if (time <= times[0])
            {
                return values[0];
            }
            for (int i = 1; i <= last; i++)
            {
                if (time <= times[i])
                {
                    return values[i - 1] + (values[i] - values[i - 1]) * (time - times[i - 1]) / (times[i] - times[i - 1]);
                }
            }
            return values[last];
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying;
        public Color startColor;
        public Color trailColorOverTrail;
        public Color trailColorOverLifetime;

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public TrailModule trails
        {
            get { return new TrailModule(this); }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public struct MainModule
        {
            readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color startColor
            {
                get { return system.startColor; }
                set { system.startColor = value; }
            }
        }

        public struct TrailModule
        {
            readonly ParticleSystem system;

            internal TrailModule(ParticleSystem system)
            {
                this.system = system;
            }

            public Color colorOverTrail
            {
                get { return system.trailColorOverTrail; }
                set { system.trailColorOverTrail = value; }
            }

            public Color colorOverLifetime
            {
                get { return system.trailColorOverLifetime; }
                set { system.trailColorOverLifetime = value; }
            }
        }
    }

    public class TrailRenderer : Component
    {
        public Color startColor;
        public Color endColor;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }
}
