/*
 * A `MonoBehaviour` base that gives subclasses connectivity queries through an `IConnectivity`
 * implementation and merges receiver notifications into one static event. `InitInternal` makes
 * sure a persistent `NetworkStateReceiver` exists, subscribes to its static event and initialises
 * the implementation, after which subclasses call `Register`. The component deregisters while the
 * app is paused and registers again on resume. Destroying any instance sets a shared flag that
 * makes later `InitInternal` calls do nothing.
 */
using System;
using UnityEngine;

namespace MIVEFEN.Connectivity.Internal
{
    public class ConnectivityBase : MonoBehaviour
    {
        /// <summary>
        /// This flag is static and this class never clears it, so one destroyed component disables
        /// initialisation for all later ones.
        /// </summary>
        static bool applicationIsQuiting = false;
        static string logTag = "[ConnectivityBase] ";
        IConnectivity connectivity = new ConnectivitySetterAndroid();

        public static event Action<bool> onNetworkStateChangeEvent;

        protected void InitInternal()
        {
            if (!applicationIsQuiting)
            {
                NetworkStateReceiver networkStateReceiver = FindObjectOfType<NetworkStateReceiver>();
                if (networkStateReceiver == null)
                {
                    GameObject obj = new GameObject("NetworkStateReceiver");
                    DontDestroyOnLoad(obj);
                    obj.AddComponent<NetworkStateReceiver>();
                }

                // Each `InitInternal` call adds another handler, so calling it twice on one
                // component forwards every change twice.
                NetworkStateReceiver.onNetworkStateChangeEvent += OnNetworkStateChangeEvent;

                connectivity.Init();
            }
        }

        protected bool IsConnected()
        {
            return connectivity.IsConnected();
        }

        protected bool IsConnectedWifi()
        {
            return connectivity.IsConnectedWifi();
        }

        protected bool IsConnectedMobile()
        {
            return connectivity.IsConnectedMobile();
        }

        protected bool IsConnectedFast()
        {
            return connectivity.IsConnectedFast();
        }

        protected void Deregister()
        {
            connectivity.Deregister();
        }

        protected void Register()
        {
            connectivity.Register();
        }

        void OnNetworkStateChangeEvent(bool isConnected)
        {
            if (onNetworkStateChangeEvent != null)
            {
                onNetworkStateChangeEvent(isConnected);
            }
        }

        void OnApplicationPause(bool pauseStatus)
        {
            if (pauseStatus)
            {
                Deregister();
            }
            else
            {
                Register ();
            }
        }

        void OnDestroy()
        {
            OnDestroyInternal();
        }

        protected virtual void OnDestroyInternal()
        {
            applicationIsQuiting = true;
        }
    }
}
