// Stand-in for the Unity engine: Animator, its controller, clips and state info (not Unity's code).
// No state machine: parameters are stored, a state is entered only by Play, and the current state's
// normalized time advances by deltaTime * speed / length (the length of the controller's clip of the
// same name, else 1). A trigger only records that it was set. Nothing is animated.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public AnimationClip() { name = ""; }
        public float length { get; set; } = 1f;
    }

    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController() { name = ""; }
        public AnimationClip[] animationClips { get; set; } = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        internal AnimatorStateInfo(int shortNameHash, int fullPathHash, float normalizedTime, float length)
        {
            this.shortNameHash = shortNameHash;
            this.fullPathHash = fullPathHash;
            this.normalizedTime = normalizedTime;
            this.length = length;
        }

        public int shortNameHash { get; }
        public int fullPathHash { get; }
        public float normalizedTime { get; }
        public float length { get; }
    }

    public class Animator : Behaviour
    {
        static readonly Dictionary<int, string> namesByHash = new Dictionary<int, string>();

        RuntimeAnimatorController controller;
        bool applyRootMotion_ = true;
        float speed_ = 1f;
        // Runtime state, not serialized: a copy starts afresh, as in Unity.
        readonly Dictionary<int, float> floats = new Dictionary<int, float>();
        readonly HashSet<int> triggers = new HashSet<int>();
        [NonSerialized] bool hasState;
        [NonSerialized] int stateHash;
        [NonSerialized] float normalizedTime;

        public RuntimeAnimatorController runtimeAnimatorController { get { return controller; } set { controller = value; } }
        public bool applyRootMotion { get { return applyRootMotion_; } set { applyRootMotion_ = value; } }

        // A CRC-32 of the UTF-8 name: stable across runs.
        public static int StringToHash(string name)
        {
            var bytes = Encoding.UTF8.GetBytes(name ?? "");
            int h = (int)StandInCrc32.Compute(bytes, 0, bytes.Length);
            lock (namesByHash) namesByHash[h] = name;
            return h;
        }

        public void SetFloat(string name, float value) { floats[StringToHash(name)] = value; }
        public void SetFloat(int id, float value) { floats[id] = value; }
        public float GetFloat(string name) { return GetFloat(StringToHash(name)); }
        public float GetFloat(int id) { return floats.TryGetValue(id, out var v) ? v : 0f; }
        public void SetTrigger(int id) { triggers.Add(id); }

        // Host helper (not Unity API): whether the trigger was set and not reset since.
        public bool IsTriggerSet(string name) { return triggers.Contains(StringToHash(name)); }

        public void Play(string stateName, int layer = -1, float normalizedTime = 0f) { Play(StringToHash(stateName), layer, normalizedTime); }
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = 0f)
        {
            hasState = true;
            stateHash = stateNameHash;
            this.normalizedTime = normalizedTime;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!hasState) return new AnimatorStateInfo(0, 0, 0f, 0f);
            string name;
            lock (namesByHash) namesByHash.TryGetValue(stateHash, out name);
            int fullPath = name != null ? StringToHash("Base Layer." + name) : stateHash;
            return new AnimatorStateInfo(stateHash, fullPath, normalizedTime, StateLength());
        }

        // The length of the controller's clip named like the current state, else 1.
        float StateLength()
        {
            if (controller != null && controller.animationClips != null)
                foreach (var clip in controller.animationClips)
                    if (clip != null && StringToHash(clip.name) == stateHash) return clip.length;
            return 1f;
        }

        public void Update(float deltaTime)
        {
            if (!hasState) return;
            float length = StateLength();
            if (length > 0f) normalizedTime += deltaTime * speed_ / length;
        }

        internal override void EngineUpdate(float deltaTime) { Update(deltaTime); }
    }
}
