/*
 * Keeps one process-wide license client and the result of the last license check in static fields,
 * so every caller sees the same state. InitializeLicense must run first, because every other
 * method uses the client it creates, points at the registry and configures with product and
 * communication settings. CheckLicense loads the stored keys and hands them to ValidateKeys. When
 * that local check passes, CheckLicense asks the web service whether the computer is illegal or
 * the key is revoked. ValidateKeys turns the client's status bits into the evaluation, expiry and
 * validity flags, may show LicenseForm, and stores or activates keys; the read-only properties
 * expose what it left behind.
 */
using System;
using System.Windows.Forms;
using QlmLicenseLib;

namespace Licensing
{
    internal sealed class LicenseManager
    {
        protected const string ProductKey = "XXXXX-XXXXX-XXXXX-XXXXX-XXXXXXXXX";

        protected static QlmLicense LicenseClientInstance;
        protected static string StoredLicenseKey;
        protected static string StoredComputerKey;
        /// <summary>
        /// Computed once, when the type is first used, which runs MachineID's WMI queries; the same
        /// value is passed to both validation and activation.
        /// </summary>
        protected static string HardwareId = MachineID.Value();
        /// <summary>
        /// This flag and the three below it are reset at the start of each ValidateKeys call, so
        /// they describe only the most recent validation.
        /// </summary>
        protected static bool EvaluationFlag = false;
        protected static bool FeatureFlag = false;
        protected static bool LicenseValidFlag = false;
        protected static bool EvaluationExpiredFlag = false;
        /// <summary>
        /// -1 means no trial day count is known; DaysRemaining reports that as 0.
        /// </summary>
        protected static int DaysLeftCache = -1;
        protected static int EvaluationPeriod = 14;
        protected static string LastValidationMessage = string.Empty;

        internal static void InitializeLicense()
        {
            LicenseClientInstance = new QlmLicense();

            // ReadKeys, StoreKeys and DeleteKeys work against the registry because of this
            // setting.
            LicenseClientInstance.StoreKeysLocation = EStoreKeysTo.esRegistry;

            // Defines product id 2, version 1.0, with the remaining arguments taken from the
            // string table.
            LicenseClientInstance.DefineProduct(
            2,
            StringTable.GetString(323), 1, 0,
            StringTable.GetString(342),
            StringTable.GetString(375));
            
            LicenseClientInstance.PublicKey = StringTable.GetString(452);
            LicenseClientInstance.CommunicationEncryptionKey = StringTable.GetString(485);
            LicenseClientInstance.DefaultWebServiceUrl = StringTable.GetString(562);
        }

