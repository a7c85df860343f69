// Stand-in for the Unity engine: Time (not Unity's code). The host's Step advances it.
namespace UnityEngine
{
    public static class Time
    {
        static float frameDelta;

        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }
        public static float unscaledTime { get; private set; }
        public static float fixedTime { get; private set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; private set; }

        internal static void BeginFrame(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            // Unlike Unity, no maximumDeltaTime cap is applied to dt.
            frameDelta = deltaTime = dt * timeScale;
            time += deltaTime;
        }

        /// <summary>
        /// Inside FixedUpdate, Unity's time returns fixedTime; here time keeps its frame value.
        /// </summary>
        internal static void BeginFixedStep() { fixedTime += fixedDeltaTime; deltaTime = fixedDeltaTime; }
        internal static void EndFixedStep() { deltaTime = frameDelta; }

        internal static void Reset()
        {
            frameDelta = deltaTime = unscaledDeltaTime = time = unscaledTime = fixedTime = 0f;
            fixedDeltaTime = 0.02f;
            timeScale = 1f;
            frameCount = 0;
        }
    }
}
