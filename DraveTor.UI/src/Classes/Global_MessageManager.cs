/*
 * Defines a WCF duplex contract in which clients subscribe and unsubscribe by Guid, and the
 * service pushes string messages back through the callback's OnNotify.
 */
using System;
using System.ServiceModel;

namespace DraveTor.UI.Classes
{
    #region Service Contract
    [ServiceContract(CallbackContract = typeof(ISubscriberCallback))]
    public interface IMessageManager
    {
        [OperationContract]
        void Subscribe(Guid SubscriberId);
        [OperationContract]
        void Unsubscribe(Guid SubscriberId);
    }
    #endregion

    #region Callback
    public interface ISubscriberCallback
    {
        [OperationContract]
        void OnNotify(string Message);
    }
    #endregion
}
