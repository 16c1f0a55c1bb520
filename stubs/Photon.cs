// Stand-in for Photon networking (not Photon): one master and its clients in one process; Host.Send
// carries what the master copy of an observed component writes to a client copy.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	public static bool isMasterClient;
}

public class PhotonMessageInfo { }

public class PhotonStream
{
	Queue<object> values = new Queue<object>();

	public bool isWriting { get; internal set; }

	public void SendNext(object _value)
	{
		values.Enqueue(_value);
	}

	// Values come back in the order they were sent.
	public object ReceiveNext()
	{
		return values.Dequeue();
	}
}

public class PhotonView : MonoBehaviour
{
	public Component observed;
}
