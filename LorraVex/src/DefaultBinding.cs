/*
 * Widens the basic HTTP binding's limits: replies up to 90,000,000 bytes, strings, arrays and
 * reads up to 5,000,000, five-minute open, send and receive timeouts, and the system proxy with
 * Windows credentials.
 */
using System;
using System.ServiceModel;

namespace LorraVex
{
    /// <summary>
    /// The connection binding of the licence web service.
    /// </summary>
    internal class DefaultBinding : BasicHttpBinding
    {
        public DefaultBinding()
        {
            Name = "MiraViaServicesDefault";
            MaxReceivedMessageSize = 90000000;
            ReaderQuotas.MaxStringContentLength = 5000000;
            ReaderQuotas.MaxArrayLength = 5000000;
            ReaderQuotas.MaxBytesPerRead = 5000000;
            ReceiveTimeout = new TimeSpan(0, 5, 0);
            SendTimeout = new TimeSpan(0, 5, 0);
            OpenTimeout = new TimeSpan(0, 5, 0);
            Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Windows;
            UseDefaultWebProxy = true;
        }
    }
}
