// Stand-in for the store's receipt-verification server (the one AppStoreReciept.Verify posts to):
// a small HTTP server on this machine (127.0.0.1, a free port). It takes {"receipt-data": BASE64},
// decodes the receipt (base64 JSON such as {"product_id":..,"purchase_date":..}) and answers
// {"status":0,"receipt":{...}}; a receipt it cannot read gets status 21002, as the real one answers.
// Nothing else pays: only a receipt that a test makes and hands to the store callback gets status 0.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

public static class ReceiptServer
{
	/// <summary>Starts the server and returns its address.</summary>
	public static string Start()
	{
		var probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		string url = "http://127.0.0.1:" + port + "/verifyReceipt/";
		var listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		Task.Run(() => { while (true) Answer(listener.GetContext()); });
		return url;
	}

	static void Answer(HttpListenerContext context)
	{
		string answer;
		try
		{
			string body = new StreamReader(context.Request.InputStream).ReadToEnd();
			string receipt = JsonDocument.Parse(body).RootElement.GetProperty("receipt-data").GetString();
			JsonElement decoded = JsonDocument.Parse(Convert.FromBase64String(receipt)).RootElement;
			if (decoded.ValueKind != JsonValueKind.Object) throw new FormatException();
			answer = "{\"status\":0,\"receipt\":" + decoded.GetRawText() + "}";
		}
		catch (Exception) { answer = "{\"status\":21002}"; }
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.ContentType = "application/json";
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}
}