        public static bool CheckLicense()
        {         
            string licenseKey = string.Empty;
            string computerKey = string.Empty;

            LicenseClientInstance.ReadKeys(ref licenseKey, ref computerKey);

            // An empty read keeps the key cached by an earlier call instead of clearing it, so the
            // cache can outlive ResetLicense.
            if (!string.IsNullOrEmpty(licenseKey))
                StoredLicenseKey = licenseKey;

            if (!string.IsNullOrEmpty(computerKey))
                StoredComputerKey = computerKey;

            // With no key at all, a table string is used as the license key; ValidateKeys compares
            // against the same string when deciding whether to show LicenseForm.
            if (string.IsNullOrEmpty(StoredLicenseKey) && string.IsNullOrEmpty(StoredComputerKey))
                StoredLicenseKey = StringTable.GetString(663);

            if (ValidateKeys(StoredLicenseKey, StoredComputerKey))
            {
                // Keys are read again because ValidateKeys may have just stored new ones, such as
                // a computer key from site activation.
                LicenseClientInstance.ReadKeys(ref licenseKey, ref computerKey);

                string extraInfo = string.Empty;

                // Either server answer fails the check: the computer is reported illegal for these
                // keys and this hardware id, or the license key is revoked.
                if (LicenseClientInstance.IsIllegalComputer(LicenseClientInstance.DefaultWebServiceUrl,
                    licenseKey, computerKey, HardwareId,
                    LicenseClientInstance.ComputerIdentifier, LicenseClientInstance.Version, ref extraInfo) ||
                    LicenseClientInstance.IsLicenseKeyRevoked(LicenseClientInstance.DefaultWebServiceUrl, licenseKey))
                {
                    string results = string.Empty;
                    ILicenseInfo licenseInfo = new LicenseInfo();
                    LicenseClientInstance.ParseResults(extraInfo, ref licenseInfo, ref results);
                    MessageBox.Show(LocalizedStrings.InvalidLicense + StringTable.GetString(730),
                        LocalizedStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Overrides the true value that ValidateKeys stored moments earlier.
                    LicenseValidFlag = false;
                     return false;
                }
               
                // The feature flag is refreshed only after both the local and the online checks
                // pass.
                UpdateFeatureFlag();
                return true;
            }            
            // ValidateKeys has already set LicenseValidFlag to false on this path.
            return false;
        }

        /// <summary>
        /// Returns whether the key is usable now. As side effects it sets LicenseValidFlag, the
        /// evaluation flags, DaysLeftCache and LastValidationMessage, may show dialogs, and may
        /// write keys to the registry.
        /// </summary>
        public static bool ValidateKeys(string licenseKey, string computerKey)
        {
            bool ret = false;

            LastValidationMessage = string.Empty;
            EvaluationFlag = false;
            EvaluationExpiredFlag = false;
            DaysLeftCache = -1;

            // A non-empty computer key is validated in preference to the license key. For example,
            // an empty computerKey with licenseKey "A" validates "A", and two empty keys return
            // false without calling the client.
            string keyToUse = computerKey;
            
            if(string.IsNullOrEmpty(keyToUse))
            {
                keyToUse = licenseKey;
                if (string.IsNullOrEmpty(keyToUse))
                {
                    LicenseValidFlag = false;
                    return false;
                }
            }

            // The key is checked against HardwareId, and the client's status bits are read right
            // after this call.
            LastValidationMessage = LicenseClientInstance.ValidateLicenseEx(keyToUse, MachineId);

            int status = (int)LicenseClientInstance.GetStatus();

            // Any of these failure bits rejects the key, even when trial or valid bits are also
            // present.
            if (IsFlagSet(status, (int)EStatusFlags.stInvalidLicense) ||
                    IsFlagSet(status, (int)EStatusFlags.stInvalidComputer) ||
                    IsFlagSet(status, (int)EStatusFlags.stExpired) ||
                    IsFlagSet(status, (int)EStatusFlags.stTimeTampered) ||
                    IsFlagSet(status, (int)EStatusFlags.stRevoked) ||
                    IsFlagSet(status, (int)EStatusFlags.stExceeded))
            {
                ret = false;
            }
            else if (IsFlagSet(status, (int)EStatusFlags.stTrial))
            {
                EvaluationFlag = true;
                if (IsFlagSet(status, (int)EStatusFlags.stTrialExpired))
                {
                    ret = false;
                    EvaluationExpiredFlag = true;
                }
                else
                {
                    ret = true;
                    // Only an unexpired trial caches the day count; an expired trial leaves it at
                    // -1.
                    DaysLeftCache = LicenseClientInstance.DaysLeft;
                }

                string readLicenseKey = string.Empty;
                string readComputerKey = string.Empty;

                LicenseClientInstance.ReadKeys(ref readLicenseKey, ref readComputerKey);

                // The dialog appears when the stored license key equals the one being checked,
                // when nothing is stored, or when the key is the table default from CheckLicense.
                // The user's choice can turn the result either way.
                if(readLicenseKey.Equals(licenseKey) || 
                    string.IsNullOrEmpty(readLicenseKey) ||
                    licenseKey.Equals(StringTable.GetString(663)))
                {
                    LicenseForm frm = new LicenseForm();
                    frm.ShowDialog();
                    switch (frm.SelectedChoice)
                    {
                        // Level2 rejects the key even for an unexpired trial.
                        case Level.Level2:
                            ret = false;
                            break;
                        case Level.Level3:
                            // Level3 shows the registering message, refreshes the feature flag and
                            // accepts.
                            MessageBox.Show(LocalizedStrings.Registering + LocalizedStrings.ApplicationName,
                                LocalizedStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            UpdateFeatureFlag();
                            ret = true;
                            break;
                        case Level.Level1:
                            ret = true;
                            break;
                        // Any other choice keeps the result of the trial-expiry check.
                        default:
                            break;
                    }
                }
            }
            else if (IsFlagSet(status, (int)EStatusFlags.stValid))
            {
                ret = true;
            }

            // Keys are written only for a passing result.
            if (ret)
            {
                if (LicenseClientInstance.LicenseType == ELicenseType.ltSite)
                {
                    // A site license with a missing computer key is activated online. When the
                    // computer key is already present, nothing is stored here.
                    if (IsFlagSet(status, (int)EStatusFlags.stComputerKeyMissing))
                    {
                        string results = string.Empty;
                        LicenseClientInstance.ActivateLicense(LicenseClientInstance.DefaultWebServiceUrl,
                                licenseKey, HardwareId,
                                LicenseClientInstance.ComputerIdentifier, LicenseClientInstance.Version,
                                string.Empty, ref results);

                        ILicenseInfo licenseInfo = new LicenseInfo();

                        // On success, the server's computer key replaces the argument and both
                        // keys are stored; on failure, the parse message is shown and the result
                        // becomes false.
                        if (LicenseClientInstance.ParseResults(results, ref licenseInfo, ref LastValidationMessage))
                        {
                            computerKey = licenseInfo.ComputerKey;
                            LicenseClientInstance.StoreKeys(licenseKey, computerKey);
                            UpdateFeatureFlag();
                        }
                        else
                        {
                            MessageBox.Show(LocalizedStrings.InvalidLicense + StringTable.GetString(1) + LastValidationMessage,
                                LocalizedStrings.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                            ret = false;
                        }
                    }
                }
                else
                {
                    // Other license types store the keys exactly as passed in, including an empty
                    // computer key.
                    LicenseClientInstance.StoreKeys(licenseKey, computerKey);
                }
            }
            
            LicenseValidFlag = ret;

            return ret;
        }

        public static void ResetLicense()
        {
            // Only the registry keys are removed; StoredLicenseKey and StoredComputerKey keep
            // their in-memory values.
            LicenseClientInstance.DeleteKeys();
        }

        public static string LicenseKey
        {
            get { return StoredLicenseKey; }
        }

        public static string ComputerKey
        {
            get { return StoredComputerKey; }
        }

        public static string ValidationMessage
        {
            get { return LastValidationMessage; }
        }

        public static string MachineId
        {
            get { return HardwareId; }
        }

        public static bool IsEvaluation
        {
            get { return EvaluationFlag; }
        }

        public static bool IsEvaluationExpired
        {
            get { return EvaluationExpiredFlag; }
        }

        public static bool IsLicenseValid
        {
            get { return LicenseValidFlag; }
        }

        public static bool IsFeatureEnabled
        {
            get { return FeatureFlag; }
        }

        public static int DaysRemaining
        {
            get
            {
                // Clamps the -1 marker to 0, so a non-trial license or an expired trial reports 0
                // days.
                if (DaysLeftCache >= 0)
                    return DaysLeftCache;

                return 0;
            }
        }

        public static int EvaluationPeriodDays
        {
            get { return EvaluationPeriod; }
        }

        public static QlmLicense LicenseClient
        {
            get { return LicenseClientInstance; }
        }

        private static bool IsFlagSet(int status, int flag)
        {
            // Masks the status with the flag and counts it as set when the result equals either
            // the status or the flag.
            if ((status & flag) == status ||
                (status & flag) == flag)
            {               
                return true;
            }

            return false;
        }

        private static void UpdateFeatureFlag()
        {
            // Asks the client whether feature 1 of feature set 1 is enabled under the license it
            // currently holds.
            FeatureFlag = LicenseClientInstance.IsFeatureEnabledEx(1, 1); 
        }
    }
}
