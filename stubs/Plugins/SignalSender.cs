// Stand-in for the SignalSender script of Unity's sample projects: a list of receivers, each sent its action as a message.
using System;
using UnityEngine;

[Serializable]
public class ReceiverItem
{
	public GameObject receiver;
	public string action;
}

[Serializable]
public class SignalSender
{
	public ReceiverItem[] receivers = new ReceiverItem[0];

	public void SendSignals(MonoBehaviour sender)
	{
		foreach (ReceiverItem item in receivers)
		{
			if (item != null && item.receiver != null)
			{
				item.receiver.SendMessage(item.action);
			}
		}
	}
}
