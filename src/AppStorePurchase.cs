using UnityEngine;
using System.Runtime.InteropServices;

public static class AppStorePurchase
{
    [DllImport("__Internal")]
    private static extern string _AppStorePurchaseGetResponse();

    [DllImport("__Internal")]
    private static extern void _AppStorePurchaseInstall(string reciveObjName, string callbackName);

    [DllImport("__Internal")]
    private static extern void _AppStorePurchaseTransction(string itemname);

    [DllImport("__Internal")]
    private static extern bool _AppStorePurchaseIsEnable();

    [DllImport("__Internal")]
    private static extern int _AppStorePurchaseGetStat();

    [DllImport("__Internal")]
    private static extern int _AppStorePurchaseGetError();

    [DllImport("__Internal")]
    private static extern void _AppStorePurchaseAlertWindow(string str);

    
    
    
    private static string reciept = null;

    public static void Install(string recieveObjName, string callbackName)
    {
		InstallPlatform(recieveObjName, callbackName);
	}
	
	
	public static void StartTransaction(string itemId)
    {	
		PurchasePlatform(itemId);
	}

    public static void Restore()
    {
        //リセットする　
        reciept = null;
    }

    public static void ShowNativeDialog(string str)
    {
        #if !UNITY_EDITOR && UNITY_IPHONE
            ASPShowNativeDialog(str);
        #else
            //do nothing.
        #endif
    }
	
	

	// プラットホーム依存
	
	private static void ASPShowNativeDialog(string str)
	{
		#if !UNITY_EDITOR && UNITY_IPHONE
            //ネイティブプラグインを実装する（ライブラリが提供されないので、ネイティブの関数を直接埋め込む）
            _AppStorePurchaseAlertWindow(str);
        #else
            //do nothing.
			Debug.Log("ASPShowNativeDialog");
        #endif
	}


    private static void InstallPlatform(string recieveObjName, string callbackName)
    {
		#if !UNITY_EDITOR && UNITY_IPHONE	
        	_AppStorePurchaseInstall(recieveObjName, callbackName);
		#else
			Debug.Log("_AppStorePurchaseInstall");
        #endif
    }
    private static void PurchasePlatform(string itemId)
    {
    #if !UNITY_EDITOR && UNITY_IPHONE
        _AppStorePurchaseTransction(itemId);
    #else
        Debug.Log("_AppStorePurchaseTransction");
    #endif
    }
}
