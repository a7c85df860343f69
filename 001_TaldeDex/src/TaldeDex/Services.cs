using UnityEngine;
using TaldeDex.Internal;

namespace TaldeDex
{
    /// <summary>
    /// The platform services, made on first use: each service in the platform's flavour (Android,
    /// Dummy in the editor, Null elsewhere).
    /// </summary>
    public class Services
    {
        static Services instance;

        IStoreImpl store;
        IGameServices gameServices;
        I18NSupport i18nSupport;
        PlayFabController playFab;

        public static Services GetInstance()
        {
            if (instance == null)
            {
                // Kept before Init, so the services it starts can already reach it.
                instance = new Services();
                instance.Init();
            }
            return instance;
        }

        Services()
        {
        }

        void Init()
        {
            if (Application.platform == RuntimePlatform.Android)
                store = new StoreAndroid();
            else if (Application.isEditor)
                store = new StoreDummy();
            else
                store = new StoreNull();
            store.Init();

            gameServices = new GameServicesLocal();
            i18nSupport = new I18NSupport();

            playFab = new PlayFabController();
            playFab.Init();
        }

        public static string GetMetaData()
        {
            return ProjectConfig.META_DATA;
        }

        public IStoreImpl GetStore()
        {
            return store;
        }

        public IGameServices GetGameServices()
        {
            return gameServices;
        }

        public I18NSupport GetI18NSupport()
        {
            return i18nSupport;
        }

        public PlayFabController GetPlayFab()
        {
            return playFab;
        }

        /// <summary>
        /// Opens the game's page in the platform's store.
        /// </summary>
        public void OpenStoreForUpdate()
        {
            Application.OpenURL(Application.platform == RuntimePlatform.IPhonePlayer ? ProjectConfig.APPLE_STORE_URL : ProjectConfig.GOOGLE_PLAY_URL);
        }
    }
}
