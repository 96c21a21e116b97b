// Stand-in for the UnionAssets Android Native plug-in: Google Cloud Messaging. No push service is reached, so the device gets no registration id and no advertising id.
using UnityEngine;

public class GoogleCloudMessageService : Singletone<GoogleCloudMessageService>
{
    string _registrationId = string.Empty;

    public string registrationId
    {
        get { return _registrationId; }
    }

    public string getAdvertisingId
    {
        get { return string.Empty; }
    }

    public void init(string senderId)
    {
        Debug.Log(string.Format("GoogleCloudMessageService: init {0}, no push service here", senderId));
    }
}
