/*
 * Configures a BasicHttpBinding for service calls with enlarged message and reader limits,
 * five-minute timeouts, and the system default web proxy authenticated with Windows credentials.
 */
using System;
using System.Security;
using System.ServiceModel;
using System.ServiceModel.Channels;
using ESRI.ArcGIS.ArcMapUI;
using ESRI.ArcGIS.Geodatabase;

namespace ArcMiraViaTools {
    #region Bindings

    class DefaultBinding : BasicHttpBinding {
        public DefaultBinding()
            : base() {
            this.Name = "MiraViaServicesDefault";
            // This allows about 90 MB per received message; a larger response fails instead of
            // being read.
            this.MaxReceivedMessageSize = 90000000;

            this.ReaderQuotas.MaxStringContentLength = 5000000;
            this.ReaderQuotas.MaxArrayLength = 5000000;
            this.ReaderQuotas.MaxArrayLength = 5000000;
            this.ReaderQuotas.MaxBytesPerRead = 5000000;

            // The TimeSpan(0, 5, 0) arguments are hours, minutes and seconds, so each limit is
            // five minutes.
            this.ReceiveTimeout = new TimeSpan(0, 5, 0);
            this.SendTimeout = new TimeSpan(0, 5, 0);
            this.OpenTimeout = new TimeSpan(0, 5, 0);

            this.Security.Transport.ProxyCredentialType = HttpProxyCredentialType.Windows;
            this.UseDefaultWebProxy = true;
        }
    }

    #endregion

}
