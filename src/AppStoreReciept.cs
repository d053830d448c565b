using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using MiniJSON;

public class AppStoreReciept : ScriptableObject
{
	//実際の購入ステータス
	public string reciept;
	
	public string json_reciept;
	
	public bool runningHttp;
	
	public int status;

	public string productID;

	public string purchaseDate;
	
	public bool parseError;
	
	// 検証サーバーのアドレスは設定（環境変数）から
	private string url = System.Environment.GetEnvironmentVariable( "VERIFY_RECEIPT_URL" );
	
	public bool httpError;

	public void SetReciept(string orgReciept)
    {
        this.reciept = orgReciept;
    }
	
    public IEnumerator Verify()
	{
		string verify_url = url;
		runningHttp = true;

		// The receipt is spliced into the JSON text unescaped, so it must contain no quote or
		// backslash characters; base64 text meets this.
		string request = "{\"receipt-data\" : \"" + reciept + "\"}";
		byte[] data = System.Text.Encoding.UTF8.GetBytes(request);

		WWW www = new WWW(verify_url, data);

		yield return www;

        // Cleared before the error check so a failed request still ends the running state.
        runningHttp = false;

		if(www.error != null)
        {
            httpError = true;
			yield break;
		}

        json_reciept = www.text;

        IDictionary hash = Json.Deserialize(json_reciept) as IDictionary;
        if(hash == null || !hash.Contains("status")){
            parseError = true;
            yield break;
        }

        // MiniJSON returns integers as long, so the value is unboxed as long first; a direct cast
        // to int would throw InvalidCastException.
        status = (int)((long)hash["status"]);

        // A response without a receipt leaves productID and purchaseDate at their previous values.
        if(hash.Contains("receipt")){
            IDictionary receipt_details = hash["receipt"] as IDictionary;

            productID = (string)(receipt_details["product_id"]);
            purchaseDate = (string)(receipt_details["purchase_date"]);
        }

	}

}
