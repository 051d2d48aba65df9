/*
 * A singleton wrapper over the connectivity base. The first read of `Instance` either adopts a
 * `Connectivity` found in the scene or builds a persistent `GameObject` carrying one, then runs
 * `Init`. `Init` starts the base, registers for updates and hooks the base's static state event.
 * Each change is re-raised through the public static `OnNetworkStateChange` event, so callers can
 * subscribe without holding the instance, and `IsInternetConnected` forwards to the base query.
 */
using System;
using UnityEngine;

namespace MIVEFEN.Connectivity
{
    public class Connectivity : MIVEFEN.Connectivity.Internal.ConnectivityBase
    {
        static Connectivity instance;
        /// <summary>
        /// Built lazily on first access, or taken from a Connectivity already in the scene; it may
        /// still be null if creation threw.
        /// </summary>
        public static Connectivity Instance
        {
            get
            {
                if (instance == null)
                {
                    CreateConnectivity();
                }

                return instance;
            }
        }

        static void CreateConnectivity()
        {
            System.Type connectivityType = typeof(Connectivity);
            try
            {
                MonoBehaviour obj = FindObjectOfType(connectivityType) as MonoBehaviour;
                // An existing Connectivity takes the singleton role.
                if (obj)
                {
                    instance = (Connectivity)obj;
                    instance.Init();
                    return;
                }

                GameObject singleton = new GameObject(connectivityType.Name);
                singleton.AddComponent(connectivityType);

                // `Init` runs before `instance` is assigned, so a `UnityException` from `Init`
                // leaves `instance` null and the next `Instance` read attempts creation again.
                singleton.GetComponent<Connectivity>().Init();
                instance = singleton.GetComponent<Connectivity>();

                DontDestroyOnLoad(singleton);
            }
            catch (UnityException)
            {
                
            }
        }

        void Init()
        {
            DontDestroyOnLoad(gameObject);
            InitInternal();
            Register();
            MIVEFEN.Connectivity.Internal.ConnectivityBase.onNetworkStateChangeEvent += NetworkStateChangeEvent;
        }

        public static event Action<bool> OnNetworkStateChange;

        void NetworkStateChangeEvent(bool isConnected)
        {
            // The event is null when nobody has subscribed, and invoking it then would throw.
            if (OnNetworkStateChange != null)
            {
                OnNetworkStateChange(isConnected);
            }
        }

        public bool IsInternetConnected()
        {
            return IsConnected();
        }
    }
}
