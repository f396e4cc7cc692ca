// Stand-in for the licence service (SoftwareLicenseService): it holds no licence and refuses every request.
using System.ServiceModel;
using VallaVio.SoftwareLicense;

namespace VallaVioServices
{
    /// <summary>
    /// Checkout and checkin answer a failed result carrying the refusal text; every other operation
    /// throws that text as a SOAP fault.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class LicenseService : SoftwareLicenseServiceSoap
    {
        const string Refused = "Refused: this licence service holds no licence";

        public CheckoutLicenseResponse CheckoutLicense(CheckoutLicenseRequest request)
        {
            return new CheckoutLicenseResponse(new CheckoutLicenseResponseBody(Outcome.Of<LicenseResult>(Refused)));
        }

        public CheckinLicenseResponse CheckinLicense(CheckinLicenseRequest request)
        {
            return new CheckinLicenseResponse(new CheckinLicenseResponseBody(Outcome.Of<Result>(Refused)));
        }

        public CreateLicenseResponse CreateLicense(CreateLicenseRequest request) { throw new FaultException(Refused); }

        public CreateLicense2Response CreateLicense2(CreateLicense2Request request) { throw new FaultException(Refused); }

        public ExchangeLicenseResponse ExchangeLicense(ExchangeLicenseRequest request) { throw new FaultException(Refused); }

        public DeactivateLicenseResponse DeactivateLicense(DeactivateLicenseRequest request) { throw new FaultException(Refused); }

        public TransferLicenseResponse TransferLicense(TransferLicenseRequest request) { throw new FaultException(Refused); }

        public PostUsageResponse PostUsage(PostUsageRequest request) { throw new FaultException(Refused); }
    }
}
