/*
 * A demo component that starts the connectivity base when it wakes and keeps itself across scene
 * loads. It logs each network state change and draws one row of buttons, each of which logs the
 * result of one connection query.
 */
using MIVEFEN.Connectivity.Internal;
using UnityEngine;

public class ConnectivityExample : ConnectivityBase
{

    void Awake()
    {
        DontDestroyOnLoad (gameObject);
        InitInternal();
        Register();
        ConnectivityBase.onNetworkStateChangeEvent += NetworkStateChangeEvent;
	}

	void OnGUI()
	{
        int column = 0;
        int row = 1;
        
        // Because `column` is post-incremented, each button takes the next column index on row 1.
        if (GUIGrid.Button(column++, row, "Is conn?"))
        {
            Debug.Log("IsConnected " + IsConnected());
        }
        if (GUIGrid.Button(column++, row, "Is conn\nWIFI?"))
        {
            Debug.Log("IsConnectedWifi " + IsConnectedWifi());
        }
        if (GUIGrid.Button(column++, row, "Is conn\nMobile?"))
        {
            Debug.Log("IsConnectedMobile " + IsConnectedMobile());
        }
        if (GUIGrid.Button(column++, row, "Is conn\nFast?"))
        {
            Debug.Log("IsConnectedFast " + IsConnectedFast());
        }
	}
    
    void NetworkStateChangeEvent (bool isConnected)
    {
        Debug.Log("NetworkStateChangeEvent " + isConnected);
    }
}
