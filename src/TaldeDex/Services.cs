using System;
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
        Analytics analytics;
        AdNetwork adNetwork;
        IParameterContainer parameterContainer;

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
            store = ByPlatform<IStoreImpl>(() => new StoreAndroid(), () => new StoreDummy(), () => new StoreNull());
            store.Init();

            // The tag manager has no Dummy: the editor gets no remote values either.
            IGoogleTagManager tagManager = ByPlatform<IGoogleTagManager>(() => new GoogleTagManagerAndroid(), () => new GoogleTagManagerNull(), () => new GoogleTagManagerNull());
            tagManager.Init(ProjectConfig.GTM_CONTAINER);
            parameterContainer = new ParameterContainerGoogleTagManager(tagManager);
            RemoteGameDesignParamsHolder.UpdateParams();

            // There is no Facebook plug-in but the Null one.
            analytics = new Analytics(ByPlatform<IAppsFlyer>(() => new AppsFlyerAndroid(), () => new AppsFlyerDummy(), () => new AppsFlyerNull()),
                new FacebookNull(),
                ByPlatform<IGameAnalytics>(() => new GameAnalyticsAndroid(), () => new GameAnalyticsDummy(), () => new GameAnalyticsNull()));
            adNetwork = new AdNetwork(analytics);
            adNetwork.Init();

            gameServices = new GameServicesLocal();
            i18nSupport = new I18NSupport();

            playFab = new PlayFabController();
            playFab.Init();
        }

        /// <summary>
        /// The platform's flavour of a service: Android, Dummy in the editor, Null elsewhere.
        /// </summary>
        internal static T ByPlatform<T>(Func<T> android, Func<T> dummy, Func<T> none)
        {
            if (Application.platform == RuntimePlatform.Android)
                return android();
            return Application.isEditor ? dummy() : none();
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

        public Analytics GetAnalytics()
        {
            return analytics;
        }

        public AdNetwork GetAdNetwork()
        {
            return adNetwork;
        }

        public IParameterContainer GetParameterContainer()
        {
            return parameterContainer;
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
