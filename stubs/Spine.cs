// Stand-in for the Spine runtime (a renderer): skins and animation lengths come from the scene;
// the animation state runs tracks over time and fires Complete when an animation ends (at each
// loop end for looping ones).
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spine
{
    public class Skin
    {
        public Skin(string name) { Name = name; }
        public string Name { get; }
    }

    public class SkeletonData
    {
        readonly List<Skin> skins;
        internal readonly Dictionary<string, float> animations;

        public SkeletonData(IEnumerable<string> skinNames, Dictionary<string, float> animations)
        {
            skins = skinNames.Select(n => new Skin(n)).ToList();
            this.animations = animations;
        }

        public Skin FindSkin(string name) => skins.FirstOrDefault(s => s.Name == name);
    }

    public class Skeleton
    {
        public Skeleton(SkeletonData data) { Data = data; }
        public SkeletonData Data { get; }
        public Skin Skin { get; set; }
        public float R { get; set; } = 1;
        public float G { get; set; } = 1;
        public float B { get; set; } = 1;
        public float A { get; set; } = 1;
        /// <summary>
        /// Does nothing in this stub, unlike Spine, which puts the bones and slots back in their
        /// setup pose.
        /// </summary>
        public void SetToSetupPose() { }
    }

    public class TrackEntry
    {
        internal float time, duration;
        internal TrackEntry next;
        internal int track;
        internal bool loop;
    }

    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class AnimationState
    {
        readonly SkeletonData data;
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();
        public event TrackEntryDelegate Complete;

        public AnimationState(SkeletonData data) { this.data = data; }

        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop) => tracks[trackIndex] = Entry(trackIndex, animationName, loop);

        /// <summary>Queued after the track's current animation ends.</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            // The delay is never used, so the entry runs once the one before it completes, unlike
            // Spine, which uses the delay to time its start.
            var entry = Entry(trackIndex, animationName, loop);
            if (!tracks.TryGetValue(trackIndex, out var last)) return tracks[trackIndex] = entry;
            while (last.next != null) last = last.next;
            return last.next = entry;
        }

        TrackEntry Entry(int track, string name, bool loop)
        {
            if (!data.animations.TryGetValue(name, out var duration)) throw new ArgumentException("Animation not found: " + name);
            return new TrackEntry { track = track, loop = loop, duration = duration };
        }

        public void Update(float delta)
        {
            foreach (var entry in tracks.Values.ToList())
            {
                if (entry.time >= entry.duration && !entry.loop && entry.next == null) continue;
                entry.time += delta;
                if (entry.time < entry.duration) continue;
                Complete?.Invoke(entry);
                if (entry.loop && entry.duration > 0) entry.time -= entry.duration;
                else if (entry.next != null) tracks[entry.track] = entry.next;
            }
        }
    }
}

namespace Spine.Unity
{
    using UnityEngine;

    /// <summary>The scene sets skeletonData; Awake makes this object's own skeleton and state.</summary>
    public class SkeletonAnimation : MonoBehaviour
    {
        public SkeletonData skeletonData;
        public Skeleton skeleton;
        public Spine.AnimationState state;

        void Awake()
        {
            skeleton = new Skeleton(skeletonData);
            state = new Spine.AnimationState(skeletonData);
        }

        void Update() => state.Update(Time.deltaTime);
    }
}
