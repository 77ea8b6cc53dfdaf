// Stand-in for the licence server's client library (QlmLicenseLib), which can't be had here. It
// always refuses: every validation reports an invalid licence, nothing is activated or stored,
// no feature is enabled and no key is ever valid.
namespace QlmLicenseLib
{
    public enum EStoreKeysTo { esRegistry }

    public enum ELicenseType { ltNone, ltSite }

    public enum EStatusFlags
    {
        stValid = 1,
        stInvalidLicense = 2,
        stInvalidComputer = 4,
        stExpired = 8,
        stTimeTampered = 16,
        stRevoked = 32,
        stExceeded = 64,
        stTrial = 128,
        stTrialExpired = 256,
        stComputerKeyMissing = 512
    }

    public interface ILicenseInfo
    {
        string ComputerKey { get; }
    }

    public class LicenseInfo : ILicenseInfo
    {
        public string ComputerKey { get { return string.Empty; } }
    }

    public class QlmLicense
    {
        public const string RefusedMessage = "This licence client refuses every key.";

        public EStoreKeysTo StoreKeysLocation { get; set; }
        public string PublicKey { get; set; }
        public string CommunicationEncryptionKey { get; set; }
        public string DefaultWebServiceUrl { get; set; }
        public string ComputerIdentifier { get { return string.Empty; } }
        public string Version { get; private set; }
        public int DaysLeft { get { return 0; } }
        public int Duration { get { return 0; } }
        public ELicenseType LicenseType { get { return ELicenseType.ltNone; } }

        public void DefineProduct(int productId, string productName, int majorVersion, int minorVersion, string encryptionKey, string productGuid)
        {
            Version = majorVersion + "." + minorVersion;
        }

        /// <summary>
        /// No key is ever stored.
        /// </summary>
        public void ReadKeys(ref string licenseKey, ref string computerKey)
        {
            licenseKey = string.Empty;
            computerKey = string.Empty;
        }

        public void StoreKeys(string licenseKey, string computerKey) { }

        public void DeleteKeys() { }

        public string ValidateLicenseEx(string licenseKey, string computerId) { return RefusedMessage; }

        public EStatusFlags GetStatus() { return EStatusFlags.stInvalidLicense; }

        public bool IsIllegalComputer(string url, string licenseKey, string computerKey, string computerId, string computerName, string version, ref string response)
        {
            response = RefusedMessage;
            return true;
        }

        public bool IsLicenseKeyRevoked(string url, string licenseKey) { return true; }

        public void ActivateLicense(string url, string licenseKey, string computerId, string computerName, string version, string userData, ref string response)
        {
            response = RefusedMessage;
        }

        public bool ParseResults(string results, ref ILicenseInfo licenseInfo, ref string message)
        {
            message = RefusedMessage;
            return false;
        }

        public bool IsFeatureEnabledEx(int featureSet, int feature) { return false; }
    }
}
