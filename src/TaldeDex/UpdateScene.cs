/*
 * Unity scene script that localizes its canvas on start and opens the store when an update is
 * requested.
 */
using UnityEngine;

namespace TaldeDex
{
    public class UpdateScene : MonoBehaviour
    {
        public GameObject canvas;

        public UpdateScene()
        {
        }

        void Start()
        {
            Services.GetInstance().GetI18NSupport().LocalizeGameObject(canvas);
        }

        public void OnUpdateNow()
        {
            Services.GetInstance().OpenStoreForUpdate();
        }
    }

}
