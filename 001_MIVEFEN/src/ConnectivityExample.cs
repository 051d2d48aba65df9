using MIVEFEN.Connectivity.Internal;
using UnityEngine;

public class ConnectivityExample : ConnectivityBase
{

    /// <summary>
    /// Runs the same setup sequence as Connectivity.Init, in the same order.
    /// </summary>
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
        
        // column++ places each button in the next grid cell along row 1.
        if (GUIGrid.Button(column++, row, "Is conn?"))
        {

        }
        if (GUIGrid.Button(column++, row, "Is conn\nWIFI?"))
        {
            
        }
        if (GUIGrid.Button(column++, row, "Is conn\nMobile?"))
        {
            
        }
        if (GUIGrid.Button(column++, row, "Is conn\nFast?"))
        {
            
        }
	}
    
    void NetworkStateChangeEvent (bool isConnected)
    {
        
    }
}
