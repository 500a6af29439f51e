// Stand-in for the payment SDK (billing). It prints what it is asked, has no gift and no more-game
// entry, and answers every charge unpaid, sending handleResult("0,id") to the object named by
// setHandleName as the phone SDK would. Only a test's own call, PayNextChargeForTest, makes the next
// charge answer paid.
using System;
using UnityEngine;

public class PaymentSDK
{
	static readonly PaymentSDK instance = new PaymentSDK();
	string handleName;
	bool payNext;

	public static PaymentSDK getInstance {
		get { return instance; }
	}

	public void PayNextChargeForTest()
	{
		payNext = true;
	}

	public void initPaymentSDK()
	{
		Console.WriteLine("payment: init");
	}

	public void setHandleName(string name)
	{
		handleName = name;
	}

	public void doCharge(int id)
	{
		string result = (payNext ? "1," : "0,") + id;
		payNext = false;
		Console.WriteLine("payment: charge " + id + " answered " + result);
		GameObject handler = GameObject.Find(handleName);
		if (handler != null) {
			handler.SendMessage("handleResult", result);
		}
	}

	public bool haveGift()
	{
		return false;
	}

	public bool haveMoreGame()
	{
		return false;
	}

	public void startMoreGame()
	{
		Console.WriteLine("payment: more games");
	}

	public void startShare(string title, string text, string image)
	{
		Console.WriteLine("payment: share " + title + ": " + text);
	}

	public void startGetFreeKey(int id)
	{
		Console.WriteLine("payment: free key " + id);
	}

	public void startExchangeGift(int id)
	{
		Console.WriteLine("payment: exchange gift " + id);
	}

	public void exitGame()
	{
		Console.WriteLine("payment: exit game");
		Application.Quit();
	}
}
