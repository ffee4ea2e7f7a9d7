// Stand-in for the Spine runtime (namespace Spine): skeleton data, skeleton, slots, attachments and the animation
// state. Nothing is drawn: a track plays its animation for the animation's length (an animation the data does not
// hold is kept by name with length 0, so its track completes at the next update).
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class Animation
    {
        public string Name { get; private set; }
        public float Duration { get; set; }
        public Animation(string name, float duration) { Name = name; Duration = duration; }
    }

    public class SlotData
    {
        public string Name { get; private set; }
    }

    public class SkeletonData
    {
        public string Name { get; set; }
        public readonly List<SlotData> Slots = new List<SlotData>();
        public readonly List<Animation> Animations = new List<Animation>();

        /// <summary>
        /// A null name gives the animation whose Name is null, or null if there is none. The Spine
        /// runtime throws ArgumentNullException instead.
        /// </summary>
        public Animation FindAnimation(string animationName) { return Animations.Find(a => a.Name == animationName); }
    }

    public class Bone
    {
        public float A = 1f, B, C, D = 1f, WorldX, WorldY;
    }

    public class Attachment
    {
        public string Name { get; private set; }
    }

    public class RegionAttachment : Attachment
    {
        /// <summary>The four corners of the region in bone space (x, y pairs).</summary>
        public float[] Offset = new float[8];

        public void ComputeWorldVertices(Bone bone, float[] worldVertices, int offset, int stride = 2)
        {
            for (int i = 0; i < 4; i++)
            {
                float x = Offset[i * 2], y = Offset[i * 2 + 1];
                worldVertices[offset + i * stride] = x * bone.A + y * bone.B + bone.WorldX;
                worldVertices[offset + i * stride + 1] = x * bone.C + y * bone.D + bone.WorldY;
            }
        }
    }

    public class Slot
    {
        public SlotData Data { get; private set; }
        public Bone Bone { get; private set; }
        public Attachment Attachment { get; set; }
        public Slot(SlotData data, Bone bone) { Data = data; Bone = bone; }
    }

    public class Skeleton
    {
        public SkeletonData Data { get; private set; }
        public float A = 1f;
        public readonly List<Slot> Slots = new List<Slot>();
        public readonly List<Slot> DrawOrder = new List<Slot>();

        public Skeleton(SkeletonData data)
        {
            Data = data;
            foreach (SlotData s in data.Slots) Slots.Add(new Slot(s, new Bone()));
            DrawOrder.AddRange(Slots);
        }
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; set; }
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1f;
        internal int completions;
        public event TrackEntryDelegate Complete, End;

        internal void OnComplete() { if (Complete != null) Complete(this); }
        internal void OnEnd() { if (End != null) End(this); }
    }

    public class AnimationState
    {
        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();
        public float TimeScale { get; set; } = 1f;
        public event TrackEntryDelegate Complete, End;

        public AnimationState(SkeletonData data) { this.data = data; }

        /// <summary>Plays the animation on the track now, ending what the track played.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            Animation animation = data.FindAnimation(animationName);
            // An unknown name yields a zero-length animation, which is added to the shared
            // skeleton data. The Spine runtime throws ArgumentException for an animation it cannot
            // find.
            if (animation == null)
            {
                animation = new Animation(animationName, 0f);
                data.Animations.Add(animation);
            }
            ClearTrack(trackIndex);
            while (tracks.Count <= trackIndex) tracks.Add(null);
            TrackEntry entry = new TrackEntry { Animation = animation, TrackIndex = trackIndex, Loop = loop };
            tracks[trackIndex] = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) { return trackIndex < tracks.Count ? tracks[trackIndex] : null; }

        public void ClearTrack(int trackIndex)
        {
            TrackEntry entry = GetCurrent(trackIndex);
            if (entry == null) return;
            tracks[trackIndex] = null;
            entry.OnEnd();
            if (End != null) End(entry);
        }

        /// <summary>Moves the tracks on; a track completes each time it passes its animation's end (once unless looping).</summary>
        public void Update(float delta)
        {
            foreach (TrackEntry entry in tracks.ToArray())
            {
                if (entry == null) continue;
                entry.TrackTime += delta * TimeScale * entry.TimeScale;
                float duration = entry.Animation.Duration;
                int done = duration <= 0f ? 1 : (int)(entry.TrackTime / duration);
                if (!entry.Loop) done = System.Math.Min(done, 1);
                // Complete fires right here inside Update. The Spine runtime queues it and fires
                // it when the state is applied to a skeleton, a step this stub lacks.
                while (entry.completions < done)
                {
                    entry.completions++;
                    entry.OnComplete();
                    if (Complete != null) Complete(entry);
                    if (!entry.Loop) break;
                }
            }
        }
    }
}
