/*
 * Configures a BasicHttpBinding for the MiraVia web services, raising the message and reader-quota
 * size limits, lengthening timeouts, and routing calls through the default web proxy with Windows
 * proxy credentials.
 */
using System;
using System.ServiceModel;

namespace VallaVio
{
    /// <summary>
    /// This module defines the default connection bindings used by the
    ///     web services.
    /// </summary>
    internal class DefaultBinding : System.ServiceModel.BasicHttpBinding
    {
        public DefaultBinding()
        {
            Name = "MiraViaServicesDefault";
            // Byte limit for one incoming message; WCF rejects any larger response.
            MaxReceivedMessageSize = 90000000;
            ReaderQuotas.MaxStringContentLength = 5000000;
            ReaderQuotas.MaxArrayLength = 5000000;
            ReaderQuotas.MaxArrayLength = 5000000;
            ReaderQuotas.MaxBytesPerRead = 5000000;
            // TimeSpan(hours, minutes, seconds), so each timeout here is five minutes.
            this.ReceiveTimeout = new TimeSpan(0, 5, 0);
            this.SendTimeout = new TimeSpan(0, 5, 0);
            this.OpenTimeout = new TimeSpan(0, 5, 0);
            Security.Transport.ProxyCredentialType = System.ServiceModel.HttpProxyCredentialType.Windows;
            UseDefaultWebProxy = true;
        }  
    }
}
